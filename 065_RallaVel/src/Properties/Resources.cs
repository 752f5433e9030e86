namespace RallaVel.Properties
{
    /// <summary>
    /// The default configuration image of each panel model, from which a new configuration starts.
    /// The images did not ship with the code: each is a blank placeholder, an image of no records
    /// (its 32-bit length covers only itself).
    /// </summary>
    internal static class Resources
    {
        static byte[] Blank => new byte[] { 4, 0, 0, 0 };

        internal static byte[] SmallFenrevelPanelDefault => Blank;
        internal static byte[] LargeFenrevelPanelDefault => Blank;
        internal static byte[] pfc6006_upload => Blank;
        internal static byte[] arc100_default => Blank;
        internal static byte[] ipa60_default => Blank;
        internal static byte[] ipa100_default => Blank;
        internal static byte[] ipa4000_default => Blank;
        internal static byte[] pfc4064_defaults => Blank;
        internal static byte[] AFC50_default => Blank;
        internal static byte[] AFC100_default => Blank;
        internal static byte[] AFC1000_default => Blank;
    }
}
