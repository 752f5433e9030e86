/*
 * Names five REST service backends, one member per map service provider.
 */
namespace PELLERIX.Maps
{
    public enum RestServiceBackend
    {
        rsbBing,
        rsbMapQuest,
        rsbGeofabrik,
        rsbAzure,
        rsbGoogle
    }
}
