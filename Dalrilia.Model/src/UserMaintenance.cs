namespace Dalrilia.Model
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Signs users in and out of the database's user list (ForecastTreeRoot.UserCollection): one
    /// session per user, which a new log-in may take over when asked.
    /// </summary>
    public static class UserMaintenance
    {
        /// <summary>The signed-in user; null while nobody is.</summary>
        public static User CurrentUser { get; private set; }

        /// <summary>The stored form of a password: its SHA-256 hash in hex.</summary>
        public static string ComputePassword(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)))
                {
                    hex.Append(b.ToString("x2"));
                }

                return hex.ToString();
            }
        }

        /// <summary>
        /// Signs the user in. Throws InvalidUsernameOrPasswordException for an unknown name or a
        /// wrong password, and UserAlreadyInUseException when the user has a session and
        /// closeExistingSession is false.
        /// </summary>
        public static void UserLogIn(string userName, string password, bool closeExistingSession)
        {
            User user = Find(userName, password);
            if (user.IsInUse && !closeExistingSession)
            {
                throw new UserAlreadyInUseException();
            }

            UserLogOut();
            user.IsInUse = true;
            CurrentUser = user;
        }

        /// <summary>Ends the current user's session.</summary>
        public static void UserLogOut()
        {
            if (CurrentUser != null)
            {
                CurrentUser.IsInUse = false;
                CurrentUser = null;
            }
        }

        /// <summary>Ends another session of the user, given the user's name and password.</summary>
        public static void UserCloseSession(string userName, string password)
        {
            Find(userName, password).IsInUse = false;
        }

        /// <summary>Adds a new user to the user list; a listed user keeps its place.</summary>
        public static void SaveUser(User user)
        {
            foreach (User listed in ForecastTreeRoot.UserCollection)
            {
                if (ReferenceEquals(listed, user))
                {
                    return;
                }
            }

            ForecastTreeRoot.UserCollection.AddItem(user);
        }

        private static User Find(string userName, string password)
        {
            string hash = ComputePassword(password);
            foreach (User user in ForecastTreeRoot.UserCollection)
            {
                if (string.Equals(user.Name, userName, StringComparison.OrdinalIgnoreCase) && user.Password == hash)
                {
                    return user;
                }
            }

            throw new InvalidUsernameOrPasswordException();
        }
    }
}
