/*
 * Declares the product catalog types: Product holds identity and text fields, ProductInfo adds
 * install, licensing, dependency and prerequisite data, and PrerequisiteProduct describes a setup
 * prerequisite. ProductInfo stores its version and GUID values as strings, so XmlSerializer writes
 * them as ProductVersion, ProductCode and PackageCode elements. DataContractSerializer instead
 * writes the typed properties, which convert to and from those strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    [DataContract()]
    public class Product
    {

        [DataMember()]
        public int ProductId { get; set; }
        
        [DataMember()]
        public String ProductToken { get; set; }

        [DataMember()]
        public IUProductKeyEnum ProductKey { get; set; }
        
        [DataMember()]
        public String Title { get; set; }
        
        [DataMember()]
        public String ShortName { get; set; }
        
        [DataMember()]
        public String ProductUpdateType { get; set; }
        
        [DataMember()]
        public String PreviousProductCodes { get; set; }

        [DataMember()]
        public String ReleaseNoteUrl { get; set; }
    }

    [DataContract()]
    public class ProductInfo : Product
    {
        /// <summary>
        /// Assigns through the typed setters so the backing strings are filled and the getters can
        /// parse them. DataContractSerializer skips this constructor, so those strings are set only
        /// when the typed members appear in the incoming data.
        /// </summary>
        public ProductInfo()
        {
            PackageCode = new Guid();
            ProductCode = new Guid();
            ProductVersion = new Version();
        }

        [DataMember()]
        public bool LicenseRequired { get; set; }

        [DataMember()]
        public bool VisibleForInstallation { get; set; }
        
        [DataMember()]
        public ProductTier ProductTier { get; set; }

        /// <summary>
        /// Backing text for ProductVersion; it has no DataMember attribute, so only XmlSerializer
        /// writes it.
        /// </summary>
        [XmlElement(ElementName = "ProductVersion")]
        public string ProductVersion4Serialization { get; set; }

        [XmlIgnore()]
        [DataMember()]
        public Version ProductVersion
        {
            // Parses on every read and returns a new object: the string 1.2.3 yields Version
            // 1.2.3, which the setter writes back as 1.2.3. A null string makes the getter throw,
            // and setting null throws because ToString is called on it.
            get { return new Version(ProductVersion4Serialization); }
            set { ProductVersion4Serialization = value.ToString(); }
        }


        [XmlElement(ElementName = "ProductCode")]
        public string ProductCode4Serialization { get; set; }

        [XmlIgnore()]
        [DataMember()]
        public Guid ProductCode
        {
            // The setter stores the GUID in its default hyphenated text form, which the Guid
            // string constructor accepts when reading back.
            get { return new Guid(ProductCode4Serialization); }
            set { ProductCode4Serialization = value.ToString(); }
        }

        [XmlElement(ElementName = "PackageCode")]
        public string PackageCode4Serialization { get; set; }

        [XmlIgnore()]
        [DataMember()]
        public Guid PackageCode
        {
            // Works like ProductCode; if the backing string is null or not a GUID, the Guid
            // constructor throws.
            get { return new Guid(PackageCode4Serialization); }
            set { PackageCode4Serialization = value.ToString(); }
        }

        [DataMember()]
        public ProductServerStateEnum ServerState { get; set; }
        [DataMember()]
        public ProductLevel ProductLevel { get; set; }
        [DataMember()]
        public ProductCategory ProductCategory { get; set; }
        [DataMember()]
        public InstallType InstallType { get; set; }
        [DataMember()]
        public string ReleaseGroup { get; set; }
        [DataMember()]
        public bool IsActive { get; set; }
        [DataMember()]
        public bool InstallReady { get; set; }
        [DataMember()]
        public string SetupFolderUri { get; set; }
        [DataMember()]
        public string SetupFileName { get; set; }
        [DataMember()]
        public List<string> LicenseCodes { get; set; }

        //For Single Install of datasource products
        [DataMember()]
        public List<ProductInfo> ProductComponentList { get; set; }

        /// <summary>
        /// Not tied in code to ProductsItDependsOnList; each is set on its own, so the flag and the
        /// list can disagree.
        /// </summary>
        [DataMember()]
        public bool IsDependsOnProduct { get; set; }

        [DataMember()]
        public List<ProductInfo> ProductsItDependsOnList { get; set; }

        //For Setup run
        [DataMember()]
        public List<PrerequisiteProduct> PrerequsiteProductList { get; set; }

        [DataMember()]
        public string Year { get; set; }

        [DataMember()]
        public string Description { get; set; }

        [DataMember()]
        public string DisplayVersion { get; set; }

        [DataMember()]
        public DateTime ReleaseDate { get; set; }

        [DataMember()]
        public string OfficeFrameWorkPluginVersion { get; set; }
    }

    /// <summary>
    /// A setup prerequisite whose ProductCode is kept as a string, so unlike ProductInfo no parsing
    /// takes place.
    /// </summary>
    [DataContract()]
    public class PrerequisiteProduct
    {
        [DataMember()]
        public int ProductId { get; set; }
        [DataMember()]
        public string ProductName { get; set; }
        [DataMember()]
        public string FileName { get; set; }
        [DataMember()]
        public string ProductCode { get; set; }
        [DataMember()]
        public string ProcessorArchitecture { get; set; }
        [DataMember()]
        public string StoragePath { get; set; }
    }
}
