/*
 * Declares the handler signature pairing a sender object with TimelineCreateItemEventArgs.
 */
using System.Windows;

namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineCreateItemEventHandler(object sender, TimelineCreateItemEventArgs e);
}
