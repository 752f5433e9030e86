using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using MELRILIX.Pfx.MDS.Service.ESign;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Encapsulates the Service Integration project's IAccountService channel.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AccountServiceSIChannel : ProxyBase<IAccountService>, IAccountService
    {
        /// <summary>
        /// The endpoint configuration name must match an endpoint entry in the client
        /// configuration, or the channel cannot be built.
        /// </summary>
        public AccountServiceSIChannel() : base("AccountServiceEndpointConfigurationName") { }
        /// <summary>
        /// The two flags are passed straight to the base class, which decides whether to retry
        /// after a communication error or a channel timeout.
        /// </summary>
        public AccountServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("AccountServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) { }

        #region IAccountService Members

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public CreateAccountResult CreateAccount(CreateAccountRequest Request)
        {
            // Every member follows one pattern: forward the call, and on any exception drop the
            // channel and rethrow, so the next call opens a fresh connection.
            try
            {
                return Channel.CreateAccount(Request);
            }
            catch
            {
                // Clearing Channel discards a connection that may be faulted; without it later
                // calls would keep reusing the broken channel.
                Channel = null;// Reset needed when we support fail-over cases.
                // The bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public GetAccountResult GetAccount(GetAccountRequest Request)
        {
            // The same reset-and-rethrow pattern as CreateAccount; the request is passed through
            // unchanged and no result is cached.
            try
            {
                return Channel.GetAccount(Request);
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
        public UpdateAccountResult UpdateAccount(UpdateAccountRequest Request)
        {
            try
            {
                // A failed update is never retried here; whether the server applied it is not
                // known to this wrapper.
                return Channel.UpdateAccount(Request);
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
        public ListAccountsResult ListAccounts(ListAccountsRequest Request)
        {
            try
            {
                // Any paging or filtering comes from the request object only; this wrapper adds
                // none.
                return Channel.ListAccounts(Request);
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
