using System.Collections.Specialized;
using System.Configuration;

namespace RallaVel.Properties
{
    /// <summary>
    /// RallaVel's user settings: the printing orientation, the IP addresses offered by the
    /// transfer dialog, opening a received file after a transfer, and tool tips.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("Portrait")]
        public string PageOrientation
        {
            get { return (string)this["PageOrientation"]; }
            set { this["PageOrientation"] = value; }
        }

        [UserScopedSetting]
        public StringCollection AutoCompleteIPs
        {
            get { return (StringCollection)this["AutoCompleteIPs"]; }
            set { this["AutoCompleteIPs"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool AutoOpenAfterTransfer
        {
            get { return (bool)this["AutoOpenAfterTransfer"]; }
            set { this["AutoOpenAfterTransfer"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool TooltipsEnabled
        {
            get { return (bool)this["TooltipsEnabled"]; }
            set { this["TooltipsEnabled"] = value; }
        }
    }
}
