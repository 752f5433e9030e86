namespace Dalrilia.DataAccessLayer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Dalrilia.Common;

    /// <summary>The users and groups: nodes (User, UserGroup) outside the tree, with their accounts and memberships.</summary>
    public static partial class DalriliaDb
    {
        /// <summary>The users: ID, Name, Guid, Password (the hash; null until the first log-in), UserType.</summary>
        public static DataTable GetUsers()
        {
            return Query("SELECT n.ID, n.Name, u.Guid, u.Password, u.UserType FROM Node n JOIN UserAccount u ON u.ID = n.ID ORDER BY n.ID");
        }

        /// <summary>The groups: ID, Name, Guid, IsActive.</summary>
        public static DataTable GetUserGroups()
        {
            return Query("SELECT n.ID, n.Name, g.Guid, g.IsActive FROM Node n JOIN UserGroup g ON g.ID = n.ID ORDER BY n.ID");
        }

        /// <summary>Who is in which group: UserID, UserGroupID.</summary>
        public static DataTable GetUserMemberships()
        {
            return Query("SELECT UserID, UserGroupID FROM UserMembership");
        }

        /// <summary>Adds the user (no id yet) or updates it, with the groups it is in; returns its id.</summary>
        public static int SaveUser(int? id, string name, Guid guid, string password, int userType, IEnumerable<int> groupIds)
        {
            int userId = SaveNode(id, null, NodeType.User, name, 0);
            Execute("DELETE FROM UserAccount WHERE ID = @id; INSERT INTO UserAccount (ID, Guid, Password, UserType) VALUES (@id, @guid, @password, @type); DELETE FROM UserMembership WHERE UserID = @id",
                "@id", userId, "@guid", guid, "@password", password, "@type", userType);
            foreach (int groupId in groupIds)
            {
                Execute("INSERT INTO UserMembership (UserID, UserGroupID) VALUES (@id, @group)", "@id", userId, "@group", groupId);
            }

            return userId;
        }

        /// <summary>Adds the group (no id yet) or updates it, with the users in it; returns its id.</summary>
        public static int SaveUserGroup(int? id, string name, Guid guid, bool isActive, IEnumerable<int> userIds)
        {
            int groupId = SaveNode(id, null, NodeType.UserGroup, name ?? string.Empty, 0);
            Execute("DELETE FROM UserGroup WHERE ID = @id; INSERT INTO UserGroup (ID, Guid, IsActive) VALUES (@id, @guid, @active); DELETE FROM UserMembership WHERE UserGroupID = @id",
                "@id", groupId, "@guid", guid, "@active", isActive);
            foreach (int userId in userIds)
            {
                Execute("INSERT INTO UserMembership (UserID, UserGroupID) VALUES (@user, @id)", "@id", groupId, "@user", userId);
            }

            return groupId;
        }
    }
}
