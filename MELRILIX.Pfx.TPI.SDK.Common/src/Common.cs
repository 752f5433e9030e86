using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace MELRILIX.Pfx.TPI.SDK.Common
{
    /// <summary>
    /// Serialisers of the SDK: requests go to the PSI COM server as XML text and its replies come back as XML text.
    /// </summary>
    public static class XslHelper
    {
        public static string XmlSerialization(Type type, object value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(type).Serialize(writer, value);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Serialises against the given (base) contract; the object's own type is the known type that the reader resolves.
        /// </summary>
        public static string DataContractSerialization(Type type, object value)
        {
            var serializer = new DataContractSerializer(type, new[] { value.GetType() });
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text))
            {
                serializer.WriteObject(writer, value);
            }
            return text.ToString();
        }

        public static T DeserializeObject<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static T DeserializeObjectUsingDataContractSerializer<T>(string xml)
        {
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(reader);
            }
        }
    }

    /// <summary>
    /// The integrator's licence key, as the integrator licence-key file holds it.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = Utilities.Namespace)]
    public class IntegratorInfo
    {
        [DataMember]
        public string IntegratorKey { get; set; }
    }

    public static class Utilities
    {
        public const string Namespace = "http://www.melrilix.com/pfx.net/psi/";

        /// <summary>
        /// The integrator licence-key file, beside the integrator's program.
        /// </summary>
        public const string LicenseKeyFileName = "IntegratorLicenseKey.xml";

        /// <summary>
        /// Text of the integrator licence-key file; null when there is no such file.
        /// </summary>
        public static string GetIntegratorInfo()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LicenseKeyFileName);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        public static T Deserialize<T>(string xml)
        {
            return XslHelper.DeserializeObject<T>(xml);
        }
    }
}

namespace MELRILIX.Pfx.TPI.SDK.Exceptions
{
    public enum PSISDKExceptionConstants
    {
        Authentication_Login_Failed = 1001,
        Authentication_Logoff_Failed,
        Integrator_LicenseKey_File_NotFound,
        Integrator_LicenseKey_EmptyOrNull,
        ClientImport_AddClients_Failed = 2001,
        ClientImport_UpdateClients_Failed,
        ClientImport_ExportClients_Failed,
        ClientImport_CreateTemplate_Failed,
        ClientImport_EmpPlanSubTypes_Failed
    }

    /// <summary>
    /// The SDK's error: its code names what failed, the inner exception why.
    /// </summary>
    [Serializable]
    public class PSISDKException : Exception
    {
        public PSISDKException(PSISDKExceptionConstants errorCode) : this(errorCode, null) { }

        public PSISDKException(PSISDKExceptionConstants errorCode, Exception innerException)
            : base(errorCode.ToString(), innerException)
        {
            ErrorCode = errorCode;
        }

        public PSISDKExceptionConstants ErrorCode { get; private set; }
    }
}

namespace MELRILIX.Pfx.TPI.SDK.Client.Exception
{
    [Serializable]
    public class InvalidDataException : System.Exception
    {
    }

    [Serializable]
    public class InvalidPfxSessionException : System.Exception
    {
        public InvalidPfxSessionException(string message) : base(message) { }
    }
}
