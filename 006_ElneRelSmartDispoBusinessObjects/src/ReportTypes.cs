/*
 * Report kind: None (0, the default), Damage (1) or Maintenance (2).
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
    public enum ReportTypes
    {
        None = 0,
        Damage = 1,
        Maintenance = 2,
    }
}
