/*
 * Two permission module levels; Basic is first, so it is the enum's default zero value.
 */
namespace Melrilix.ProSystemFx.Security
{
    public enum PermissionModuleVersion
    {
        Basic,
        Advanced
    }
}
