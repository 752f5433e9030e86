/*
 * Holds one computed rating entry: a name, a start moment, a duration, an Audit period, three
 * numeric values, a result and a list of MarkersFeatureCalculation items. Each setter stores its
 * value and raises a change notification with its own name. Nothing is derived between properties,
 * so Result is whatever the creator supplies or later assigns.
 */
using System;
using System.Collections.Generic;

namespace DataExplorer.DAL
{
    public class RatingResult : ObservableModel
    {
        private string _name;
        public string Name
        {
            get { return this._name; }
            set
            {
                _name = value;
                this.OnPropertyChanged("Name");
            }
        }

        private DateTime _fromDateTime;
        public DateTime FromDateTime
        {
            get { return this._fromDateTime; }
            set
            {
                _fromDateTime = value;
                this.OnPropertyChanged("FromDateTime");
            }
        }
        private TimeSpan _duration;
        public TimeSpan Duration
        {
            get { return this._duration; }
            set
            {
                _duration = value;
                this.OnPropertyChanged("Duration");
            }
        }
        private Audit _period;
        public Audit Period
        {
            get { return this._period; }
            set
            {
                _period = value;
                this.OnPropertyChanged("Period");
            }
        }
        /// <summary>
        /// Value, Penalty, ImpulsePenalty and Result are independent fields; changing one never
        /// updates another.
        /// </summary>
        private double _value;
        public double Value
        {
            get { return this._value; }
            set
            {
                _value = value;
                this.OnPropertyChanged("Value");
            }
        }
        private double _penalty;
        public double Penalty
        {
            get { return this._penalty; }
            set
            {
                _penalty = value;
                this.OnPropertyChanged("Penalty");
            }
        }
        private double _impulsePenalty;
        public double ImpulsePenalty
        {
            get { return this._impulsePenalty; }
            set
            {
                _impulsePenalty = value;
                this.OnPropertyChanged("ImpulsePenalty");
            }
        }
        private double _result;
        public double Result
        {
            get { return this._result; }
            set
            {
                _result = value;
                this.OnPropertyChanged("Result");
            }
        }
        /// <summary>
        /// The list is held by reference, so adding or removing items changes the contents without
        /// a notification. A notification fires only when the list itself is replaced.
        /// </summary>
        private List<MarkersFeatureCalculation> _markersFeatureList;
        public List<MarkersFeatureCalculation> MarkersFeatureList
        {
            get { return this._markersFeatureList; }
            set
            {
                _markersFeatureList = value;
                this.OnPropertyChanged("MarkersFeatureList");
            }
        }
        /// <summary>
        /// The constructor fills the backing fields directly, so building an instance raises no
        /// notifications. The argument named Audit is stored as Period.
        /// </summary>
        public RatingResult(string name, DateTime fromDateTime, TimeSpan duration, Audit Audit, double value, double penalty, double impulsePenalty, double result, List<MarkersFeatureCalculation> markersFeatureList)
        {
            this._name = name;
            this._fromDateTime = fromDateTime;
            this._duration = duration;
            this._period = Audit;
            this._value = value;
            this._penalty = penalty;
            this._impulsePenalty = impulsePenalty;
            this._result = result;
            this._markersFeatureList = markersFeatureList;
        }
    }
}
