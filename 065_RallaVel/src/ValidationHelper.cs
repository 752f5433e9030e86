/*
 * Collects validation messages by calling the IDataErrorInfo indexer with each public property
 * name. Messages are returned in the order reflection gives the properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Fenrevel.DacrReportTool;

namespace RallaVel
{
    class ValidationHelper
    {
        public static IEnumerable<string> GetValidationErrors(IDataErrorInfo validatable)
        {
            List<string> errors = new List<string>();

            foreach (PropertyInfo propertyInfo in validatable.GetType().GetProperties())
            {
                string error = validatable[propertyInfo.Name];

                // Only null is skipped, so an empty string counts as an error.
                if (error != null)
                {
                    errors.Add(error);
                }
            }

            return errors;
        }
    }
}
