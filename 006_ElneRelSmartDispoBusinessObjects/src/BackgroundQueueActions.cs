/*
 * Background queue action codes; the single member qaGeocode is 1, so 0 is unnamed.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
    public enum BackgroundQueueActions
    {
        qaGeocode = 1,
    }
}
