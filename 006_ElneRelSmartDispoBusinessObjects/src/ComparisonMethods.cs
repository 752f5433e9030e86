/*
 * Two comparison directions: cmGreater (0, the default) and cmLess (1).
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
    public enum ComparisonMethods
    {
        cmGreater = 0,
        cmLess = 1,
    }
}
