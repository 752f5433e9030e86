/*
 * Declares the handler signature pairing a sender object with TimelineItemEndChangedEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineItemEndChangedEventHandler(object sender, TimelineItemEndChangedEventArgs e);
}
