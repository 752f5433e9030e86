using System;
using System.ComponentModel;
using Melrilix.Pfx.NGDeploy.Client.Common;

namespace Melrilix.Pfx.NGDeploy.Client.Enitities
{
    /// <summary>
    /// DownloadDetail class. Use this class to hold values for a downloaded product entry.
    /// </summary>
    [Serializable]
    public class DownloadDetail : INotifyPropertyChanged
    {
        /// <summary>
        /// Fields behind the notifying properties. A setter that compares first raises
        /// PropertyChanged only when the stored value actually changes.
        /// </summary>
        private string _productToken;
        private string _productName;
        private string _productVersion;
        private DownloadStatus _downloadStatus;
        private string _downloadPath;
        private string _lastUpdatedOn;
        private bool _isSelected;
        private IUProductInstallType _iuProductInstallType;
        private string _releaseGroup;
        /// <summary>
        /// Constructor
        /// </summary>
        public DownloadDetail()
        {
            // Every new entry gets a fresh identifier. The setter stays public, so code that
            // restores saved entries can put back an earlier ID.
            ID = Guid.NewGuid();
        }

        /// <summary>
        /// Gets and sets product ID
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// Gets and sets product token
        /// </summary>
        public string ProductToken
        {
            get => _productToken;
            set
            {
                if (_productToken != value)
                {
                    _productToken = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets product name
        /// </summary>
        public string ProductName { get => _productName; set => _productName = value; }

        /// <summary>
        /// Gets and sets product version
        /// </summary>
        public string ProductVersion
        {
            get => _productVersion;
            set
            {
                // The != check compares string values, so assigning an equal string, or null over
                // null, raises no event.
                if (_productVersion != value)
                {
                    _productVersion = value;
                    this.OnPropertyChanged(nameof(this.ProductVersion));
                }
            }
        }

        /// <summary>
        /// Gets and sets product download status
        /// </summary>
        public DownloadStatus DownloadStatus
        {
            get => _downloadStatus;
            set
            {
                // DownloadStatus is an enum, so reassigning the current status raises nothing.
                if (_downloadStatus != value)
                {
                    _downloadStatus = value;
                    this.OnPropertyChanged(nameof(this.DownloadStatus));
                }
            }
        }

        /// <summary>
        /// Gets and sets product release group
        /// </summary>
        public string ReleaseGroupName
        {
            get => _releaseGroup;
            set
            {
                if (_releaseGroup != value)
                {
                    _releaseGroup = value;
                    this.OnPropertyChanged(nameof(this.ReleaseGroupName));
                }
            }
        }

        /// <summary>
        /// Gets and sets download service folder path
        /// </summary>
        public string DownloadPath
        {
            get => _downloadPath;
            set
            {
                if (_downloadPath != value)
                {
                    _downloadPath = value;
                    this.OnPropertyChanged(nameof(this.DownloadPath));
                }
            }
        }

        /// <summary>
        /// Gets and sets product last update date
        /// </summary>
        public string LastUpdatedOn
        {
            get => _lastUpdatedOn;
            set
            {
                if (_lastUpdatedOn != value)
                {
                    _lastUpdatedOn = value;
                    this.OnPropertyChanged(nameof(this.LastUpdatedOn));
                }
            }
        }

        /// <summary>
        /// Gets or sets IsSelelcted property.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    this.OnPropertyChanged(nameof(this.IsSelected));
                }
            }
        }

        /// <summary>
        /// Gets or sets IUType property. If it is client, service or all(server)
        /// </summary>
        public IUProductInstallType ProductInstallType { get => _iuProductInstallType; set { _iuProductInstallType = value; this.OnPropertyChanged(nameof(this.ProductInstallType)); } }

        /// <summary>
        /// Gets and sets product description tiem
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets and sets product release date
        /// </summary>
        public string ReleaseDate { get; set; }

        /// <summary>
        /// Gets and sets delete downloaded entry
        /// </summary>
        public bool IsDeleted { get; set; }
     
        /// <summary>
        /// OnPropertyChanged method
        /// </summary>
        /// <param name="propertyName">propertyName</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Handlers are optional: with none attached, the new value is still stored and nothing
            // is raised. ProductInstallType calls this on every assignment, even when the value is
            // unchanged, unlike the compare-first setters.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// PropertyChangedEventHanler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
