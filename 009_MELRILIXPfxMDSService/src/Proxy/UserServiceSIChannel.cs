using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using MELRILIX.Pfx.MDS.Service.ESign;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Encapsulates the Service Integration project's IUserService channel.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UserServiceSIChannel : ProxyBase<IUserService>, IUserService
    {
        /// <summary>
        /// The endpoint configuration name must match an endpoint entry in the client configuration
        /// for the user service.
        /// </summary>
        public UserServiceSIChannel() : base("UserServiceEndpointConfigurationName") { }
        /// <summary>
        /// The retry flags are handed to the base class unchanged; this class never checks them
        /// itself.
        /// </summary>
        public UserServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("UserServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) { }

        #region IUserService Members

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public AuthenticateUserResult AuthenticateUser(AuthenticateUserRequest Request)
        {
            // Authentication uses the same reset-and-rethrow pattern, so a failed login attempt
            // also drops the connection.
            try
            {
                return Channel.AuthenticateUser(Request);
            }
            catch
            {
                // Dropping the channel here means the next call, even a retried authentication,
                // goes over a new connection.
                Channel = null;// Reset needed when we support fail-over cases.
                // The original exception is passed on unchanged, so the caller can tell a service
                // fault from a transport failure.
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public CreateUserResult CreateUser(CreateUserRequest Request)
        {
            try
            {
                // Create, update and delete are each sent once; after a failure the caller cannot
                // tell from this wrapper whether the change took effect.
                return Channel.CreateUser(Request);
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
        public GetUserResult GetUser(GetUserRequest Request)
        {
            try
            {
                return Channel.GetUser(Request);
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
        public UpdateUserResult UpdateUser(UpdateUserRequest Request)
        {
            try
            {
                return Channel.UpdateUser(Request);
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
        public DeleteUserResult DeleteUser(DeleteUserRequest Request)
        {
            try
            {
                // Deletion has the same reset-and-rethrow handling as the other members.
                return Channel.DeleteUser(Request);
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
        public ListUsersResult ListUsers(ListUsersRequest Request)
        {
            try
            {
                // The listing request is passed through as given; this wrapper adds no paging.
                return Channel.ListUsers(Request);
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
