using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using System.Collections.Generic;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Carries details of one workstation between hotfix components.
    /// </summary>
    public class HotfixExecutionContext
    {

        public CurrentActivity CurrentActivity { get; set; }
        public bool IsProductInstalled { get; set; }
        public string CurrentOSType { get; set; }
        public string ProcessorArchitecture { get; set; }
        public string Product { get; set; }
        //List of products which are installed on the Workstation
        public List<string> InstalledProducts { get; set; }


        //KeyValuePairs of OfficeType and bool on whether respective office versions are installed 
        public Dictionary<OfficeType, bool> InstalledOfficeVersions { get; set; }

        /// <summary>
        /// Both collections start empty rather than null, so callers can add to them or look up in
        /// them without a null check.
        /// </summary>
        public HotfixExecutionContext()
        {
            this.InstalledProducts = new List<string>();
            this.InstalledOfficeVersions = new Dictionary<OfficeType, bool>();
        }


    }
}
