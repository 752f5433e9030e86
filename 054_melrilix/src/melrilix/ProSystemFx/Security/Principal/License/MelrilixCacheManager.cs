namespace Melrilix.ProSystemFx.Security.Principal.License
{
    /// <summary>
    /// Session cache of the licensing answer for the signed-in user. It lives as long as the
    /// process, until it is cleared or overwritten by a fresh service answer.
    /// </summary>
    public static class MelrilixCacheManager
    {
        private static object userLicensingDetails;

        public static bool IsLicensingCacheExist()
        {
            return userLicensingDetails != null;
        }

        public static object LoadUserLicensingDetails()
        {
            return userLicensingDetails;
        }

        public static void SaveUserLicensingCache(object licensingDetails)
        {
            userLicensingDetails = licensingDetails;
        }

        public static void ClearUserLicensingCache()
        {
            userLicensingDetails = null;
        }
    }
}
