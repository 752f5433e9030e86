/*
 * Holds process-wide authentication state and a per-user credential file under the roaming
 * application data folder. Initialize stores a ticket and builds two message headers, which the
 * client message inspector attaches to each request, so it must run before service calls.
 * SaveCredentials turns a credential into XML, encrypts it with TripleDES, wraps it with DPAPI for
 * the current user and base64-encodes the result. GetCredentials reverses these steps, falling
 * back to plain XML when they fail. HasCredentialsAvailable and ClearCredentialCache test and
 * delete the same file.
 */
namespace Melrilix.Pfx.OfficeAddin.Core.Library.Authentication
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Security.Cryptography;
    using System.ServiceModel.Channels;
    using System.Text;
    using System.Xml.Linq;
    using MELRILIX.Pfx.TPI.SDK.ServerSide.Common;
    using MELRILIX.Pfx.TPI.SDK.ServerSide.Utilities;

    public class OfficeAddinCredentialCache
    {
        private const string APP_FOLDER = @"Document";

        private static string CredentialCacheXmlFile = "CredentialCache.Xml";
        /// <summary>
        /// Created on the first Instance access.
        /// </summary>
        private static OfficeAddinCredentialCache _singletonInstance = null;
        /// <summary>
        /// Each file method recomputes this path before use, so it only ever holds the last
        /// computed location.
        /// </summary>
        private static string XmlLocation;
        /// <summary>
        /// TripleDES_Encrypt and TripleDES_Decrypt share this key and IV. Changing either one makes
        /// existing cache files unreadable.
        /// </summary>
        private static byte[] _DES_KEY = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10 };
        private static byte[] _DES_IV = new byte[] { 0x10, 0x0F, 0x0E, 0x0D, 0x0C, 0x0B, 0x0A, 0x09, 0x08, 0x07, 0x06, 0x05, 0x04, 0x03, 0x02, 0x01 };

        private AuthenticationTicket CurrentTicket;

        private OfficeAddinCredentialCache()
        {
        }

        /// <summary>
        /// The inspector adds whatever the two header fields hold to each request, so this must run
        /// after login and before the first service call.
        /// </summary>
        internal static void Initialize(AuthenticationTicket ticket)
        {
            Instance.CurrentTicket = ticket;

            // The token's KeyGuid claim must parse as a GUID, or the constructor throws and
            // neither header is replaced.
            Guid guidKeyID = new Guid(Utility.GetClaimValue("KeyGuid", ticket.Token));

            Instance.SecurityMessageHeader = MessageHeader.CreateHeader("Security", string.Empty, ticket.Token);
            Instance.KeyGuidMessageHeader = MessageHeader.CreateHeader("KeyGuid", string.Empty, guidKeyID);
        }

        internal static OfficeAddinCredentialCache Instance
        {
            get
            {
                if (_singletonInstance == null)
                {
                    _singletonInstance = new OfficeAddinCredentialCache();
                }

                return _singletonInstance;
            }
        }

        /// <summary>
        /// Built by Initialize, with an empty namespace, and read by the inspector on every send.
        /// </summary>
        internal MessageHeader SecurityMessageHeader;
        internal MessageHeader KeyGuidMessageHeader;

        [SuppressMessage("Microsoft.Usage", "CA2202:DoNotDisposeObjectsMultipleTimes", Justification = "before the 'stream' is disposed in the finally block, it is checked for nullability.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal static NamePasswordCredential GetCredentials()
        {
            FileStream stream = null;

            // When the folder or the file is missing, an empty NamePasswordCredential is returned,
            // never null.
            if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER)))
            {
                try
                {
                    XmlLocation = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER), CredentialCacheXmlFile);

                    if (File.Exists(XmlLocation))
                    {
                        stream = new FileStream(XmlLocation, FileMode.Open);

                        using (StreamReader sr = new StreamReader(stream))
                        {
                            XDocument doc = null;
                            string content = sr.ReadToEnd();

                            try
                            {
                                // The expected file format is base64 of DPAPI-protected TripleDES
                                // ciphertext of the XML written by SaveCredentials.
                                var decode_content = Convert.FromBase64String(content);
                                doc = XDocument.Parse(TripleDES_Decrypt(UnprotectContent(decode_content)));
                            }
                            catch
                            {
                                // Any failure above, such as bad base64, a decryption error or bad
                                // XML, leads to a retry of the raw text as plain XML. If that
                                // fails too, the exception leaves the method.
                                doc = XDocument.Parse(content);
                            }

                            // The element names must match SaveCredentials, and their order does
                            // not matter. A missing element makes Element return null and the
                            // Value access throw.
                            return new NamePasswordCredential { UserName = doc.Root.Element("UserId").Value, Password = doc.Root.Element("Password").Value, AccountNumber = doc.Root.Element("AccountId").Value };
                        }
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }

            return new NamePasswordCredential();
        }

        [SuppressMessage("Microsoft.Design", "CA2000:DisposeObjectsBeforeLosingScope")]
        internal static void SaveCredentials(NamePasswordCredential credential)
        {
            try
            {
                if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER)))
                {
                    Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER));
                }

                XmlLocation = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER), CredentialCacheXmlFile);

                using (StreamWriter sw = new StreamWriter(XmlLocation))
                {
                    // This produces XML such as Credential containing AccountId, UserId and
                    // Password, without indentation. A null property becomes an empty element, so
                    // it reads back as an empty string.
                    var encode_content = TripleDES_Encrypt(new XElement("Credential", new XElement("AccountId", credential.AccountNumber), new XElement("UserId", credential.UserName), new XElement("Password", credential.Password)).ToString(SaveOptions.DisableFormatting));
                    // The CurrentUser scope means only the same Windows user can unprotect the
                    // data. Base64 keeps the file as text for ReadToEnd.
                    sw.Write(Convert.ToBase64String(ProtectedData.Protect(encode_content, null, DataProtectionScope.CurrentUser)));
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only checks that the file exists. Its content can still fail to parse in GetCredentials.
        /// </summary>
        internal static bool HasCredentialsAvailable()
        {
            XmlLocation = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER), CredentialCacheXmlFile);

            if (File.Exists(XmlLocation))
            {
                return true;
            }

            return false;
        }

        public static void ClearCredentialCache()
        {
            XmlLocation = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER), CredentialCacheXmlFile);

            if (File.Exists(XmlLocation))
            {
                File.Delete(XmlLocation);
            }
        }

        /// <summary>
        /// Input that DPAPI rejects is passed on unchanged, so TripleDES decryption is tried on the
        /// raw bytes.
        /// </summary>
        private static byte[] UnprotectContent(byte[] content)
        {
            try
            {
                return ProtectedData.Unprotect(content, null, DataProtectionScope.CurrentUser);
            }
            catch (CryptographicException)
            {
                return content;
            }
        }

        private static byte[] TripleDES_Encrypt(string plainText)
        {
            UTF8Encoding utf8Encoding = new UTF8Encoding();
            byte[] inputInBytes = utf8Encoding.GetBytes(plainText);

            using (TripleDESCryptoServiceProvider mCsp = new TripleDESCryptoServiceProvider())
            {
                ICryptoTransform encryptor = mCsp.CreateEncryptor(_DES_KEY, _DES_IV);
                MemoryStream memStrm = null;
                CryptoStream cryptoStream = null;
                try
                {
                    memStrm = new MemoryStream();
                    cryptoStream = new CryptoStream(memStrm, encryptor, CryptoStreamMode.Write);

                    cryptoStream.Write(inputInBytes, 0, inputInBytes.Length);
                    // FlushFinalBlock writes the padded last block, so the output length is a
                    // multiple of the 8-byte block size. For example, 20 UTF-8 bytes encrypt to
                    // 24.
                    cryptoStream.FlushFinalBlock();

                    memStrm.Position = 0;
                    byte[] resultEncryption = new byte[memStrm.Length];
                    memStrm.Read(resultEncryption, 0, (int)memStrm.Length);

                    // Closing the crypto stream also closes the memory stream. Nulling both lets
                    // the finally block skip disposal. After a failure it disposes the crypto
                    // stream, or only the memory stream if the crypto stream was never created.
                    cryptoStream.Close();
                    cryptoStream = null;
                    memStrm = null;
                    return resultEncryption;
                }
                finally
                {
                    if (cryptoStream != null)
                    {
                        cryptoStream.Dispose();
                    }
                    else if (memStrm != null)
                    {
                        memStrm.Dispose();
                    }
                }
            }
        }

        private static string TripleDES_Decrypt(byte[] inputInBytes)
        {
            UTF8Encoding utf8Encoding = new UTF8Encoding();
            using (TripleDESCryptoServiceProvider mCsp = new TripleDESCryptoServiceProvider())
            {
                ICryptoTransform decryptor = mCsp.CreateDecryptor(_DES_KEY, _DES_IV);
                MemoryStream memStrm = null;
                CryptoStream cryptoStream = null;
                try
                {
                    memStrm = new MemoryStream();
                    cryptoStream = new CryptoStream(memStrm, decryptor, CryptoStreamMode.Write);

                    cryptoStream.Write(inputInBytes, 0, inputInBytes.Length);
                    // Padding is checked and stripped here. With a wrong key or corrupt input this
                    // throws, which GetCredentials catches for its plain-XML fallback.
                    cryptoStream.FlushFinalBlock();

                    memStrm.Position = 0;
                    byte[] resultEncryption = new byte[memStrm.Length];
                    memStrm.Read(resultEncryption, 0, (int)memStrm.Length);

                    cryptoStream.Close();
                    memStrm = null;
                    cryptoStream = null;

                    // Decoded as UTF-8, matching the encoding used by TripleDES_Encrypt.
                    return utf8Encoding.GetString(resultEncryption);
                }
                finally
                {
                    if (cryptoStream != null)
                    {
                        cryptoStream.Dispose();
                    }
                    else if (memStrm != null)
                    {
                        memStrm.Dispose();
                    }
                }
            }
        }
    }
}
