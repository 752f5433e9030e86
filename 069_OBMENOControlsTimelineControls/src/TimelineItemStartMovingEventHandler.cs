/*
 * Declares the handler signature pairing a sender object with TimelineItemStartMovingEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineItemStartMovingEventHandler(object sender, TimelineItemStartMovingEventArgs e);
}
