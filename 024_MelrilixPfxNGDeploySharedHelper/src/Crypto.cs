/*
 * Computes the SHA-256 of a byte array as hex text and encrypts a string with machine-scoped
 * DPAPI. A thin passthrough also sends exceptions to the shared error log.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    public static class Crypto
    {
        /// <summary>Hex text of the SHA-256 hash of the data.</summary>
        public static string ComputeHashString(byte[] data)
        {
            using (var sha = SHA256.Create())
            {
                // BitConverter gives "AB-01-…", and removing the dashes leaves 64 upper-case hex
                // characters; for example, the bytes 0xAB, 0x01 become "AB01".
                return BitConverter.ToString(sha.ComputeHash(data)).Replace("-", string.Empty);
            }
        }

        /// <summary>The text encrypted for this machine (DPAPI), as Base64.</summary>
        public static string EncryptBase64String(string text)
        {
            if (text == null) return null;
            // LocalMachine scope lets any process on this machine decrypt the result, and no other
            // machine can. A null input returns null.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.LocalMachine));
        }
    }

    public static class HealthCheckLogHelper
    {
        public static void LogException(string message, Exception exception)
        {
            LogHelper.LogHelperInstance.WriteErrorLog(message, exception);
        }
    }
}
