using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;


namespace Melrilix.Pfx.NGDeploy.Shared.HotfixInterface
{
    /// <summary>
    /// Defines attributes of a hotfix.
    /// These are the attributes as defined in HotfixInfo.xml and are
    /// parsed using this class.
    /// </summary>
    
    public class Hotfix
    {
        #region Variable Declarations
        /// <summary>
        /// Public fields, not properties, but XmlSerializer treats them the same; renaming any of
        /// them changes the XML attribute name and breaks existing files.
        /// </summary>
        [XmlAttribute]
        public bool IsExecuted;
        [XmlAttribute]
        public ExecutionStatus CurrentExecutionStatus;
        [XmlAttribute]
        public bool IsProductSpecific;
        [XmlAttribute]
        public bool IsPartOfProductInstall;
        [XmlAttribute]
        public bool IsEligible;
        #endregion
        #region Constructors
        public Hotfix()
        {
            this.IntendedProducts = new List<String>();
            this.InstalledOfficeVersions = new Dictionary<OfficeType, bool>();
        }
        #endregion
        #region Properties
        /// <summary>
        /// The Name by which it is identified. Name attribute as in HotfixInfo.xml
        /// This is updatable by the server or the Client Repository
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
        
        /// <summary>
        /// If the Hotfix is specific to a release, this field contains the names of the releases.
        /// Note: We could be making this attribute updatable from the Server.
        /// Hence it is subjected to change.
        /// </summary>
        [XmlArrayItem(ElementName = "Product")]        
        public List<string> IntendedProducts { get; set; }
        /// <summary>
        /// All the Hotfix Input arguments(as in the node <FileOperation> with AttributesRelativeCopyPath, FileActionType, etc...)
        /// are serialized and mapped to this.
        /// This class typically contains the information for the Copy/Execute operation to be performed by the Hotfix.
        /// </summary>
        public Arguments InputArguments { get; set; }
        /// <summary>
        /// An instance of this class is initialized with the type information obtained from parsing HotfixInfo.xml .
        /// </summary>
        public TypeInfo TypeInfo { get; set; }        
        /// <summary>
        /// This is the Instance of the Hotfix Implementation, loaded as per Hotfix_Proxy_Map.xml
        /// This is loaded at a later stage and is not serialized/Deserialized.
        /// </summary>
        [XmlIgnore]
        public IHotfix HotfixProcess { get; set; }        
		public string CurrentOSType  {get;  set;}
        public string ProcessorArchitecture { get; set; }

        /// <summary>
        /// Runtime-only data filled from the local machine; ignored by XmlSerializer because its
        /// dictionary type cannot be serialized.
        /// </summary>
        [XmlIgnore]
        public Dictionary<OfficeType, bool> InstalledOfficeVersions {get;set;}
        #endregion
    }
}
