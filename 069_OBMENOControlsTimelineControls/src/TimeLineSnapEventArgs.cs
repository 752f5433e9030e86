/*
 * Routed event data holding one DateTime. The constructor sets it, and unlike the other timeline
 * event arguments, any handler can still overwrite it through the public setter.
 */
using System;
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
    public class TimeLineSnapEventArgs : RoutedEventArgs
    {
        private DateTime _DateTime;

        public DateTime DateTime
        {
            get { return _DateTime; }
            set { _DateTime = value; }
        }

        public TimeLineSnapEventArgs(DateTime dateTime, RoutedEvent routedEvent ) : base(routedEvent)
        {
            _DateTime = dateTime;
        }
    }
}
