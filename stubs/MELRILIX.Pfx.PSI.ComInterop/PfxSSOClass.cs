// Stand-in for PfxSSOClass of the MELRILIX PSI desktop integration COM server (MELRILIX.Pfx.PSI.ComInterop):
// the product's sign-in. A plain stand-in: it signs in any user, keeps the sessions in memory and
// raises the expiring and expired events from a timer; it signs in to no real service.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace MELRILIX.Pfx.PSI.ComInterop
{
    public delegate void PfxSessionEventHandler(int SourcePlatFormID);

    public class PfxSSOClass
    {
        /// <summary>Lifetime of a session; the expiring event comes at half of it.</summary>
        public static TimeSpan SessionTimeout = TimeSpan.FromMinutes(20);

        private static readonly ConcurrentDictionary<string, int> platforms = new ConcurrentDictionary<string, int>();
        private readonly ConcurrentDictionary<string, Timer[]> timers = new ConcurrentDictionary<string, Timer[]>();

        public event PfxSessionEventHandler PfxSessionExpiringEvent;
        public event PfxSessionEventHandler PfxSessionExpiredEvent;

        public string Login(int platformID, string accountNumber, string userID, string password)
        {
            string session = Guid.NewGuid().ToString();
            platforms[session] = platformID;
            Start(session);
            return session;
        }

        public void SetIntegratorKey(string sessionGuid, string integratorInfo)
        {
            Known(sessionGuid);
        }

        /// <summary>renew 1 starts the session's time again, 0 ends the session.</summary>
        public void RenewSession(int sessionType, int renew, string sessionGuid)
        {
            Known(sessionGuid);
            if (renew == 1)
                Start(sessionGuid);
            else
                End(sessionGuid);
        }

        public void Logoff(int sessionType, string sessionGuid)
        {
            End(sessionGuid);
        }

        public int GetTargetPlatformID(string sessionGuid)
        {
            int platform;
            return platforms.TryGetValue(sessionGuid ?? string.Empty, out platform) ? platform : 0;
        }

        private static void Known(string sessionGuid)
        {
            if (sessionGuid == null || !platforms.ContainsKey(sessionGuid))
                throw new InvalidOperationException("Unknown or expired session.");
        }

        private void Start(string session)
        {
            int platform = platforms[session];
            long half = (long)(SessionTimeout.TotalMilliseconds / 2);
            var pair = new[]
            {
                new Timer(_ => { var h = PfxSessionExpiringEvent; if (h != null) h(platform); }, null, half, Timeout.Infinite),
                new Timer(_ => { End(session); var h = PfxSessionExpiredEvent; if (h != null) h(platform); }, null, 2 * half, Timeout.Infinite)
            };
            Timer[] old;
            if (timers.TryGetValue(session, out old))
                Stop(old);
            timers[session] = pair;
        }

        private void End(string session)
        {
            int platform;
            Timer[] pair;
            platforms.TryRemove(session ?? string.Empty, out platform);
            if (timers.TryRemove(session ?? string.Empty, out pair))
                Stop(pair);
        }

        private static void Stop(Timer[] pair)
        {
            if (pair != null)
                foreach (var t in pair) t.Dispose();
        }
    }
}
