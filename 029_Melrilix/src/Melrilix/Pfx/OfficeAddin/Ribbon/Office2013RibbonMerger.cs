using Melrilix.Pfx.OfficeAddin.Types;

namespace Melrilix.Pfx.OfficeAddin.Ribbon
{
    /// <summary>
    /// Merges the modules' Office 2013 ribbons. Office 2013 reads the same custom UI schema as 2010, so the merge
    /// is the 2010 one over the modules' 2013 markup.
    /// </summary>
    class Office2013RibbonMerger : Office2010RibbonMerger
    {
        protected override OfficeVersion Version
        {
            get { return OfficeVersion.Office2013; }
        }
    }
}
