/*
 * Two helpers. GetComponentList reads the private components dictionary of an OfficeRibbon through
 * reflection, logs any failure and returns an empty dictionary instead. GetString copies a
 * SecureString into an ordinary string through an unmanaged BSTR, which is zeroed and freed
 * afterwards.
 */
namespace Melrilix.Pfx.OfficeAddin.Core.Library
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security;
    using Microsoft.Office.Tools.Ribbon;

    public static class ExtensionMethods
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static Dictionary<string, RibbonComponent> GetComponentList(this OfficeRibbon ribbon)
        {
            Dictionary<string, RibbonComponent> componentList = null;
            try
            {
                // If the field is absent, fi is null and GetValue throws, which the catch handles.
                // On success, the ribbon's own dictionary is returned, not a copy.
                FieldInfo fi = typeof(OfficeRibbon).GetField("components", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField);
                componentList = (Dictionary<string, RibbonComponent>)fi.GetValue(ribbon);
            }
            catch (System.Exception ex)
            {
                Logger.Write(ex);
                componentList = new Dictionary<string, RibbonComponent>();
            }

            return componentList;
        }

        public static string GetString(this SecureString source)
        {
            IntPtr bstr = Marshal.SecureStringToBSTR(source);
            try
            {
                return Marshal.PtrToStringUni(bstr);
            }
            finally
            {
                // Runs even if the conversion throws. The returned managed string is not cleared.
                Marshal.ZeroFreeBSTR(bstr);
            }
        }
    }
}
