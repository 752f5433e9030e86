/*
 * Holds one panel's name, ID and selection state for a reporting list, and raises property-change
 * notifications. It reports a PanelName validation error through IDataErrorInfo only when the
 * panel is both undefined and selected. The error text comes from UndefinedErrorMessage, and
 * ReferenceToOriginalData keeps the NetworkReportingAccountPanel this entry stands for.
 */
using System;
using System.ComponentModel;
using System.Net.Sockets;

namespace RallaVel
{
    class NetworkPanelReportingPanelVM : IDataErrorInfo, INotifyPropertyChanged
    {
        //
        // Events
        //
        public event PropertyChangedEventHandler PropertyChanged;

        public string PanelName
        {
            get
            {
                return _panelName;
            }

            set
            {
                _panelName = value;
                NotifyPropertyChanged("PanelName");
            }
        }
        private string _panelName;

        public int PanelID { set; get; }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                NotifyPropertyChanged("IsSelected");
                // PanelName is raised too so that bindings query the indexer for PanelName again.
                // That makes the undefined-panel error appear or clear as selection toggles.
                NotifyPropertyChanged("PanelName");
            }
        }

        private bool _isSelected;

        /// <summary>
        /// Setting this raises no notification, so a new value shows in the PanelName error only
        /// after PanelName or IsSelected is next set.
        /// </summary>
        public bool IsUndefined { get; set; }

        public NetworkReportingAccountPanel ReferenceToOriginalData { get; set; }

        public string Error
        {
            // Null means there is no object-level error; validation is done per property through
            // the indexer.
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                string error = null;

                if (
                    (columnName == "PanelName") &&
                    (IsUndefined) &&
                    (IsSelected))
                {
                    error = UndefinedErrorMessage;
                }

                return error;
            }
        }

        public string UndefinedErrorMessage { get; set; }
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
