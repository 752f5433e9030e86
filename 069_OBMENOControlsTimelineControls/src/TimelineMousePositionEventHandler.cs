/*
 * Declares the handler signature pairing a sender object with TimelineMousePositionEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineMousePositionEventHandler(object sender, TimelineMousePositionEventArgs e);
}
