// Stand-in for the product's SSO data component (assembly com.melrilix.data), part of its sign-in service,
// which is not here. Only what 040 UserData calls: the password hash (with its salt) and the security-answer
// hash, both SHA-256 over the inputs, as upper-case hex.
using System;
using System.Security.Cryptography;
using System.Text;

namespace com.melrilix.data
{
    public static class SSOServices
    {
        public static string GetPasswordHash(string password, string salt)
        {
            return Sha256((salt ?? "") + password);
        }

        public static string GetSecurityAnswerHash(string answer)
        {
            return Sha256(answer ?? "");
        }

        private static string Sha256(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }
    }
}
