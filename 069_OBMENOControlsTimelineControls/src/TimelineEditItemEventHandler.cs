/*
 * Declares the handler signature pairing a sender object with TimelineEditItemEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineEditItemEventHandler(object sender, TimelineEditItemEventArgs e);
}
