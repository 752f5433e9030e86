using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;

using System.Windows.Interop;
using Melrilix.Pfx.OfficeAddin.Common;
using Melrilix.Pfx.OfficeAddin.Types;
using Microsoft.Office.Core;
using Melrilix.Document.Ui.Resources;

namespace Melrilix.Pfx.OfficeAddin
{
    /// <summary>
    /// A class which defines all extension methods used in developing office add-in framework.
    /// </summary>
    public static class ExtensionMethods
    {
        private static Dictionary<string, RibbonType> _ribbonIdsDictonary;

        /// <summary>
        /// Gets the manifest resource text.
        /// </summary>
        /// <param name="sourceAssembly">The source assembly.</param>
        /// <param name="resourceName">Name of the resource.</param>
        /// <returns></returns>
        /// <exception cref="Melrilix.Pfx.OfficeAddin.PfxOfficeAddinException"></exception>
        public static string GetManifestResourceText(this Assembly sourceAssembly, string resourceName)
        {
            // A missing resource name returns null rather than throwing, so it is turned into a
            // framework exception that names both the assembly and the resource.
            var stream = sourceAssembly.GetManifestResourceStream(resourceName);
            if (stream == null)
            {
                throw new PfxOfficeAddinException(string.Format
                    (CultureInfo.InvariantCulture, Melrilix.Document.Ui.Resources.OfficeAddin.Exception_Msg_RibbonXmlNotFound, sourceAssembly.FullName, resourceName));
            }
            
            // Disposing the reader also closes the manifest stream.
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Determines whether [has support] [the specified source].
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="versionToCheck">The version to check.</param>
        /// <returns></returns>
        public static bool HasSupport(this OfficeVersion source, string versionToCheck)
        {
            // Matches against a comma list with spaces trimmed and case ignored. For example,
            // "Office2010, office2013" supports Office2013. Enum names must be spelled exactly,
            // and an empty string matches nothing. Names are compared by value, since one version
            // has several names.
            return versionToCheck.Split(',').Any(c => Enum.GetNames(typeof(OfficeVersion)).Any(n => string.Compare(c.Trim(), n, StringComparison.OrdinalIgnoreCase) == 0
                && (OfficeVersion)Enum.Parse(typeof(OfficeVersion), n) == source));
        }

        /// <summary>
        /// Converts System.Drawing.Image to stdole.IPictureDisp 
        /// </summary>
        /// <param name="image">System.Drawing.Image instance to convert</param>
        /// <returns>return as stdole.IPictureDisp</returns>
        public static stdole.IPictureDisp ToPictureDisp(this System.Drawing.Image image)
        {
            // Only a Bitmap has an HBITMAP to hand over. Other images, such as metafiles, return
            // null.
            if (image == null || !(image is System.Drawing.Bitmap))
                return null;

            NativeMethods.PictDescBitmap pictDescBitmap = new NativeMethods.PictDescBitmap((System.Drawing.Bitmap)image);
            object pictureDispObject = null;

            Guid guid = typeof(stdole.IPictureDisp).GUID;
            // fOwn is true, so the picture object takes ownership of the HBITMAP created by
            // GetHbitmap and frees it with itself. The HRESULT is ignored, so a failure leaves
            // null, which the cast passes through as null.
            NativeMethods.OleCreatePictureIndirect(pictDescBitmap, ref guid, true, out pictureDispObject);

            return (stdole.IPictureDisp)pictureDispObject;
        }

        /// <summary>
        /// Converts stdole.IPictureDisp to System.Drawing.Image 
        /// </summary>
        /// <param name="pictureDisp">stdole.IPictureDisp</param>
        /// <returns>Image or null</returns>
        public static System.Drawing.Image ToImage(this stdole.IPictureDisp pictureDisp)
        {
            System.Drawing.Image image = null;
            // Only bitmap pictures are converted. Icons and metafiles give null. FromHbitmap
            // copies the pixels, so the returned image does not depend on the picture staying
            // alive.
            if (pictureDisp != null && pictureDisp.Type == NativeMethods.PictureTypeBitmap)
            {
                IntPtr hPal = new IntPtr(pictureDisp.hPal);
                IntPtr hBmp = new IntPtr(pictureDisp.Handle);
                image = System.Drawing.Image.FromHbitmap(hBmp, hPal);
            }
            return image;
        }

        /// <summary>
        /// Gets the type of the ribbon.
        /// </summary>
        /// <param name="ribbonId">The ribbon id.</param>
        /// <returns></returns>
        internal static RibbonType GetRibbonType(string ribbonId)
        {
            // The map is built lazily, from the RibbonName attribute on each RibbonType field to
            // that field's value. Every enum member must carry the attribute, or First throws, and
            // two members with the same Name make ToDictionary throw.
            if (_ribbonIdsDictonary == null)
            {
                Type ribbonTypeType = typeof(RibbonType);
                Type ribbonNameAttributeType = typeof(RibbonNameAttribute);

                _ribbonIdsDictonary = ribbonTypeType.GetFields(BindingFlags.Static | BindingFlags.Public)
                                                    .ToDictionary(
                                                        c => ((RibbonNameAttribute)c.GetCustomAttributes(ribbonNameAttributeType, false).First()).Name,
                                                        c => (RibbonType)c.GetValue(ribbonTypeType));
            }

            RibbonType rbnType = RibbonType.None;

            // An unknown Id leaves the result at RibbonType.None, which GetCustomUI treats as
            // unsupported.
            _ribbonIdsDictonary.TryGetValue(ribbonId, out rbnType);

            return rbnType;
        }

        /// <summary>
        /// Gets the marjor version extracting from the given string.
        /// </summary>
        /// <param name="version">The version string.</param>
        /// <returns>Major version</returns>
        /// <exception cref="PfxOfficeAddinException"></exception>
        public static OfficeVersion GetMarjorVersion(this string version)
        {
            OfficeVersion office2007 = OfficeVersion.Office2007;
            OfficeVersion office2010 = OfficeVersion.Office2010;
            OfficeVersion office2013 = OfficeVersion.Office2013;

            // Only the part before the first dot is parsed. For example, "14.0.4760" gives 14,
            // which is Office2010. A non-numeric part throws FormatException, and any other number
            // defaults to Office2010.
            Int16 majorMinor2Digits = Convert.ToInt16(version.Split('.')[0], CultureInfo.InvariantCulture);
            switch (majorMinor2Digits)
            {
                case 12:
                    return office2007;
                case 14:
                    return office2010;
                case 15:
                    return office2013;
                default:
                    return office2010;
            }
        }

        /// <summary>
        /// Gets the an instance of Image class from a WPF resource.
        /// </summary>
        /// <param name="packUriOfImage">The application relative pack uri.</param>
        /// <returns>An instance of the <see cref="System.Drawing.Image"/> class</returns>
        public static System.Drawing.Bitmap GetImageFromWpfResource(this string packUriOfImage)
        {
            // GetResourceStream needs a valid pack URI, and it returns null for a missing
            // resource. Image.FromStream requires the stream to stay open for the life of the
            // image.
            using (var stream = Application.GetResourceStream(new Uri(packUriOfImage)).Stream)
            using (var image = System.Drawing.Image.FromStream(stream, true, false))
            {
                return new System.Drawing.Bitmap(image);
            }
        }

        /// <summary>
        /// Gets the PFX command bar popup with tag equals to "corePfxSuiteCommandBarPopup".
        /// </summary>
        /// <param name="commandBar">The source command bar.</param>
        /// <param name="forApplicationMenu">if set to <c>true</c> [for application menu].</param>
        /// <returns>An instance of <see cref="Microsoft.Office.Core.CommandBarPopup"/></returns>
        /// <remarks>
        /// Melrilix.Pfx.OfficeAddin.ExtensionMethods.GetPfxSuiteCommandBarPopup(Microsoft.Office.Core.CommandBar,System.Boolean) method used to return a command bar popup defined by core
        /// addin by filtering all command bars using the CommandBarPopup.Tag property
        /// </remarks>
        public static CommandBarPopup GetPfxSuiteCommandBarPopup(this CommandBar commandBar, bool forApplicationMenu)
        {
            // The tag identifies the single shared suite popup, so modules reuse one menu instead
            // of each adding its own. SingleOrDefault throws if two popups with this tag already
            // exist.
            var popUpMenu = commandBar.Controls.OfType<CommandBarPopup>()
                            .Where(m => m.Tag == "corePfxSuiteCommandBarPopup")
                            .SingleOrDefault();

            if (popUpMenu == null)
            {
                if (forApplicationMenu)
                {
                    // For the application menu, the popup is inserted at position 6 as a temporary
                    // control, so Office drops it when it closes instead of saving it.
                    popUpMenu = (CommandBarPopup)commandBar.Controls.Add
                        (MsoControlType.msoControlPopup, Missing.Value, Missing.Value, 6, true);
                }
                else
                {
                    popUpMenu = (CommandBarPopup)commandBar.Controls.Add
                        (MsoControlType.msoControlPopup, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                popUpMenu.BeginGroup = true;
                popUpMenu.Caption = Branding.Common_ProductSuiteName;
                // The tag is set last. The next lookup finds this popup by that tag and does not
                // create another one.
                popUpMenu.Tag = "corePfxSuiteCommandBarPopup";
                popUpMenu.TooltipText = Branding.Common_ProductSuiteName;
            }

            return popUpMenu;
        }

        /// <summary>
        /// Gets the PFX command bar popup with tag equals to "corePfxSuiteCommandBarPopup".
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="forApplicationMenu">if set to <c>true</c> [for application menu].</param>
        /// <returns>An instance of <see cref="Microsoft.Office.Core.CommandBarPopup"/></returns>
        /// <remarks>
        /// Melrilix.Pfx.OfficeAddin.ExtensionMethods.GetPfxSuiteCommandBarPopup(Microsoft.Office.Core.CommandBarPopup,System.Boolean) method used to return a command bar popup defined by core
        /// addin. This method simulates the sub menus. Accepts a command bar popup instead
        /// of a command bar, in case of sub menus.
        /// </remarks>
        public static CommandBarPopup GetPfxSuiteCommandBarPopup(this CommandBarPopup source, bool forApplicationMenu)
        {
            var popUpMenu = source.Controls.OfType<CommandBarPopup>()
                            .Where(m => m.Tag == "corePfxSuiteCommandBarPopup")
                            .SingleOrDefault();

            if (popUpMenu == null)
            {
                if (forApplicationMenu)
                {
                    popUpMenu = (CommandBarPopup)source.Controls.Add
                        (MsoControlType.msoControlPopup, Missing.Value, Missing.Value, 6, true);
                }
                else
                {
                    popUpMenu = (CommandBarPopup)source.Controls.Add
                        (MsoControlType.msoControlPopup, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                popUpMenu.BeginGroup = true;
                popUpMenu.Caption = Branding.Common_ProductSuiteName;
                popUpMenu.Tag = "corePfxSuiteCommandBarPopup";
                popUpMenu.TooltipText = Branding.Common_ProductSuiteName;
            }

            return popUpMenu;
        }

        /// <summary>
        /// Determines whether the specified value contains the argument.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="argument">The argument.</param>
        /// <param name="comparision">The comparision.</param>
        /// <returns>
        /// <c>true</c> if the specified value contains argument; otherwise, <c>false</c>.
        /// </returns>
        public static bool Contains(this string value, string argument, StringComparison comparision)
        {
            return (value.IndexOf(argument, comparision) >= 0);
        }
    }
}
