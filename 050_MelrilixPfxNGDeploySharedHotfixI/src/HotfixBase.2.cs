using System.IO;


namespace Melrilix.Pfx.NGDeploy.Shared.HotfixInterface
{
    /// <summary>
    /// Base for hotfix implementations: subclasses supply Execute and may replace IsInstalled; the
    /// metadata must be assigned before any inherited helper runs.
    /// </summary>
    public abstract class HotfixBase : IHotfix
    {
        #region Fields

        Hotfix _hotfixMetaData;

        #endregion
        #region Constructors

        public HotfixBase()
        {
        }

        #endregion
        #region Properties

        /// <summary>
        /// This contains the hotfixname as it appears in HotfixInfo.xml.
        /// It is used to identify the hotfix.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Provides the hotfix metadata to the hotfix class.This is an object of 'Hotfix' class,
        /// which contains all the information pertaining to a hotfix
        /// </summary>
        public Hotfix HotfixMetaData
        {
            get { return _hotfixMetaData; }
            set { _hotfixMetaData = value; }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Contains the Hotfix Logic. This is run to execute the Hotfix.
        /// </summary>
        public abstract bool Execute();
        /// <summary>
        /// Method containing logic to check whether the Hotfix is already installed in the system.
        /// If overriden, this method should contain the hotfix application check logic.
        /// </summary>
        public virtual bool IsInstalled()
        {
            // Falls back to the IsExecuted flag read from XML, so "installed" here means only that
            // the metadata says so; throws NullReferenceException if HotfixMetaData was never set.
            return _hotfixMetaData.IsExecuted;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// This retrieves the full path of the current working folder
        /// as per the configuration in HotfixInfo.xml
        /// </summary>
        /// <returns></returns>
        protected string GetCurrentDirectory()
        {
            string currentDir = string.Empty;
            // Needs InputArguments and its FileOperation to be non-null; a missing <FileOperation>
            // node in the XML makes this throw.
            switch (_hotfixMetaData.InputArguments.FileOperation.FileActionType)
            {
                case FileActionType.ExecuteOnly:
                    currentDir = _hotfixMetaData.InputArguments.DownloadRootLocation;
                    break;
                case FileActionType.CopyAndExecute:
                    // A copied hotfix runs from its copy target, for example InstallLocation
                    // "C:\App" and RelativeCopyPath "Fix1" give "C:\App\Fix1"; Path.Combine
                    // returns the second part alone if it is rooted.
                    currentDir = Path.Combine(_hotfixMetaData.InputArguments.InstallLocation,
                          _hotfixMetaData.InputArguments.FileOperation.RelativeCopyPath);
                    break;
            }
            // None, Copy and Delete fall through to an empty string, so callers must not treat the
            // result as a usable folder for those types.
            return currentDir;
        }

        #endregion
    }
}
