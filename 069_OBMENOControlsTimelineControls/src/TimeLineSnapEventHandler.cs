/*
 * Declares the handler signature pairing a sender object with TimeLineSnapEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimeLineSnapEventHandler(object sender, TimeLineSnapEventArgs e);
}
