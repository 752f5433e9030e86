/*
 * Declares the handler signature pairing a sender object with TimelineItemEndChangingEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineItemEndChangingEventHandler(object sender, TimelineItemEndChangingEventArgs e);
}
