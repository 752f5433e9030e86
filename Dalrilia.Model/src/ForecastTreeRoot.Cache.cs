namespace Dalrilia.Model
{
    using System.Data;
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;

    /// <summary>The root's user lists, read from the database and kept until ClearCache, and the user signed in from them.</summary>
    public static partial class ForecastTreeRoot
    {
        /// <summary>Forgets the user and group lists (read again from the database at their next use) and the signed-in user, as when another database is chosen.</summary>
        public static void ClearCache()
        {
            UserMaintenance.UserLogOut();
            UserCollection = null;
            UserGroupCollection = null;
        }

        /// <summary>Reads the groups, then the users with the groups they are in, from the database in use (none while no database is reached), each a node known to Node.GetNode.</summary>
        private static void ReadUsers()
        {
            userCollection = new UserCollection();
            userGroupCollection = new UserGroupCollection();
            if (DalriliaDb.IsValid)
            {
                foreach (DataRow row in DalriliaDb.GetUserGroups().Rows)
                {
                    userGroupCollection.AddItem(Known(new UserGroup { Name = (string)row["Name"], Guid = (System.Guid)row["Guid"], IsActive = (bool)row["IsActive"] }, (int)row["ID"], (string)row["Name"], NodeType.UserGroup));
                }

                foreach (DataRow row in DalriliaDb.GetUsers().Rows)
                {
                    userCollection.AddItem(Known(new User { Guid = (System.Guid)row["Guid"], Password = row["Password"] as string, UserType = (UserType)(int)row["UserType"] }, (int)row["ID"], (string)row["Name"], NodeType.User));
                }

                foreach (DataRow row in DalriliaDb.GetUserMemberships().Rows)
                {
                    User user = (User)Node.GetNode((int)row["UserID"]).ForecastEntity;
                    user.Membership.Add(new UserMembership { UserNodeId = user.NodeId, UserGroupNodeId = (int)row["UserGroupID"] });
                }
            }
        }

        /// <summary>Puts the user or group on a node of its id and name, known to Node.GetNode, as the user dialogs find them.</summary>
        internal static T Known<T>(T entity, int id, string name, NodeType nodeType) where T : ForecastEntity
        {
            entity.Node = new Node { NodeId = id, Name = name, NodeType = nodeType, ForecastEntity = entity };
            entity.NodeType = nodeType;
            Node.Register(entity.Node);
            return entity;
        }
    }
}
