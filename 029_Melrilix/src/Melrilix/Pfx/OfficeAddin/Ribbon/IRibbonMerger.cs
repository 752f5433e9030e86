namespace Melrilix.Pfx.OfficeAddin.Ribbon
{
    using Melrilix.Pfx.OfficeAddin.Types;
    using System.Collections.Generic;

    /// <summary>
    /// This interface allows multiple XML ribbon definitions to be merged into one common definition
    /// </summary>
    public interface IRibbonMerger
    {
        /// <summary>
        /// Gets the merged ribbon.
        /// </summary>
        /// <param name="sourceRibbonXml">The source ribbon XML.</param>
        /// <param name="ribbonsToMerge">The ribbons to merge.</param>
        /// <param name="ribbonType">Type of the ribbon.</param>
        /// <returns>the xml that is the combination of all of the ribbons being merged</returns>
        string GetMergedRibbon(string sourceRibbonXml, IEnumerable<PfxOfficeRibbon> ribbonsToMerge, RibbonType ribbonType);
    }
}
