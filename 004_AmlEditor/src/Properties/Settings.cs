using System;
using System.Configuration;

namespace Aml.Editor.Properties
{
    /// <summary>
    /// The editor's user settings.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// News and updates published after this date are shown as new.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("2000-01-01")]
        public DateTime RemindUpdateDate
        {
            get => (DateTime)this[nameof(RemindUpdateDate)];
            set => this[nameof(RemindUpdateDate)] = value;
        }

        /// <summary>
        /// The file of the library signature key in the AML repository.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("LibraryKey.xml")]
        public string LibraryKey => (string)this[nameof(LibraryKey)];

        /// <summary>
        /// The folder of the yearly licence files in the AML repository.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("AmlLicense")]
        public string AmlLicense => (string)this[nameof(AmlLicense)];
        /// <summary>
        /// The page of the AutomationML downloads.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string AutomationMLDownloadPage => (string)this[nameof(AutomationMLDownloadPage)];

        /// <summary>
        /// The locations of the start page's data (JSON): editor version and news, the model
        /// catalog, and the model categories. Empty: the editor works offline.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string StartPageAbout => (string)this[nameof(StartPageAbout)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string StartPageCatalog => (string)this[nameof(StartPageCatalog)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string StartPageCategories => (string)this[nameof(StartPageCategories)];
    }
}
