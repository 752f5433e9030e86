using System.IO;

namespace RallaVel.Properties
{
    /// <summary>
    /// The default configuration image of each panel model, from which a new configuration starts:
    /// src/Resources/&lt;name&gt;.bin, embedded. The images did not ship with the code, so each holds
    /// what reading it, the model's specifics, File > New and what follows it use: as 067 writes
    /// them, the software and version (the image's model), an Ethernet record, the zones (blank;
    /// zone 1 is the model's default zone) with their assignment pool, and in the PFC6006's image
    /// its dialer; as 065 writes them, in the layout the model is read in, the system options
    /// (panel ID 1) and the job details (blank), and the PFC6006's dialer with its first-generation
    /// default accounts in use (SetDefaultNumberOfReportingAccountsGen1).
    /// </summary>
    internal static class Resources
    {
        static byte[] Image(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("RallaVel.Resources." + name + ".bin"))
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        internal static byte[] SmallFenrevelPanelDefault => Image(nameof(SmallFenrevelPanelDefault));
        internal static byte[] LargeFenrevelPanelDefault => Image(nameof(LargeFenrevelPanelDefault));
        internal static byte[] pfc6006_upload => Image(nameof(pfc6006_upload));
        internal static byte[] arc100_default => Image(nameof(arc100_default));
        internal static byte[] ipa60_default => Image(nameof(ipa60_default));
        internal static byte[] ipa100_default => Image(nameof(ipa100_default));
        internal static byte[] ipa4000_default => Image(nameof(ipa4000_default));
        internal static byte[] pfc4064_defaults => Image(nameof(pfc4064_defaults));
        internal static byte[] AFC50_default => Image(nameof(AFC50_default));
        internal static byte[] AFC100_default => Image(nameof(AFC100_default));
        internal static byte[] AFC1000_default => Image(nameof(AFC1000_default));
    }
}
