/*
 * Holds one office's entry in an update-monitor view: its name, its identifier, its maintenance
 * status and whether it is the central office. Every setter compares the new value with its field
 * and raises PropertyChanged by property name only when the value changes, so re-assigning equal
 * values causes no refresh.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.ComponentModel;

namespace Melrilix.Pfx.NGDeploy.Client.Enitities
{
    public class UpdateMonitorInfo : INotifyPropertyChanged
    {
        private string _officeName;
        /// <summary>
        /// The status uses the shared MaintenanceStatusEnum and starts at the enum's default zero
        /// value until it is assigned.
        /// </summary>
        private MaintenanceStatusEnum _officeStatus;
        /// <summary>
        /// Starts as Guid.Empty until set, and Guid inequality compares the full value rather than
        /// the reference.
        /// </summary>
        private Guid _officeGuid;
        private bool _isCentralOffice;

        /// <summary>
        /// Gets or sets OfficeName property.
        /// </summary>
        public string OfficeName
        {
            get { return _officeName; }
            set
            {
                if (_officeName != value)
                {
                    _officeName = value;
                    this.OnPropertyChanged("OfficeName");
                }
            }
        }

        /// <summary>
        /// Gets or sets OfficeGuid property.
        /// </summary>
        public Guid OfficeGuid
        {
            get { return _officeGuid; }
            set
            {
                if (_officeGuid != value)
                {
                    _officeGuid = value;
                    this.OnPropertyChanged("OfficeGuid");
                }
            }
        }

        /// <summary>
        /// Gets or sets OfficeStatus property.
        /// </summary>
        public MaintenanceStatusEnum OfficeStatus
        {
            get { return _officeStatus; }
            set
            {
                if (_officeStatus != value)
                {
                    _officeStatus = value;
                    this.OnPropertyChanged("OfficeStatus");
                }
            }
        }

        /// <summary>
        /// Marks whether this office is the central one; it starts false and raises IsCentralOffice
        /// only when flipped.
        /// </summary>
        public bool IsCentralOffice
        {
            get { return _isCentralOffice; }
            set
            {
                if (_isCentralOffice != value)
                {
                    _isCentralOffice = value;
                    this.OnPropertyChanged("IsCentralOffice");
                }
            }
        }


        /// <summary>
        /// Raise an event if business action is completed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// OnPropertyChanged
        /// </summary>
        /// <param name="propertyName">propertyName</param>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised, so setters can run
            // before any view binds.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
