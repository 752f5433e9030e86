/*
 * Declares the handler signature pairing a sender object with TimelineItemStartChangedEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineItemStartChangedEventHandler(object sender, TimelineItemStartChangedEventArgs e);
}
