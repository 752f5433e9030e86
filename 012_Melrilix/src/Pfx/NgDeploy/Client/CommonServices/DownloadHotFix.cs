/*
 * Holds three values that describe one hotfix download: a repository-relative file path, the
 * hotfix and the download type. Each property reads and writes its backing field directly, with no
 * checks and no change notification, so callers can set and read them in any order.
 */
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public class DownloadHotFix 
    {
        string _repositoryRelativeFilePath;
        public string RepositoryRelativeFilePath
        {
            get
            {
                return _repositoryRelativeFilePath;
            }
            set
            {
                _repositoryRelativeFilePath = value;
            }
        }

        private Hotfix _currentHotFix;
        public Hotfix CurrentHotFix
        {
            get
            {
                return _currentHotFix;
            }
            set
            {
                _currentHotFix = value;
            }
        }

        private DownloadType _currentDownloadType;
        public DownloadType CurrentDownloadType
        {
            get
            {
                return _currentDownloadType;
            }
            set
            {
                _currentDownloadType = value;
            }
        }
    }
}
