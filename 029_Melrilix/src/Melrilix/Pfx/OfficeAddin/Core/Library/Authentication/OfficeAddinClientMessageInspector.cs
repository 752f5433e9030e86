/*
 * Adds the KeyGuid and Security headers held by the credential cache singleton to every outgoing
 * request, and leaves replies untouched.
 */
namespace Melrilix.Pfx.OfficeAddin.Core.Library.Authentication
{
    using System.ServiceModel.Channels;
    using System.ServiceModel.Dispatcher;

    internal class OfficeAddinClientMessageInspector : IClientMessageInspector
    {
        void IClientMessageInspector.AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        object IClientMessageInspector.BeforeSendRequest(ref Message request, System.ServiceModel.IClientChannel channel)
        {
            request.Headers.Add(OfficeAddinCredentialCache.Instance.KeyGuidMessageHeader);
            request.Headers.Add(OfficeAddinCredentialCache.Instance.SecurityMessageHeader);

            // There is no correlation state, because AfterReceiveReply does nothing with it.
            return null;
        }
    }
}
