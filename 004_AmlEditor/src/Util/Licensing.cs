using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace Aml.Editor.Util
{
    /// <summary>
    /// The editor's licence: a base64-encoded licence document signed by the licence issuer
    /// (XML signature) with its expiry date. A licence is accepted only when its signature checks
    /// with the issuer's public key (AMLLicenseKey.xml beside the program) and it has not expired;
    /// without that key no licence is accepted.
    /// </summary>
    internal static class Licensing
    {
        internal const string VerificationKeyFile = "AMLLicenseKey.xml";

        /// <summary>
        /// True while a valid licence is loaded.
        /// </summary>
        internal static bool IsValid { get; private set; }

        /// <summary>
        /// What is known of the loaded licence, or why none is valid.
        /// </summary>
        internal static string Information { get; private set; } = "No license loaded.";

        /// <summary>
        /// The folder that keeps the loaded licence files.
        /// </summary>
        internal static string LicenseFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AutomationML Editor", "License");

        /// <summary>
        /// Checks a licence file and, when it is valid, keeps a copy in the licence folder.
        /// </summary>
        internal static bool LoadExistingLicenseFile(string filePath, out string errors)
        {
            using (var stream = File.OpenRead(filePath))
            {
                return LoadExistingLicenseFile(stream, Path.GetFileName(filePath), out errors);
            }
        }

        /// <summary>
        /// Checks a downloaded licence and, when it is valid, keeps it as the named file in the
        /// licence folder.
        /// </summary>
        internal static bool LoadExistingLicenseFile(Stream stream, string licenseFileName, out string errors)
        {
            string content;
            using (var reader = new StreamReader(stream, Encoding.ASCII, false, 1024, true))
            {
                content = reader.ReadToEnd();
            }

            if (!Check(content, out errors))
            {
                IsValid = false;
                Information = errors;
                return false;
            }

            Directory.CreateDirectory(LicenseFolder);
            File.WriteAllText(Path.Combine(LicenseFolder, licenseFileName), content);
            IsValid = true;
            return true;
        }

        private static bool Check(string base64Content, out string errors)
        {
            XmlDocument license;
            try
            {
                license = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
                license.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(base64Content.Trim())));
            }
            catch (Exception ex) when (ex is FormatException || ex is XmlException)
            {
                errors = "The license file is damaged.";
                return false;
            }

            var keyFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, VerificationKeyFile);
            if (!File.Exists(keyFile))
            {
                errors = "The license cannot be verified: the license verification key is not installed.";
                return false;
            }

            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(File.ReadAllText(keyFile));
                var signature = license.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
                var signedXml = new SignedXml(license);
                if (signature.Count != 1)
                {
                    errors = "The license is not signed.";
                    return false;
                }

                signedXml.LoadXml((XmlElement)signature[0]);
                if (!signedXml.CheckSignature(rsa))
                {
                    errors = "The license signature is not valid.";
                    return false;
                }
            }

            var expires = license.DocumentElement?.GetAttribute("Expires");
            if (!DateTime.TryParse(expires, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out var date) || date < DateTime.Now)
            {
                errors = "The license has expired.";
                return false;
            }

            errors = null;
            Information = $"Licensed to {license.DocumentElement.GetAttribute("Licensee")} until {date:d}.";
            return true;
        }
    }
}
