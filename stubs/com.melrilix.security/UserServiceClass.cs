// Stand-in for the product's security COM component (interop assembly com.melrilix.security), part of its
// sign-in service, which is not here. Only what 040 UserData calls: Decrypt of a TripleDES-encrypted password.
// It decrypts for real: Base64 text, TripleDES (ECB, PKCS7) under the MD5 of the key text (no key: empty text).
using System;
using System.Security.Cryptography;
using System.Text;

namespace com.melrilix.security
{
    public enum eHashMethod { eHMTripleDES }

    public enum eCipherLogic { eClTripleDES }

    public class UserServiceClass
    {
        public string Decrypt(string cipherText, string key, eHashMethod hashMethod, eCipherLogic cipherLogic)
        {
            using (MD5 md5 = MD5.Create())
            using (TripleDES des = TripleDES.Create())
            {
                des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
                des.Mode = CipherMode.ECB;
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
