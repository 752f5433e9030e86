/*
 * Data contract for a user's sign-in data: ID, encrypted password, salt and a derived password
 * hash. It also holds an optional security question mapped to a numeric ID, with its answer and
 * answer hash. The constructors compute both hashes once, through helper services. The properties
 * never recompute them, so changing EncryptedPassword or SaltValue later leaves HashPassword
 * unchanged. Getters for the string fields turn a stored null into an empty string.
 */
using System;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    /// <summary>
    /// An empty namespace keeps the serialized element names free of the default contract
    /// namespace.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "")]
    public class UserData
    {

        public UserData()
        {
        }

        /// <summary>
        /// encryptedPassword must not be null, because GetHashPassword reads its Length.
        /// </summary>
        public UserData(string userID, string encryptedPassword, string saltValue)
        {
            this.UserID = userID;
            this.EncryptedPassword = encryptedPassword;
            this.SaltValue = saltValue;
            this.HashPassword = GetHashPassword(encryptedPassword, saltValue);
        }

        public UserData(string userID, string encryptedPassword, string saltValue, string passwordQuestion, string passwordAnswer)
        {
            this.UserID = userID;
            this.EncryptedPassword = encryptedPassword;
            this.SaltValue = saltValue;
            this.HashPassword = GetHashPassword(encryptedPassword, saltValue);
          
            // A null, empty or blank question clears every question field and sets QuestionID to
            // 0. In that case passwordAnswer is ignored.
            if (string.IsNullOrWhiteSpace(passwordQuestion))
            {
                this.QuestionID = 0;
                this.PasswordQuestion = string.Empty;
                this.PasswordAnswerHash = string.Empty;
                this.PasswordAnswer = string.Empty;
            }
            else
            {
                // Matching ignores case through ToUpper, so "City of Birth" gives 3. Any other
                // text gives 0, but the question and answer are still stored and the answer is
                // still hashed.
                switch (passwordQuestion.ToUpper().ToString())
                {
                    case "LAST 4 DIGITS OF DRIVER'S LICENSE #":
                        this.QuestionID = 1;
                        break;
                    case "LAST 4 DIGITS OF SOCIAL SECURITY #":
                        this.QuestionID = 2;
                        break;
                    case "CITY OF BIRTH":
                        this.QuestionID = 3;
                        break;
                    case "PET'S NAME":
                        this.QuestionID = 4;
                        break;
                    case "MIDDLE NAME OF YOUNGEST SIBLING":
                        this.QuestionID = 5;
                        break;
                    default:
                        this.QuestionID = 0;
                        break;
                }
                this.PasswordQuestion = passwordQuestion;
                this.PasswordAnswer = passwordAnswer;
                // The answer is hashed exactly as supplied, without the ToUpper that is applied to
                // the question.
                this.PasswordAnswerHash = com.melrilix.data.SSOServices.GetSecurityAnswerHash(passwordAnswer);
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public string UserID
        {
            get;
            set;
        }

        /// <summary>
        /// DataContractSerializer does not run field initializers, and the setter accepts null. For
        /// both reasons, each getter in this pattern maps null to an empty string.
        /// </summary>
        private string _encryptedPassword = "";
        [System.Runtime.Serialization.DataMember()]
        public string EncryptedPassword
        {
            get { return _encryptedPassword == null ? "" : _encryptedPassword; }
            set { _encryptedPassword = value; }
        }

        private string _hashPassword = "";
        [System.Runtime.Serialization.DataMember()]
        public string HashPassword
        {
            get { return _hashPassword == null ? "" : _hashPassword; }
            set { _hashPassword = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string SaltValue
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public int QuestionID
        {
            get;
            set;
        }

        private string _passwordQuestion = "";
        [System.Runtime.Serialization.DataMember()]
        public string PasswordQuestion
        {
            get { return _passwordQuestion == null ? "" : _passwordQuestion; }
            set { _passwordQuestion = value; }
        }

        private string _passwordAnswer = "";
        [System.Runtime.Serialization.DataMember()]
        public string PasswordAnswer
        {
            get { return _passwordAnswer == null ? "" : _passwordAnswer; }
            set { _passwordAnswer = value; }
        }

        private string _passwordAnswerHash = "";
        [System.Runtime.Serialization.DataMember()]
        public string PasswordAnswerHash
        {
            get { return _passwordAnswerHash == null ? "" : _passwordAnswerHash; }
            set { _passwordAnswerHash = value; }
        }

        /// <summary>
        /// Inputs longer than 20 characters are treated as encrypted and decrypted with TripleDES
        /// first; shorter inputs are hashed as given. For example, a 12-character value goes
        /// straight to GetPasswordHash with the salt.
        /// </summary>
        internal static string GetHashPassword(string EncryptedPassword, string SaltValue)
        {
            string passwordWord;
            com.melrilix.security.UserServiceClass userService = new com.melrilix.security.UserServiceClass();
            if (EncryptedPassword.Length > 20)
            {
                passwordWord = userService.Decrypt(EncryptedPassword, null, com.melrilix.security.eHashMethod.eHMTripleDES, com.melrilix.security.eCipherLogic.eClTripleDES);
            }
            else
            {
                passwordWord = EncryptedPassword;
            }
            return com.melrilix.data.SSOServices.GetPasswordHash(passwordWord, SaltValue);
        }
    }
}
