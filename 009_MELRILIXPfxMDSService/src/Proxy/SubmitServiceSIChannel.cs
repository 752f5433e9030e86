using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using MELRILIX.Pfx.MDS.Service.ESign;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Encapsulates the Service Integration project's ISubmitService channel.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SubmitServiceSIChannel : ProxyBase<ISubmitService>, ISubmitService
    {
        /// <summary>
        /// The endpoint configuration name must match an endpoint entry in the client configuration
        /// for the submit service.
        /// </summary>
        public SubmitServiceSIChannel() : base("SubmitServiceEndpointConfigurationName") { }
        /// <summary>
        /// The retry flags are passed to the base class unchanged.
        /// </summary>
        public SubmitServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("SubmitServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) { }

        #region ISubmitService Members

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public DocumentResult[] SubmitWithFile(FileDocument[] Documents)
        {
            // Synchronous submits return one result array for the whole batch; the async variants
            // return a single submission result.
            try
            {
                return Channel.SubmitWithFile(Documents);
            }
            catch
            {
                // A failed submit is not retried here; the caller must decide whether resending
                // the documents is acceptable.
                Channel = null;// Reset needed when we support fail-over cases.
                // Rethrowing keeps the original exception, so transport and service faults stay
                // distinguishable.
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public AsyncSubmissionResult AsyncSubmitWithFile(FileDocument[] Documents)
        {
            try
            {
                // The async variant sends the same document array, but its result is an
                // AsyncSubmissionResult rather than per-document results.
                return Channel.AsyncSubmitWithFile(Documents);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public DocumentResult[] SubmitWithFileRetrieval(FileRetrievalDocument[] Documents)
        {
            try
            {
                // The retrieval form takes FileRetrievalDocument items instead of FileDocument
                // items; error handling is the same.
                return Channel.SubmitWithFileRetrieval(Documents);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public AsyncSubmissionResult AsyncSubmitWithFileRetrieval(FileRetrievalDocument[] Documents)
        {
            try
            {
                return Channel.AsyncSubmitWithFileRetrieval(Documents);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public DocumentResult[] Submit(Document[] Documents)
        {
            try
            {
                // The plain Document form follows the same reset-and-rethrow pattern as the
                // file-based forms.
                return Channel.Submit(Documents);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public AsyncSubmissionResult AsyncSubmit(Document[] Documents)
        {
            try
            {
                return Channel.AsyncSubmit(Documents);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }
#endregion
    }
}
