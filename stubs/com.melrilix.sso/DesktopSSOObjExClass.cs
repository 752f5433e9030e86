// Stand-in for the product's desktop sign-in COM component (DesktopSSOLib, class com.melrilix.sso.DesktopSSOObjExClass):
// a sign-in service, so a plain stand-in. No sign-in server is here: every login gives no token and no access
// rights, so the callers' permission checks refuse.
using System.Runtime.InteropServices;

namespace DesktopSSOLib
{
    /// <summary>The interface of the desktop sign-in object.</summary>
    public interface IDesktopSSOObjEx
    {
        string ClientType { get; set; }

        string GetLoginTokenEx(string loginUrl, int flags, ref string userId, ref string accessRightsXml);

        string GetLoginToken(string loginUrl, object parentWindow, ref string userId, string password, ref string accessRightsXml);

        void LogOff();
    }
}

namespace com.melrilix.sso
{
    public class DesktopSSOObjExClass : DesktopSSOLib.IDesktopSSOObjEx
    {
        public string ClientType { get; set; }

        public string GetLoginTokenEx(string loginUrl, int flags, ref string userId, ref string accessRightsXml)
        {
            accessRightsXml = string.Empty;
            return string.Empty;
        }

        public string GetLoginToken(string loginUrl, object parentWindow, ref string userId, string password, ref string accessRightsXml)
        {
            throw new COMException("The desktop sign-in service is not available: " + loginUrl);
        }

        public void LogOff()
        {
        }
    }
}
