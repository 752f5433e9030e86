/*
 * Declares the handler signature pairing a sender object with TimelineCopyEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineCopyEventHandler(object sender, TimelineCopyEventArgs e);
}
