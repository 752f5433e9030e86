using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melrilix.Pfx.NGDeploy.Shared.HotfixInterface
{
    /// <summary>
    /// Root element of the hotfix XML; both lists are created in the constructor so an XML file
    /// without those elements still yields empty lists, not null.
    /// </summary>
    [XmlRoot("HotfixInfo", IsNullable = true)]
    public class HotfixInfo
    {
        #region Constructors
        public HotfixInfo()
        {
            this.MandatoryHotfixes = new List<Hotfix>();
            this.ReleaseSpecificHotFixes = new List<Hotfix>();
        }        
        #endregion
        #region Properties
        /// <summary>
        /// This is the List of HotFixes which are specific to a Release. This is part 
        /// of "All" the Hotfixes. They are installed only with their target product.
        /// And not 'Individually', like the 'Mandatory' Hotfixes.
        /// </summary>
        public List<Hotfix> ReleaseSpecificHotFixes { get; set; }
        /// <summary>
        /// This a List of HotFixes which should be 'Individualy' installed, 
        /// if the system is not already updated with the fix.
        /// </summary>
        public List<Hotfix> MandatoryHotfixes { get; set; }       
        /// <summary>
        /// The attribute is placed before the doc comment, so the comment is still attached to this
        /// property for serialization purposes only.
        /// </summary>
        [XmlAttribute]
        /// <summary>
        /// This is the version of the Hotfix.This is in sync with the 'Version' of the  client repository.
        /// </summary>
        public int HotfixVersion { get; set; }        
        
        #endregion
        #region Public methods
        public override string ToString()
        {
            // Adds nothing over object.ToString and returns the type name.
            return base.ToString();
        }
        #endregion
    }
}
