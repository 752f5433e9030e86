using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Msi
{
    /// <summary>
    /// Product queries through Windows Installer (msi.dll).
    /// </summary>
    public static class MsiHelper
    {
        private const int ERROR_SUCCESS = 0;
        private const int ERROR_MORE_DATA = 234;

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern INSTALLSTATE MsiQueryProductState(string szProduct);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiGetProductInfo(string szProduct, string szProperty, StringBuilder lpValueBuf, ref int pcchValueBuf);

        /// <summary>True when the product is installed for this user or the machine.</summary>
        public static bool IsProductInstalled(this Guid productCode)
        {
            return MsiQueryProductState(productCode.ToString("B")) == INSTALLSTATE.INSTALLSTATE_DEFAULT;
        }

        /// <summary>The value of an installed product's property (see MsiProperty); throws when the query fails.</summary>
        public static string GetStringFromProductInfo(this Guid productCode, string property)
        {
            int length = 256;
            var buffer = new StringBuilder(length);
            int result = MsiGetProductInfo(productCode.ToString("B"), property, buffer, ref length);
            if (result == ERROR_MORE_DATA)
            {
                buffer = new StringBuilder(++length);
                result = MsiGetProductInfo(productCode.ToString("B"), property, buffer, ref length);
            }
            if (result != ERROR_SUCCESS)
            {
                throw new Win32Exception(result);
            }
            return buffer.ToString();
        }

        public static Version GetVersionFromProductInfo(this Guid productCode, string property)
        {
            return new Version(GetStringFromProductInfo(productCode, property));
        }

        /// <summary>The system's text for a Windows Installer exit code.</summary>
        public static string GetErrorMessage(int errorCode)
        {
            return new Win32Exception(errorCode).Message;
        }
    }

    /// <summary>
    /// Names of the product properties that the callers read.
    /// </summary>
    public static class MsiProperty
    {
        public const string VersionString = InstallProperty.INSTALLPROPERTY_VERSIONSTRING;
        public const string InstallSource = InstallProperty.INSTALLPROPERTY_INSTALLSOURCE;
        public const string InstallDate = InstallProperty.INSTALLPROPERTY_INSTALLDATE;
    }
}
