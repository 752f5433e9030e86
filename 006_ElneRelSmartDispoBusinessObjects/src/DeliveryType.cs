/*
 * Delivery direction: dtDelivery (0, the default) or dtPicking (1).
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
    public enum DeliveryType
    {
        dtDelivery = 0,
        dtPicking = 1,
    }
}
