using System;
using System.IO;
using System.Xml;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
   /// <summary>
    /// Contains methods that are associated with Release Manigest
   /// </summary>
    public class ReleaseManifestHelper
    {
        /// <summary>
        /// Represents the path of where the Release Manifest exists
        /// </summary>
        private string _filePath;

        /// <summary>
        /// Represents the Product Token
        /// </summary>
        private string _productToken;

        /// <summary>
        /// Represents the Component Name
        /// </summary>
        private string _componentName;

        /// <summary>
        /// Represents the Merge Module File Name
        /// </summary>
        private string _mergeModuleFileName;

        /// <summary>
        /// Represents the Build Number
        /// </summary>
        private string _buildNumber;

        /// <summary>
        /// Represents the GUID of Product
        /// </summary>
        private Guid _productCode;

        /// <summary>
        /// Represents upgradeCode of the Product
        /// </summary>
        private Guid _upgradeCode;

        /// <summary>
        /// Represents New Release Version of the Product
        /// </summary>
        private Version _newReleaseVersion;

        /// <summary>
        /// Represents Base Release Version of the Product
        /// </summary>
        private Version _baseReleaseVersion;

        /// <summary>
        /// Represents Release Name of the Product
        /// </summary>
        private string _releaseName;

        /// <summary>
        /// Defines ReleaseManifest Node Name
        /// </summary>
        private const string ReleaseManifestNodeName = "ReleaseManifest";

        /// <summary>
        /// Defines MergeModules Node Name
        /// </summary>
        private const string MergeModulesNodeName = "MergeModules";

        /// <summary>
        /// Defines Version Node Name
        /// </summary>
        private const string VersionNodeName = "Version";

        /// <summary>
        /// Defines Payload Node Name
        /// </summary>
        private const string PayloadNodeName = "Payload";

        /// <summary>
        /// Defines New Release Version Attribute Name
        /// </summary>
        private const string newReleaseVersionAttributeName = "newReleaseVersion";

        /// <summary>
        /// Defines Base Release Version Attribute Name
        /// </summary>
        private const string baseReleaseVersionAttributeName = "baseReleaseVersion";

        /// <summary>
        /// Defines Release Name Attribute Name
        /// </summary>
        private const string releaseNameAttributeName = "releaseName";

        /// <summary>
        /// Defines Team project Attribute Name
        /// </summary>
        private const string TeamProjectAttributeName = "TeamProject";

        /// <summary>
        /// Defines Build Number Attribute Name
        /// </summary>
        private const string buildNumberAttributeName = "BuildNumber";

        /// <summary>
        /// Defines Product Token Attribute Name
        /// </summary>
        private const string productTokenAttributeName = "productToken";

        /// <summary>
        /// Defines product Code Attribute Name
        /// </summary>
        private const string productCodeAttributeName = "productCode";

        /// <summary>
        /// Defines upgrade Code Attribute Name
        /// </summary>
        private const string upgradeCodeAttributeName = "upgradeCode";

        /// <summary>
        /// Defines Component Name Attribute Name
        /// </summary>
        private const string componentNameAttributeName = "componentName";

        /// <summary>
        /// Defines MergeModule Name Attribute Name
        /// </summary>
        private const string mergeModuleFileNameAttributeName = "mergeModuleFileName";

        /// <summary>
        /// Initializes a new instance of ReleaseManifestHelper
        /// </summary>
        public ReleaseManifestHelper(string filePath)
        {
            // LoadData runs only for an existing file; otherwise the validation helper is expected
            // to throw.
            if (File.Exists(filePath))
            {
                this._filePath = filePath;
                this.LoadData();
            }
            else
            {
                IUExceptionHelper.ThrowValidationException(IUExceptionHelper.IUErrorConstant.ReleaseManifestFileNotExist, filePath);
            }
        }

        /// <summary>
        /// Loads the Release Manifest Data from the Release Manifest
        /// </summary>
        public void LoadData()
        {
            XmlDocument document = null;
            try
            {
                document = new XmlDocument();
                document.Load(this._filePath);

                string gUID = String.Empty;
                XmlNode releaseManifestNode = document.SelectSingleNode("/" + ReleaseManifestNodeName);
                if (releaseManifestNode != null)
                {
                    // A missing attribute yields a null from the indexer, so this line throws a
                    // NullReferenceException, which the catch below rewraps. The same holds for
                    // productCode and upgradeCode.
                    this._productToken = releaseManifestNode.Attributes[productTokenAttributeName].Value;

                    gUID = releaseManifestNode.Attributes[productCodeAttributeName].Value;
                    // new Guid throws a FormatException when the text is not a GUID; the catch
                    // rewraps it as well.
                    this._productCode = new Guid(gUID);

                    gUID = releaseManifestNode.Attributes[upgradeCodeAttributeName].Value;
                    this._upgradeCode = new Guid(gUID); 
                }
                else
                {
                    // This ApplicationException is itself caught below and wrapped again, so
                    // callers see the text of this exception inside a new one.
                    throw new ApplicationException("Invalid ReleaseManifest.xml file", new Exception("ReleaseManifest node not found"));
                }

                XmlNode versionNode = document.SelectSingleNode("/" + ReleaseManifestNodeName + "/" + VersionNodeName);
                if (versionNode != null)
                {
                    string version = versionNode.Attributes[newReleaseVersionAttributeName].Value;
                    this._newReleaseVersion = new Version(version);
                }
                else
                {
                    throw new ApplicationException("Invalid ReleaseManifest.xml file", new Exception("ReleaseManifest/Version node not found"));
                }

                // baseReleaseVersion is required just like newReleaseVersion; its absence or a bad
                // format fails the whole load.
                string baseReleaseVersion = versionNode.Attributes[baseReleaseVersionAttributeName].Value;
                this._baseReleaseVersion = new Version(baseReleaseVersion);

                // releaseName takes precedence; TeamProject is the fallback. If neither is
                // present, loading fails.
                if (versionNode.Attributes[releaseNameAttributeName] != null && versionNode.Attributes[releaseNameAttributeName].Value != null)
                {
                    this._releaseName = versionNode.Attributes[releaseNameAttributeName].Value;
                }
                else if (versionNode.Attributes[TeamProjectAttributeName] != null && versionNode.Attributes[TeamProjectAttributeName].Value != null)
                {
                    this._releaseName = versionNode.Attributes[TeamProjectAttributeName].Value;
                }
                else
                {
                    IUExceptionHelper.ThrowValidationException(IUExceptionHelper.IUErrorConstant.InvalidReleaseManifestFile, "releaseName attribute is not there");
                }

                // BuildNumber is optional; without it, BuildNumber stays null.
                if (versionNode.Attributes[buildNumberAttributeName] != null && versionNode.Attributes[buildNumberAttributeName].Value != null)
                {
                    this._buildNumber = versionNode.Attributes[buildNumberAttributeName].Value;
                }

                XmlNode payloadNode = document.SelectSingleNode("/" + ReleaseManifestNodeName + "/" + MergeModulesNodeName + "/" + PayloadNodeName);
                // The Payload node is optional. When it is absent, ComponentName and
                // MergeModuleFileName stay null. If it is present, both attributes are required.
                if (payloadNode != null)
                {
                    this._componentName = payloadNode.Attributes[componentNameAttributeName].Value;
                    this._mergeModuleFileName = payloadNode.Attributes[mergeModuleFileNameAttributeName].Value;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ReleaseManifestHelper.LoadData", exception);
                // Every failure reaches the caller as an ApplicationException whose message is the
                // full text of the original exception, with no inner exception kept.
                throw new ApplicationException(exception.ToString());
            }
            finally
            {
                if (document != null)
                {
                    document = null;
                }
            }
        }

        /// <summary>
        /// Gets the Product Token
        /// </summary>
        public string ProductToken
        {
            get { return this._productToken; }
        }

        /// <summary>
        /// Gets Product Code
        /// </summary>
        public Guid ProductCode
        {
            get { return this._productCode; }
        }

        /// <summary>
        /// Gets Upgrade Code
        /// </summary>
        public Guid UpgradeCode
        {
            get { return this._upgradeCode; }
        }

        /// <summary>
        /// Gets New Release's Version
        /// </summary>
        public Version NewReleaseVersion
        {
            get { return this._newReleaseVersion; }
        }

        /// <summary>
        /// Gets Base Release Version
        /// </summary>
        public Version BaseReleaseVersion
        {
            get { return this._baseReleaseVersion; }
        }

        /// <summary>
        /// Gets Release Component
        /// </summary>
        public string ComponentName
        {
            get { return this._componentName; }
        }

        /// <summary>
        /// Gets MergeModule FileName
        /// </summary>
        public string MergeModuleFileName
        {
            get { return this._mergeModuleFileName; }
        }

        /// <summary>
        /// Gets Release Name
        /// </summary>
        public string ReleaseName
        {
            get { return this._releaseName; }
        }

        /// <summary>
        /// Gets Build Number
        /// </summary>
        public string BuildNumber
        {
            get { return this._buildNumber; }
        }
    }
}
