using System;
using System.Reflection;
using Aml.Editor.MVVMBase;

namespace Aml.Editor.Updater.ViewModel
{
    /// <summary>
    /// The editor's update state: the installed version, the published one and where to download it.
    /// </summary>
    public class UpdateViewModel : ViewModelBase
    {
        private string _newVersion;

        public UpdateViewModel()
        {
            OldVersion = Assembly.GetExecutingAssembly().GetName().Version?.ToString();
        }

        /// <summary>
        /// The installed version.
        /// </summary>
        public string OldVersion { get; set; }

        /// <summary>
        /// The published version.
        /// </summary>
        public string NewVersion
        {
            get => _newVersion;
            set => Set(ref _newVersion, value);
        }

        public string DownloadLink { get; set; }

        /// <summary>
        /// Called to refresh the views that show the update state.
        /// </summary>
        public Action Refresh { get; set; }

        /// <summary>
        /// True when the published version is newer than the installed one.
        /// </summary>
        public bool CheckUpdate() =>
            Version.TryParse(NewVersion, out var newVersion) && Version.TryParse(OldVersion, out var oldVersion) && newVersion > oldVersion;
    }
}
