/*
 * Picks the ribbon merger for an Office version. GetRibbonMerger returns a new merger on each call
 * and throws NotSupportedException for any version other than 2007, 2010 or 2013.
 */
using System;
using Melrilix.Pfx.OfficeAddin.Ribbon;
using Melrilix.Pfx.OfficeAddin.Types;

namespace Melrilix.Pfx.OfficeAddin.Ribbon
{
    class OfficeRibbonMergerFactory
    {
        public static IRibbonMerger GetRibbonMerger(OfficeVersion ribbonVersion)
        {
            switch (ribbonVersion)
            {
                case OfficeVersion.Office2007:
                    return new Office2007RibbonMerger();
                case OfficeVersion.Office2010:
                    return new Office2010RibbonMerger();
                case OfficeVersion.Office2013:
                    return new Office2013RibbonMerger();
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
