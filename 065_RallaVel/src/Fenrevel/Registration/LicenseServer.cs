using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Fenrevel.Registration
{
    /// <summary>
    /// Talks to the licence server: each request is posted as JSON to its own address and the
    /// JSON answer read back, off the caller's thread; the success or failure action then runs on
    /// the caller's synchronization context (the UI thread). Any error, a refusal included,
    /// reaches the failure action.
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
            SynchronizationContext context = SynchronizationContext.Current;
            Action<Action> post = action =>
            {
                if (context != null)
                    context.Post(_ => action(), null);
                else
                    action();
            };
            Task.Run(() =>
            {
                try
                {
                    TResponse response = Send<TResponse>(request);
                    post(() => success?.Invoke(response));
                }
                catch (Exception ex)
                {
                    post(() => failure?.Invoke(ex));
                }
            });
        }

        private static TResponse Send<TResponse>(RegistrationDTO request)
        {
            var web = (HttpWebRequest)WebRequest.Create(request.GetPostUrl());
            web.Method = "POST";
            web.ContentType = "application/json";
            using (Stream body = web.GetRequestStream())
            {
                new DataContractJsonSerializer(request.GetType()).WriteObject(body, request);
            }
            using (var answer = (HttpWebResponse)web.GetResponse())
            using (Stream stream = answer.GetResponseStream())
            {
                return (TResponse)new DataContractJsonSerializer(typeof(TResponse)).ReadObject(stream);
            }
        }
    }
}
