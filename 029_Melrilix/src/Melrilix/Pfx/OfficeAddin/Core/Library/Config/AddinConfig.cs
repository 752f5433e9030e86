namespace Melrilix.Pfx.OfficeAddin.Core.Library.Config
{
    using System.Configuration;
    using System.Globalization;
    using Melrilix.Document.Ui.Resources;
    using Melrilix.Pfx.OfficeAddin.Types;

    /// <summary>
    /// Represents and allows querying of the addin.config file. This file
    /// is used by the OfficeAddin control to determine what Add-Ins are
    /// supported by the host configuration.
    /// </summary>
    public class AddinConfig : ConfigurationSection
    {
        /// <summary>
        /// Gets the list of registered Word Add-Ins
        /// </summary>
        [ConfigurationProperty("word")]
        public AddinItemCollection WordAddins
        {
            // A missing element yields an empty collection rather than null.
            get { return (AddinItemCollection)this["word"]; }
        }

        /// <summary>
        /// Gets the list of registered Excel Add-Ins
        /// </summary>
        [ConfigurationProperty("excel")]
        public AddinItemCollection ExcelAddins
        {
            get { return (AddinItemCollection)this["excel"]; }
        }

        /// <summary>
        /// Gets the list of registered PowerPoint Add-Ins
        /// </summary>
        [ConfigurationProperty("powerpoint")]
        public AddinItemCollection PowerPointAddins
        {
            get { return (AddinItemCollection)this["powerpoint"]; }
        }

        /// <summary>
        /// Gets the list of registered Outlook Add-Ins
        /// </summary>
        [ConfigurationProperty("outlook")]
        public AddinItemCollection OutlookAddins
        {
            get { return (AddinItemCollection)this["outlook"]; }
        }

        /// <summary>
        /// Gets the list of supported add-ins for a given <see cref="T:AppType"/>
        /// </summary>
        /// <param name="appType">Office application type for which to return the supported add-ins</param>
        public AddinItemCollection GetAddins(AppType appType)
        {
            if (appType == AppType.Word)
            {
                return WordAddins;
            }

            if (appType == AppType.Excel)
            {
                return ExcelAddins;
            }
            
            if (appType == AppType.Outlook)
            {
                return OutlookAddins;
            }

            if (appType == AppType.PowerPoint)
            {
                return PowerPointAddins;
            }

            throw new PfxOfficeAddinException(
                string.Format(CultureInfo.InvariantCulture, OfficeAddin.Exception_Msg_AddinNotAvailable, appType));
        }
    }
}
