/*
 * A bindable row for one client panel, carrying its name, ID, selection state and an error message
 * for undefined panels. Changes to name and selection raise PropertyChanged. Validation goes
 * through IDataErrorInfo, so a bound PanelName column shows the error only while the panel is both
 * undefined and selected.
 */
using System.ComponentModel;

namespace RallaVel
{
    internal class ReportingPanelVM : IDataErrorInfo, INotifyPropertyChanged
    {
        private string _panelName;
        private bool _isSelected;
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
        public int PanelID { get; set; }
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
                // Selecting or deselecting a panel changes whether PanelName has an error. Raising
                // PanelName here makes bindings ask for its validation again.
                NotifyPropertyChanged("PanelName");
            }
        }
        /// <summary>
        /// PanelID, IsUndefined and UndefinedErrorMessage raise no change notification, so they
        /// should be set before the row is bound.
        /// </summary>
        public bool IsUndefined { get; set; }

        public string Error
        {
            get
            {
                // There is no object-level error; errors come only through the indexer.
                return null;
            }
        }

        public string this[string columnName]
        {
            get
            {
                string result = null;
                // Every other column, and any defined or unselected panel, returns null, meaning
                // valid.
                if (columnName == nameof(PanelName) && IsUndefined && IsSelected)
                {
                    result = UndefinedErrorMessage;
                }
                return result;
            }
        }
        public string UndefinedErrorMessage { get; set; }

        private void NotifyPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
    }
}
