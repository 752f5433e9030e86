/*
 * Calculation method codes 0 to 3; cmWorkingHours is 0 and so the default.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
    public enum CalculationMethods
    {
        cmWorkingHours = 0,
        cmOperatingHours = 1,
        cmActivityHours = 2,
        cmDailyRate = 3,
    }
}
