/*
 * Two-value enum passed to the backup and alter checks of IOPUpdateService to choose between IU
 * and Product.
 */
namespace Infrastructure.Interfaces
{
    public enum DBProductType
    {
        IU,

        Product,
    }
}
