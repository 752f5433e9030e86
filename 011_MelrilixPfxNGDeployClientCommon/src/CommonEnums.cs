using System.ComponentModel;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// The Description attribute carries the culture code with a hyphen, since the enum member
    /// names use underscores.
    /// </summary>
    public enum IUCultureName
    {
        [Description("en-US")]
        en_US,

        [Description("en-CA")]
        en_CA,

        [Description("fr-CA")]
        fr_CA
    }

    public enum IUProductInstallType
    {
        OpClient,

        OpServer,

        SAASClient,

        DLMDownLoadClient
    }


    public enum DocumentPortalLicenseType
    {
        NONE, US, CA
    }

    /// <summary>
    /// The values start at Everyday = 0, with Sunday = 1, so they are offset by one from
    /// System.DayOfWeek.
    /// </summary>
    public enum Weekdays
    {
        Everyday = 0,

        Sunday = 1,

        Monday = 2,

        Tuesday = 3,

        Wednesday = 4,

        Thursday = 5,

        Friday = 6,

        Saturday = 7
    }

    /// <summary>
    /// The optionN names carry no meaning by themselves. The Description holds the retention
    /// period, for example Option2 is 30 days.
    /// </summary>
    public enum AutoDeleteOptions
    {


        [Description("None")]
        None = 0,

        [Description("15 Days")]
        Option1 = 1,

        [Description("30 Days")]
        Option2 = 2,

        [Description("45 Days")]
        Option3 = 3,

        [Description("Manual")]
        Option4 = 4
    }

}
