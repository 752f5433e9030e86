// Stand-in for the PSI desktop integration COM server (MELRILIX.Pfx.PSI.ComInterop): the publish-to-Document call (031),
// posted like DocumentGenericAPI to the app setting DocumentServerUrl + "/SSOPublish", the interface and service ids in headers.
using System;
using System.Configuration;
using System.Net;
using System.Text;

namespace MELRILIX.Pfx.PSI.ComInterop
{
    public partial class DocumentServerClass
    {
        public string SSOPublish(int interfaceID, int serviceID, string serviceParameter, string sessionGuid)
        {
            string server = ConfigurationManager.AppSettings["DocumentServerUrl"];
            if (string.IsNullOrEmpty(server))
            {
                throw new InvalidOperationException("The document server is not configured (app setting DocumentServerUrl).");
            }
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml";
                client.Headers["InterfaceID"] = interfaceID.ToString();
                client.Headers["ServiceID"] = serviceID.ToString();
                client.Headers["SessionGuid"] = sessionGuid ?? string.Empty;
                return client.UploadString(server.TrimEnd('/') + "/SSOPublish", serviceParameter ?? string.Empty);
            }
        }

        /// <summary>Lets the COM server go; the stand-in holds nothing between calls.</summary>
        public void SetDocumentDown()
        {
        }
    }
}
