// Stand-in for DocumentServerClass of the MELRILIX PSI desktop integration COM server (MELRILIX.Pfx.PSI.ComInterop):
// the Office add-ins' one door to the document server. A plain stand-in: each generic call is posted as its JSON
// argument to {DocumentServerUrl}/{method} (app setting), with the platform, partner and session in headers, and the
// answer's body is returned as it is. The document server itself is not here.
using System;
using System.Configuration;
using System.Net;
using System.Text;

namespace MELRILIX.Pfx.PSI.ComInterop
{
    public partial class DocumentServerClass
    {
        public string DocumentGenericAPI(int platformID, int partnerID, string jsonArgument, string methodName, string sessionGuid)
        {
            string server = ConfigurationManager.AppSettings["DocumentServerUrl"];
            if (string.IsNullOrEmpty(server))
            {
                throw new InvalidOperationException("The document server is not configured (app setting DocumentServerUrl).");
            }
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                client.Headers["PlatformID"] = platformID.ToString();
                client.Headers["PartnerID"] = partnerID.ToString();
                client.Headers["SessionGuid"] = sessionGuid ?? string.Empty;
                return client.UploadString(server.TrimEnd('/') + "/" + methodName, jsonArgument ?? string.Empty);
            }
        }
    }
}
