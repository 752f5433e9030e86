/*
 * Declares the callback signature that receives the filter collection being refreshed.
 */
namespace OBMENO.Controls.TimelineControls
{
    delegate void FilterCollectionRefreshHandler<T>(FilterCollection<T> sender);

}
