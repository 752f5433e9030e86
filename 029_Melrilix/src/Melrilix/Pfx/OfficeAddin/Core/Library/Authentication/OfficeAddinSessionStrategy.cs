/*
 * Answers the session callbacks of PfxSessionStrategy. Only the expiring and extend callbacks act,
 * and each sets its event status to Continue. Every other callback, including creation, expiry and
 * renewal status, is left empty, so this strategy adds no behavior there.
 */
namespace Melrilix.Pfx.OfficeAddin.Core.Library.Authentication
{
    using Melrilix.ProSystemFx.Security.Sso;
    using Melrilix.ProSystemFx.Security.Sso.Session;

    public class OfficeAddinSessionStrategy : PfxSessionStrategy
    {
        public override void OnSessionExpiring(object sender, SessionExpiringEventArgs sessionEventArgs)
        {
            // The status is always Continue, whatever the event arguments hold.
            sessionEventArgs.Status = SessionExtendEventStatus.Continue;
        }

        public override void OnSessionAfterExtend(object sender, SessionExtendEventArgs sessionEventArgs)
        {
        }

        public override void OnSessionBeforeExtend(object sender)
        {
        }

        public override void OnSessionCreated(object sender, SessionCreatedEventArgs sessionEventArgs)
        {
        }

        public override void OnSessionCreating(object sender, SessionCreatingEventArgs sessionEventArgs)
        {
        }

        public override void OnSessionExpired(object sender, SessionExpiredEventArgs sessionEventArgs)
        {
        }

        public override void OnSessionExtend(object sender, SessionExtendEventArgs sessionEventArgs)
        {
            sessionEventArgs.Status = SessionExtendEventStatus.Continue;
        }

        public override void OnSDKSessionRenewStatus(object sender, SessionExtendEventArgs sessionEventArgs)
        {
        }
    }
}
