using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using MELRILIX.Pfx.MDS.Service.ESign;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Encapsulates the Service Integration project's IListTemplatesService channel.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ListTemplatesServiceSIChannel : ProxyBase<IListTemplatesService>, IListTemplatesService
    {
        /// <summary>
        /// The endpoint configuration name must match an endpoint entry in the client configuration
        /// for the template service.
        /// </summary>
        public ListTemplatesServiceSIChannel() : base("ListTemplatesServiceEndpointConfigurationName") { }
        /// <summary>
        /// The retry flags are passed to the base class unchanged.
        /// </summary>
        public ListTemplatesServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("ListTemplatesServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) { }

        #region IListTemplatesService Members

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public TemplateListQueryResult ListTemplates(TemplateListQuery TemplateListQuery)
        {
            try
            {
                // The query is forwarded as given; any exception resets the channel and is
                // rethrown with its original stack.
                return Channel.ListTemplates(TemplateListQuery);
            }
            catch
            {
                // Clearing the channel makes the next call build a new connection instead of
                // reusing one that may be faulted.
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }
#endregion
    }
}
