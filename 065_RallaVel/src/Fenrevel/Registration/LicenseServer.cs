using System;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace Fenrevel.Registration
{
    /// <summary>
    /// Stands in for the licence server, which is not here: every request is refused, whatever
    /// address the settings give. The failure action runs on the caller's synchronization context
    /// (the UI thread), after the caller has returned, as the server's answer would.
    /// </summary>
    public static class LicenseServer
    {
        [DataContract]
        public class FeatureResponseDTO
        {
            /// <summary>The computer was removed from the account: its local licence must go.</summary>
            [DataMember]
            public bool WasComputerDeleted { get; set; }

            [DataMember]
            public Features Features { get; set; }
        }

        public class FeatureWebRequestCallBacks
        {
            public FeatureWebRequestCallBacks(Action<FeatureResponseDTO> success, Action<Exception> failure)
            {
                Success = success;
                Failure = failure;
            }

            public Action<FeatureResponseDTO> Success { get; }
            public Action<Exception> Failure { get; }
        }

        public static void Post<TResponse>(RegistrationDTO request, Action<TResponse> success, Action<Exception> failure)
        {
            var refusal = new InvalidOperationException("The licence server is not here: the request was refused.");
            SynchronizationContext context = SynchronizationContext.Current;
            if (context != null)
                context.Post(_ => failure?.Invoke(refusal), null);
            else
                Task.Run(() => failure?.Invoke(refusal));
        }
    }
}
