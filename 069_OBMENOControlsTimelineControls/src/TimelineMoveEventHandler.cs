/*
 * Declares the handler signature pairing a sender object with TimelineMoveEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineMoveEventHandler(object sender, TimelineMoveEventArgs e);
}
