namespace Microsoft.Office.Core
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// This enumeration is used to mock the Ribbon control size with the earlier versions of Office.
    /// This was taken from the VSTO code.
    /// </summary>
    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.RibbonControlSize")]
    public enum RibbonControlSize
    {
        /// <summary>
        /// Regular is 0, so the default of this enum is the regular size.
        /// </summary>
        RibbonControlSizeRegular = 0,
        RibbonControlSizeLarge = 1,
    }
}
