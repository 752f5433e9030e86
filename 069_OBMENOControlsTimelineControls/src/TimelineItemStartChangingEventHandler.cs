/*
 * Declares the handler signature pairing a sender object with TimelineItemStartChangingEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineItemStartChangingEventHandler(object sender, TimelineItemStartChangingEventArgs e);
}
