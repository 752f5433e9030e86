/*
 * Declares the handler signature pairing a sender object with TimelineItemMovedEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineItemMovedEventHandler(object sender, TimelineItemMovedEventArgs e);
}
