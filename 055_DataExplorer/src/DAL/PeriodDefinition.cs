/*
 * Describes one daily period: which Period it is, whether it is enabled, its start offset, its end
 * and a penalty, and raises change notifications that PeriodSettings listens to. For XML the start
 * is written as FromTicks. To and ErrorMessage are left out of XML and can be set only from inside
 * the assembly, as PeriodSettings does when it recomputes ends and validates starts. Equality and
 * cloning cover Period, Enabled, From and Penalty only.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace DataExplorer.DAL
{
    public class PeriodDefinition : ObservableModel, IDexErrorInfo
    {
        private Period _period;
        private bool _enabled;
        private TimeSpan _from;
        private TimeSpan _to;
        private double _penalty;
        private string _errorMessage;

        /// <summary>
        /// Parameterless constructor that XmlSerializer requires to rebuild instances.
        /// </summary>
        public PeriodDefinition() { }

        public Period Period
        {
            get { return _period; }
            // Raises no notification, unlike the other settable properties.
            set { _period = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                OnPropertyChanged("Enabled");
            }
        }

        [XmlIgnore]
        public TimeSpan From
        {
            get { return _from; }
            set
            {
                _from = value;
                OnPropertyChanged("From");
            }
        }

        /// <summary>
        /// Serialized form of From. Setting it writes the field directly and raises no From
        /// notification.
        /// </summary>
        public long FromTicks
        {
            get { return _from.Ticks; }
            set { _from = new TimeSpan(value); }
        }

        [XmlIgnore]
        public TimeSpan To
        {
            get { return _to; }
            internal set
            {
                _to = value;
                OnPropertyChanged("To");
            }
        }

        public double Penalty
        {
            get { return _penalty; }
            set
            {
                _penalty = value;
                OnPropertyChanged("Penalty");
            }
        }

        public bool HasError
        {
            get { return _errorMessage != null; }
        }

        [XmlIgnore]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            // Notifies only on a real change, and notifies HasError too because HasError is
            // derived from this value.
            internal set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    OnPropertyChanged("HasError");
                }
            }
        }

        public PeriodDefinition(Period period, bool enabled, TimeSpan from, double penalty)
        {
            this.Period = period;
            Enabled = enabled;
            From = from;
            Penalty = penalty;
        }

        /// <summary>
        /// Compares only the four values that Clone copies; To and ErrorMessage are not part of
        /// equality.
        /// </summary>
        public bool Equals(PeriodDefinition periodDefinition)
        {
            if (periodDefinition == null) return false;

            if (Period != periodDefinition.Period) return false;
            if (Enabled != periodDefinition.Enabled) return false;
            if (From != periodDefinition.From) return false;
            if (Penalty != periodDefinition.Penalty) return false;

            return true;
        }

        /// <summary>
        /// The copy starts with a default To and no error message, since the constructor sets only
        /// the four compared values.
        /// </summary>
        public PeriodDefinition Clone()
        {
            return new PeriodDefinition(Period, Enabled, From, Penalty);
        }
    }
}
