/*
 * Holds one maintenance schedule entry for binding: an id, a message, alert and maintenance times
 * and dates kept as plain strings, a status and an active flag. Each property setter compares the
 * new value with its field, stores it only when different, and then raises PropertyChanged with
 * the property's name, so listeners hear only real changes. No value is parsed or checked here, so
 * times and dates stay opaque text.
 */
using System;
using System.ComponentModel;

namespace Melrilix.Pfx.NGDeploy.Client.Enitities
{
    /// <summary>
    /// Marking the class Serializable lets the runtime formatters copy every private field below,
    /// so renaming or retyping a field changes the stored shape.
    /// </summary>
    [Serializable]
    public class ScheduleMaintenanceInfo : INotifyPropertyChanged
    {
        private int _maintenanceId;
        private string _notificationMessage;
        /// <summary>
        /// Time and date fields are compared as strings, so going from "9:00" to "09:00" counts as
        /// a change and raises the event.
        /// </summary>
        private string _alertBeginTime;
        private string _maintenanceBeginTime;
        private string _maintenanceEndTime;
        private string _maintenanceAlertDate;
        private string _maintenanceBeginDate;
        /// <summary>
        /// Enum members take values in declared order: Scheduled 0, Unscheduled 1, InProgress 2,
        /// Completed 3. Reordering them changes any stored or compared numbers.
        /// </summary>
        private MaintenanceScheduleStatus _maintenanceStatus;
        /// <summary>
        /// Starts false, so a new entry is inactive until a caller sets it.
        /// </summary>
        private bool _isActive;

        /// <summary>
        /// MaintenanceId
        /// </summary>
        public int MaintenanceId
        {
            get => _maintenanceId;
            set
            {
                // A new instance holds 0 here, so setting 0 again raises nothing because the
                // values match.
                if (_maintenanceId != value)
                {
                    // The field is written before the event is raised, so handlers that read
                    // MaintenanceId back already see the new value.
                    _maintenanceId = value;
                    this.OnPropertyChanged(nameof(this.MaintenanceId));
                }
            }
        }

        /// <summary>
        /// Maintenance message
        /// </summary>
        public string NotificationMessage
        {
            get => _notificationMessage;
            set
            {
                // String inequality here is ordinal and handles null: going from null to an empty
                // string is a change, while reassigning equal text is ignored.
                if (_notificationMessage != value)
                {
                    _notificationMessage = value;
                    this.OnPropertyChanged(nameof(this.NotificationMessage));
                }
            }
        }

        /// <summary>
        /// AlertBeginTime
        /// </summary>
        public string AlertBeginTime
        {
            get => _alertBeginTime;
            set
            {
                if (_alertBeginTime != value)
                {
                    _alertBeginTime = value;
                    this.OnPropertyChanged(nameof(this.AlertBeginTime));
                }
            }
        }

        /// <summary>
        /// MaintenanceBeginTime
        /// </summary>
        public string MaintenanceBeginTime
        {
            get => _maintenanceBeginTime;
            set
            {
                if (_maintenanceBeginTime != value)
                {
                    _maintenanceBeginTime = value;
                    this.OnPropertyChanged(nameof(this.MaintenanceBeginTime));
                }
            }
        }

        /// <summary>
        /// MaintenanceEndTime
        /// </summary>
        public string MaintenanceEndTime
        {
            get => _maintenanceEndTime;
            set
            {
                if (_maintenanceEndTime != value)
                {
                    _maintenanceEndTime = value;
                    this.OnPropertyChanged(nameof(this.MaintenanceEndTime));
                }
            }
        }

        /// <summary>
        /// MaintenanceAlertDate
        /// </summary>
        public string MaintenanceAlertDate
        {
            get => _maintenanceAlertDate;
            set
            {
                if (_maintenanceAlertDate != value)
                {
                    _maintenanceAlertDate = value;
                    this.OnPropertyChanged(nameof(this.MaintenanceAlertDate));
                }
            }
        }

        /// <summary>
        /// MaintenanceBeginDate
        /// </summary>
        public string MaintenanceBeginDate
        {
            get => _maintenanceBeginDate;
            set
            {
                if (_maintenanceBeginDate != value)
                {
                    _maintenanceBeginDate = value;
                    this.OnPropertyChanged(nameof(this.MaintenanceBeginDate));
                }
            }
        }

        /// <summary>
        /// MaintenanceStatus
        /// </summary>
        public MaintenanceScheduleStatus MaintenanceStatus
        {
            get => _maintenanceStatus;
            set
            {
                // A fresh entry already reports Scheduled, the zero value, so assigning Scheduled
                // first raises no event.
                if (_maintenanceStatus != value)
                {
                    _maintenanceStatus = value;
                    this.OnPropertyChanged(nameof(this.MaintenanceStatus));
                }
            }
        }

        /// <summary>
        /// IsActive
        /// </summary>
        public bool IsActive
        {
            get => _isActive;
            set
            {
                // Raises only on a real flip, so setting true twice raises once.
                if (_isActive != value)
                {
                    _isActive = value;
                    this.OnPropertyChanged(nameof(this.IsActive));
                }
            }
        }

        /// <summary>
        /// PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// OnPropertyChanged
        /// </summary>
        /// <param name="propertyName">propertyName</param>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and the call does nothing, so setters can run
            // before any binding attaches.
            if (this.PropertyChanged != null)
            {
                // The sender is this instance and the argument carries only the property name,
                // which the setters supply through nameof so a rename keeps them matched.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// MaintenanceScheduleStatus Enum
        /// </summary>
        public enum MaintenanceScheduleStatus
        {
            /// <summary>
            /// Scheduled 
            /// </summary>
            Scheduled,

            /// <summary>
            /// UnScheduled 
            /// </summary>
            Unscheduled,

            /// <summary>
            /// InProgress 
            /// </summary>
            InProgress,

            /// <summary>
            /// Completed 
            /// </summary>
            Completed
        }
    }
}
