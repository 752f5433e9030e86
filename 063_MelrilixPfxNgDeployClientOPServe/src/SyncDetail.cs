/*
 * Holds the state of one sync entry (status text, release, sequence number, date, download
 * progress, selection flag and two component lists) and raises PropertyChanged whenever a property
 * is set, so bound views can refresh. Each setter stores the value and then calls
 * OnPropertyChanged with the property's name as a literal string. Most setters skip both steps
 * when the new value equals the old one.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon
{
    public class SyncDetail : INotifyPropertyChanged
    {
        #region fields

        private string _downloadStatus;
        private string _release;
        private int _sequenceNumber;
        private DateTime _date;
        private bool _isSelected;
        /// <summary>
        /// Starts as null, unlike the component list further down, so readers must handle a missing
        /// product list.
        /// </summary>
        private List<ProductInfo> _productInfoList;
        private double _downloadProgress;
        #endregion

        #region public property

        public string DownloadStatus
        {
            get
            {
                return _downloadStatus;
            }
            set
            {
                // String inequality compares by value, so assigning equal text again raises no
                // event.
                if (_downloadStatus != value)
                {
                    _downloadStatus = value;
                    this.OnPropertyChanged("DownloadStatus");
                }
            }
        }

        public int SequenceNumber
        {
            get
            {
                return _sequenceNumber;
            }
            set
            {
                if (_sequenceNumber != value)
                {
                    _sequenceNumber = value;
                    this.OnPropertyChanged("SequenceNumber");
                }
            }
        }

        public double DownloadProgress
        {
            get
            {
                return _downloadProgress;
            }
            set
            {
                // Exact double comparison: setting 0.5 when the value is already 0.5 raises
                // nothing, while any other value does.
                if (_downloadProgress != value)
                {
                    _downloadProgress = value;
                    this.OnPropertyChanged("DownloadProgress");
                }
            }
        }

        public string Release
        {
            get
            {
                return _release;
            }
            set
            {
                if (_release != value)
                {
                    _release = value;
                    this.OnPropertyChanged("Release");
                }
            }
        }

        public List<ProductInfo> ProductInfoList
        {
            get
            {
                return _productInfoList;
            }
            set
            {
                // Lists are compared by reference, so adding to or removing from the current list
                // in place raises no event; only assigning a different list instance does.
                if (_productInfoList != value)
                {
                    _productInfoList = value;
                    this.OnPropertyChanged("ProductInfoList");
                }
            }
        }
        /// <summary>
        /// Initialised to an empty list, so reading it before any assignment never yields null.
        /// </summary>
        private List<IUComponentInfo> _iuComponentInfoList = new List<IUComponentInfo>();
        public List<IUComponentInfo> IUComponentInfoList
        {
            get { return _iuComponentInfoList; }
            set
            {
                if (_iuComponentInfoList != value)
                {
                    _iuComponentInfoList = value;
                    this.OnPropertyChanged("IUComponentInfoList");
                }
            }

        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // Unlike the other setters there is no equality check, so every assignment raises
                // PropertyChanged, even with an unchanged value.
                _isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
          }

        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                // DateTime equality compares ticks only, so a value differing just in Kind counts
                // as unchanged.
                if (_date != value)
                {
                    _date = value;
                    this.OnPropertyChanged("Date");
                }
            }
        }

        #endregion

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event field is null while nobody is subscribed, hence the check. The names passed in
        /// are literal strings that must match the property names, or bindings miss the update.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
