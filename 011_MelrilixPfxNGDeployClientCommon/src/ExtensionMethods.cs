using System;
using System.Windows.Controls;
using System.Reflection;
using System.ComponentModel;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Get the description to an enum value.
        /// </summary>
        /// <param name="currentEnum"></param>
        /// <returns></returns>
        public static string GetDescription(this Enum currentEnum)
        {
            string controllerValue = string.Empty; 
            // Reads the DescriptionAttribute from the enum field whose name matches the value. A
            // value with no named field, such as an undefined number or a combination of flags,
            // gives a null field, which is treated as having no description.
            FieldInfo field = currentEnum.GetType().GetField(currentEnum.ToString());
            DescriptionAttribute da = field == null ? null : (DescriptionAttribute)
                Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)); // Return the description

            // Without a description, the member name itself is returned.
            if (da != null)
            {
                // Get the description value
                controllerValue = da.Description;
            }
            else
            {
                // No description available return the value
                controllerValue = currentEnum.ToString();
            }

            return controllerValue;
        }
    }
}
