namespace Dalrilia.Model
{
    /// <summary>The root's cached user lists, and the user signed in from them.</summary>
    public static partial class ForecastTreeRoot
    {
        /// <summary>Forgets the user and group lists and the signed-in user, as when another database is chosen.</summary>
        public static void ClearCache()
        {
            UserMaintenance.UserLogOut();
            UserCollection = new UserCollection();
            UserGroupCollection = new UserGroupCollection();
        }
    }
}
