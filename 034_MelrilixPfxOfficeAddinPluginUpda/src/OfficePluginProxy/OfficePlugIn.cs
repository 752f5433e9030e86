/*
 * Calls the plug-in download web service over SOAP. Each method sends its arguments as a wrapped,
 * literal document request through the protocol's Invoke and casts the first result to its
 * declared return type. The two enums travel by member name in the request.
 */
using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService.OfficePluginProxy
{
    /// <summary>
    /// SOAP client of the plug-in download web service (a web reference); its address comes from the
    /// service's settings.
    /// </summary>
    [WebServiceBinding(Name = "OfficePlugInSoap", Namespace = "http://tempuri.org/")]
    public class OfficePlugIn : SoapHttpClientProtocol
    {
        public OfficePlugIn()
        {
            // Every new client takes its address from the service's settings, so changing that
            // setting redirects all calls.
            Url = Properties.Settings.Default.Melrilix_Pfx_OfficeAddin_PluginUpdaterService_OfficePluginProxy_OfficePlugIn;
        }

        /// <summary>Downloads the 7z archive of a product's plug-in files.</summary>
        [SoapDocumentMethod("http://tempuri.org/Download_V2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] Download_V2(Guid productGuid, AppType appType, SupportedVersion supportedVersion, string nextgenVersion)
        {
            // Invoke returns the response values in order; element 0 is the return value, which
            // arrives base64-encoded and is decoded into the archive bytes.
            return (byte[])Invoke("Download_V2", new object[] { productGuid, appType, supportedVersion, nextgenVersion })[0];
        }

        /// <summary>Gets a product's add-ins as <c>Products</c> XML.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetProductByProductGuid_V2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetProductByProductGuid_V2(Guid productGuid, string nextgenVersion)
        {
            // Element 0 is the Products XML as text; the caller parses it.
            return (string)Invoke("GetProductByProductGuid_V2", new object[] { productGuid, nextgenVersion })[0];
        }
    }

    /// <summary>
    /// XML serialization writes member names, so renaming a member changes what the service
    /// receives.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum AppType
    {
        Word,
        Excel,
        PowerPoint,
        Outlook,
        AdobeAcrobat
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public enum SupportedVersion
    {
        Office2007,
        Office2010,
        Office2013,
        AdobeAcrobat
    }
}
