using GeoJSON.Net;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;

using Newtonsoft.Json.Linq;
using PELLERIX.Maps.Dialogs;

using System.Linq;
using System.Windows;

using WelnoTor;
using PELLERIX.Common;

namespace PELLERIX.Maps.GeoObjects
{
    /// <summary>
    /// Used to identify legs of a <c>LineObject</c> and to store additional information - like total distance 
    /// </summary>
    public class LineLeg : PropertyNotifyBase
    {
        private double _start;

        /// <summary>
        /// The start of the leg in meters from start of whole line
        /// </summary>
        public double StartDistance
        {
            get { return _start; }
            set {
                // Start is clamped into 0..TargetDistance; since TargetDistance may still be 0 on
                // a default leg, setting start first yields 0.
                if (value < 0.0)
                    _start = 0.0;
                else if (value > _target)
                    _start = _target;
                else
                    _start = value;
                OnPropertyChanged("StartDistance");
            }
        }

        private double _target;

        /// <summary>
        /// The end of the leg in meters from start of whole line
        /// </summary>
        public double TargetDistance
        {
            get { return _target; }
            set {
                // Target is clamped into StartDistance..MaxDistance, so setting it above
                // MaxDistance stores MaxDistance.
                if (value < _start)
                    _target = _start;
                else if (value > _max)
                    _target = _max;
                else
                    _target = value;
                OnPropertyChanged("TargetDistance");
            }
        }

        private string _name;

        /// <summary>
        /// Name of leg
        /// </summary>
        public string Name
        {
            get { return _name; }
            set {
                // Null is stored as an empty string, so Name is never null after being set.
                if (value == null)
                    _name = "";
                else
                   _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Construct default leg
        /// </summary>
        public LineLeg():base()
        {
            _name = "";
        }

        /// <summary>
        /// Construct leg with start and target distance and name
        /// </summary>
        /// <param name="start"></param>
        /// <param name="target"></param>
        /// <param name="name"></param>
        public LineLeg(double start, double target, string name)
        {
            // Fields are set directly, skipping the clamping; MaxDistance defaults to the target,
            // so e.g. (100, 500, "A") gives max 500.
            _start = start;
            _target = target;
            _max = _target;
            Name = name;
        }

        private double _max;

        /// <summary>
        /// The total distance from start to end of line
        /// </summary>
        public double MaxDistance
        {
            get { return _max; }
            // Values of 0 or less are ignored, but the target and start are still pulled back
            // within the current maximum and the change is still announced.
            set { if (value > 0.0)
                _max = value;
                if (_start > _max)
                    StartDistance = _max;
                if (_target > _max)
                    TargetDistance = _max;
                if (_start > _target)
                    StartDistance = _target;

                OnPropertyChanged("MaxDistance");
            }
        }

        
    }
}
