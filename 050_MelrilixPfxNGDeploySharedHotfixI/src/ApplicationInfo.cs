/*
 * Plain data classes that XmlSerializer maps hotfix settings onto. Arguments groups the
 * description of the target machine, the install and download locations, the file operation to
 * perform and the result of running it. OSInfo keeps a list of SystemInfo entries whose subclasses
 * are named in XmlArrayItem attributes, so each entry is read back as its own type. Values that
 * exist only at run time, such as the current OS, are kept out of the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Management;

namespace Melrilix.Pfx.NGDeploy.Shared.HotfixInterface
{
    #region Helper Classes

    public class Arguments
    {        
        public OSInfo SystemComponentInfo { get; set; }
        public string InstallLocation { get; set; }
        public string DownloadRootLocation { get; set; }
        public FileOperation FileOperation { get; set; }
        public ExecutionInfo ExecutionInfo { get; set; }         
    }

    /// <summary>
    /// Status, Message and ExitCode are written to XML. The Exception below is marked XmlIgnore, so
    /// it is lost after a serialize and deserialize round trip.
    /// </summary>
    public class ExecutionInfo
    {
		 public bool Status
        {
            get; set;
        }

        public string Message
        {
            get;
            set;
        }

		public int ExitCode
		{
			get; set;
		}

		[XmlIgnore]
		public Exception Exception
		{
			get; set;
		}
    }
    public class OSInfo
    {
        /// <summary>
        /// The list is created here, so SystemComponents starts out empty rather than null.
        /// </summary>
        public OSInfo()
        {
            this.SystemComponents = new List<SystemInfo>();
        }
        [XmlAttribute]
        public bool IsSystemSpecific;

        /// <summary>
        /// Each XmlArrayItem type lets the serializer write and read elements of that class inside
        /// SupportedSystemComponents. A SystemInfo subclass that is not listed here cannot be
        /// serialized in this list.
        /// </summary>
        [XmlArray("SupportedSystemComponents")]
        [XmlArrayItem(Type = typeof(OfficeSystemInfo))]
        [XmlArrayItem(Type = typeof(OperatingSystemInfo))]
        [XmlArrayItem(Type = typeof(SystemInfo))]
        [XmlArrayItem(Type = typeof(ProcessorInfo))]
        public List<SystemInfo> SystemComponents;

        /// <summary>
        /// Runtime-only values: XmlIgnore keeps CurrentOS, CurrentProcessor and ServicePack out of
        /// the XML.
        /// </summary>
        [XmlIgnore]
        public string CurrentOS
        {
            get; set;
        }

        [XmlIgnore]
        public string CurrentProcessor
        {
            get;
            set;
        }
        [XmlIgnore]
        public string ServicePack
        {
            get;
            set;
        }
    }   

    public class SystemInfo
    {
        private string _type;

        [XmlAttribute]
        public string FileName
        {
            get;
            set;
        }

        [XmlAttribute]
        public string Type
        {
            // The getter reports the runtime class name. A ProcessorInfo entry is written as
            // Type="ProcessorInfo".
            get
            {
                return this.GetType().Name;
            }
            set
            {
                _type = value;
            }
        }
    }

    public class OperatingSystemInfo : SystemInfo
    {
        [XmlAttribute]
        public string OSType
        {
            get;
            set;
        }
    }

    public class OfficeSystemInfo : SystemInfo
    {
        [XmlAttribute]
        public string OfficeType
        {
            get;
            set;
        }
    }

    public class ProcessorInfo : SystemInfo
    {
        [XmlAttribute]
        public string ProcessorArchitecture
        {
            get;
            set;
        }
    }

    public class FileOperation
    {
        [XmlAttribute]
        public string RelativeCopyPath
        {
            get;
            set;
        }

        [XmlAttribute]
        public string Executable
        {
            get;
            set;
        }

         [XmlAttribute]
        public string RepositoryRelativePath
        {
            get;
            set;
        }

         /// <summary>
         /// Enum attributes are written as member names, for example
         /// FileActionType="CopyAndExecute".
         /// </summary>
         [XmlAttribute]
        public FileType FileType
        {
            get;
            set;
        }

        [XmlAttribute]
        public FileActionType FileActionType
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This is to encapsulate the type.Info attributes.
    /// </summary>
    public class TypeInfo
    {        
        /// <summary>
        /// This is the full path of the folder, which contains the file, where the
        /// base Hotfix for the Product resides.
        /// </summary>
        [XmlAttribute]
        public string AssemblyName { get; set; }
        [XmlAttribute]
        public string Path { get; set; }

    }

    #endregion
}
