using MELRILIX.Pfx.PSI.ComInterop;

namespace MELRILIX.Pfx.TPI.SDK.Security
{
    public partial class Authentication
    {
        /// <summary>
        /// Hooks the session events of the PSI COM client once; the session that has just begun is alive, so
        /// RenewSession may renew it.
        /// </summary>
        internal void AddSessionExpSubscription()
        {
            if (!bSessionExpSubscribed)
            {
                pfxSSO.PfxSessionExpiringEvent += pfxSSO_PfxSessionExpiringEvent;
                pfxSSO.PfxSessionExpiredEvent += pfxSSO_PfxSessionExpiredEvent;
                bSessionExpSubscribed = true;
            }
            bSessionExpired = false;
        }

        /// <summary>
        /// Unhooks the session events, if they are hooked.
        /// </summary>
        private void RemoveSessionExpSubscription()
        {
            if (bSessionExpSubscribed && pfxSSO != null)
            {
                pfxSSO.PfxSessionExpiringEvent -= pfxSSO_PfxSessionExpiringEvent;
                pfxSSO.PfxSessionExpiredEvent -= pfxSSO_PfxSessionExpiredEvent;
            }
            bSessionExpSubscribed = false;
        }
    }
}
