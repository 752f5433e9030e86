/*
 * Declares the handler signature pairing a sender object with TimelineDeleteItemsEventArgs.
 */
namespace OBMENO.Controls.TimelineControls
{
    public delegate void TimelineDeleteItemsEventHandler(object sender, TimelineDeleteItemsEventArgs e);
}
