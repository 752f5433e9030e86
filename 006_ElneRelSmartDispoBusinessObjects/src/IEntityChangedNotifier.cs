/*
 * Handle from a change registration; Unregister ends it, InCacheUpdate reports its cache-update
 * state.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
    public interface IEntityChangedNotifier
    {
        void Unregister();
        bool InCacheUpdate { get; }
    }
}
