using System;
using System.Collections.Generic;

namespace Melrilix.ProSystemFx.Security.Sso.Session
{
    /// <summary>What a strategy answers when a session is about to expire or is extended.</summary>
    public enum SessionExtendEventStatus
    {
        Continue,
        Cancel
    }

    public class SessionCreatingEventArgs : EventArgs
    {
    }

    public class SessionCreatedEventArgs : EventArgs
    {
        public SessionCreatedEventArgs(System.Security.Principal.IPrincipal principal)
        {
            Principal = principal;
        }

        public System.Security.Principal.IPrincipal Principal { get; private set; }
    }

    public class SessionExpiringEventArgs : EventArgs
    {
        public SessionExtendEventStatus Status { get; set; }
    }

    public class SessionExpiredEventArgs : EventArgs
    {
    }

    public class SessionExtendEventArgs : EventArgs
    {
        public SessionExtendEventStatus Status { get; set; }
    }

    /// <summary>
    /// How an application takes part in the life of its sign-in session: the session manager calls the registered
    /// strategies as the session is created, nears its end, is extended or expires.
    /// </summary>
    public abstract class PfxSessionStrategy
    {
        public abstract void OnSessionCreating(object sender, SessionCreatingEventArgs sessionEventArgs);
        public abstract void OnSessionCreated(object sender, SessionCreatedEventArgs sessionEventArgs);
        public abstract void OnSessionExpiring(object sender, SessionExpiringEventArgs sessionEventArgs);
        public abstract void OnSessionBeforeExtend(object sender);
        public abstract void OnSessionExtend(object sender, SessionExtendEventArgs sessionEventArgs);
        public abstract void OnSessionAfterExtend(object sender, SessionExtendEventArgs sessionEventArgs);
        public abstract void OnSDKSessionRenewStatus(object sender, SessionExtendEventArgs sessionEventArgs);
        public abstract void OnSessionExpired(object sender, SessionExpiredEventArgs sessionEventArgs);
    }

    /// <summary>The process-wide list of session strategies.</summary>
    public sealed class SessionManager
    {
        private static readonly SessionManager instance = new SessionManager();
        private readonly List<PfxSessionStrategy> strategies = new List<PfxSessionStrategy>();

        private SessionManager()
        {
        }

        public static SessionManager Instance()
        {
            return instance;
        }

        /// <summary>The registered strategies, in the order they were registered.</summary>
        public IList<PfxSessionStrategy> Strategies
        {
            get { lock (strategies) return strategies.ToArray(); }
        }

        /// <summary>Registers a strategy once; registering it again changes nothing.</summary>
        public void Register(PfxSessionStrategy strategy)
        {
            lock (strategies)
            {
                if (!strategies.Contains(strategy)) strategies.Add(strategy);
            }
        }

        public void Remove(PfxSessionStrategy strategy)
        {
            lock (strategies) strategies.Remove(strategy);
        }
    }
}
