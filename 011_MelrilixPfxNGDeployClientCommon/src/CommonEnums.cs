using System.ComponentModel;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// The Description attribute carries the culture code with a hyphen, since the enum member
    /// names use underscores. The other names of the three product cultures, which the callers
    /// use, share their values; the cultures after them are compared with but never set.
    /// </summary>
    public enum IUCultureName
    {
        [Description("en-US")]
        en_US,

        [Description("en-CA")]
        en_CA,

        [Description("fr-CA")]
        fr_CA,

        [Description("en-US")] EnglishUnitedStates = en_US,
        [Description("en-US")] EnglishUS = en_US,
        [Description("en-US")] EnUS = en_US,
        [Description("en-US")] English = en_US,
        [Description("en-US")] EN = en_US,
        [Description("en-CA")] EnglishCanada = en_CA,
        [Description("en-CA")] Canada = en_CA,
        [Description("fr-CA")] FrenchCanada = fr_CA,
        [Description("fr-CA")] FR = fr_CA,

        [Description("en-AU")] en_AU = 3,
        [Description("fr-FR")] fr_FR = 4,
        [Description("de-DE")] de_DE = 5,
        [Description("it-IT")] Ita = 6,
        [Description("zh-CN")] CHINA = 7,
        custom = 8
    }

    /// <summary>
    /// The first four are the IUInsatllType config values (parsed by name); the others are the
    /// install types of products, download histories and hotfix checks.
    /// </summary>
    public enum IUProductInstallType
    {
        OpClient,

        OpServer,

        SAASClient,

        DLMDownLoadClient,

        Saas, Client, IUMaster, ServerClient, DLM, DLMClient, OPClient, OPServer, ServerInstallation, DZDownloadMgr, ProSystemFxOffline
    }

    /// <summary>
    /// The IUInsatllType config values, under the names the client agent and its services use.
    /// </summary>
    public enum DZClientTypes { OpClient, OpServer, SAASClient, DLMDownLoadClient }
    public enum ApplicationType { OpClient, OpServer, SAASClient, DLMDownLoadClient }
    public enum DownloadIUClientType { OpClient, OpServer, SAASClient, DLMDownLoadClient }

    /// <summary>
    /// NotLicensed is the callers' name for NONE.
    /// </summary>
    public enum DocumentPortalLicenseType
    {
        NONE, US, CA, NotLicensed = NONE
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
    /// The Description holds the retention period; NoOption is the manual choice.
    /// </summary>
    public enum AutoDeleteOptions
    {


        [Description("None")]
        None = 0,

        [Description("15 Days")]
        Days15 = 1,

        [Description("30 Days")]
        Days30 = 2,

        [Description("45 Days")]
        Days45 = 3,

        [Description("Manual")]
        NoOption = 4
    }

}
