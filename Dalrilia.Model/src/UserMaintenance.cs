namespace Dalrilia.Model
{
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;

    /// <summary>
    /// Signs users in and out of the database's user list (ForecastTreeRoot.UserCollection): one
    /// session per user, which a new log-in may take over when asked. A user with no password yet (the
    /// built-in account of a new database, a user made in Administration) takes the one given at its
    /// first log-in. Users and groups are kept in the database in use.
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

            if (user.Password == null)
            {
                user.Password = ComputePassword(password);
                SaveUser(user);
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

        /// <summary>Adds a new user to the user list (a listed user keeps its place) and keeps it, with the groups it is in, in the database in use.</summary>
        public static void SaveUser(User user)
        {
            if (!ForecastTreeRoot.UserCollection.Contains(user))
            {
                ForecastTreeRoot.UserCollection.AddItem(user);
            }

            if (DalriliaDb.IsValid)
            {
                bool isNew = !user.NodeId.HasValue;
                int id = DalriliaDb.SaveUser(user.NodeId, user.Name, user.Guid, user.Password, (int)user.UserType,
                    user.Membership.Where(m => m.UserGroupNodeId.HasValue).Select(m => m.UserGroupNodeId.Value).ToList());
                if (isNew)
                {
                    ForecastTreeRoot.Known(user, id, user.Name, NodeType.User);
                }

                user.Membership.ForEach(m => m.UserNodeId = user.NodeId);
            }
        }

        /// <summary>Keeps the group, with the users in it, in the database in use (a new group gets its id).</summary>
        public static void SaveUserGroup(UserGroup group)
        {
            if (DalriliaDb.IsValid)
            {
                bool isNew = !group.NodeId.HasValue;
                int id = DalriliaDb.SaveUserGroup(group.NodeId, group.Name, group.Guid, group.IsActive, ForecastTreeRoot.UserCollection
                    .Where(u => u.NodeId.HasValue && group.NodeId.HasValue && u.Membership.Any(m => m.UserGroupNodeId == group.NodeId)).Select(u => u.NodeId.Value).ToList());
                if (isNew)
                {
                    ForecastTreeRoot.Known(group, id, group.Name, NodeType.UserGroup);
                }
            }
        }

        private static User Find(string userName, string password)
        {
            string hash = ComputePassword(password);
            foreach (User user in ForecastTreeRoot.UserCollection)
            {
                if (string.Equals(user.Name, userName, StringComparison.OrdinalIgnoreCase) && (user.Password == hash || user.Password == null))
                {
                    return user;
                }
            }

            throw new InvalidUsernameOrPasswordException();
        }
    }
}
