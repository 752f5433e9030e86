/*
 * Holds one marked stretch between a start and an end value, together with a kind and a marker
 * brush. Every change is reported twice: first a PropertyChanged notification for the changed
 * property, then a RangeChanging event for the range as a whole.
 */
using System.Windows.Media;
using PELLERIX.Common;

namespace PELLERIX.Maps.GeoObjects
{
    public class LineRange : PropertyNotifyBase
    {
        /// <summary>
        /// Start and End begin at -1 until a value is assigned.
        /// </summary>
        private int _start = -1;
        private int _end = -1;
        /// <summary>
        /// Meant to hold one of the RangeType values; the default 0 matches none of them.
        /// </summary>
        private int _type;
        private Brush _markerColor;

        /// <summary>
        /// Values of Type: tunnels (bridged in the height profile), climbs and sprints.
        /// </summary>
        public static class RangeType
        {
            public const int TUNNEL = 1;
            public const int MOUNTAIN = 2;
            public const int SPRINT = 3;
        }

        public LineRange() { }
        /// <summary>
        /// Assigning through the properties raises the notifications, though a new object has no
        /// RangeChanging handlers yet.
        /// </summary>
        public LineRange(int start, int end, int type, Brush markerColor)
        {
            Start = start;
            End = end;
            Type = type;
            MarkerColor = markerColor;
        }

        /// <summary>
        /// The copy shares the same Brush instance as the source, since only the reference is
        /// assigned.
        /// </summary>
        public LineRange(LineRange lr)
        {
            Start = lr.Start;
            End = lr.End;
            Type = lr.Type;
            MarkerColor = lr.MarkerColor;
        }

        public int Start
        {
            get => _start;
            set
            {
                // The setter does not compare with the old value, so assigning the same number
                // still raises both notifications.
                _start = value;
                OnPropertyChanged(nameof(Start));
                EmitRangeChanging();
            }
        }

        public int End
        {
            get => _end;
            set
            {
                _end = value;
                OnPropertyChanged(nameof(End));
                EmitRangeChanging();
            }
        }
        public int Type
        {
            get => _type;
            set
            {
                _type = value;
                OnPropertyChanged(nameof(Type));
                EmitRangeChanging();
            }
        }
        public Brush MarkerColor
        {
            get => _markerColor;
            set
            {
                _markerColor = value;
                OnPropertyChanged(nameof(MarkerColor));
                EmitRangeChanging();
            }
        }
        public event System.EventHandler RangeChanging;

        /// <summary>
        /// RangeChanging is raised with null event data, so handlers must not read its arguments.
        /// </summary>
        private void EmitRangeChanging()
        {
            if (RangeChanging != null)
            {
                RangeChanging(this, null);
            }
        }
    }
}
