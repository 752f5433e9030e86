/*
 * Turns an ImpulseMethod value into display text from the Description attribute on its enum field,
 * and uses the value's name when the field has no description.
 */
namespace DataExplorer.DAL
{
    using System.Linq;

    internal static class ImpulseMethodExtensions
    {
        internal static string GetDescription(this ImpulseMethod imeasurementMeth)
        {
            var methodName = typeof(ImpulseMethod)
                .GetField(imeasurementMeth.ToString())
                .GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true)
                .Cast<System.ComponentModel.DescriptionAttribute>()
                .FirstOrDefault();
            return methodName != null ? methodName.Description : imeasurementMeth.ToString();
        }
    }
}
