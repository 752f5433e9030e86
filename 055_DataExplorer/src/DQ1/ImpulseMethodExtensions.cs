/*
 * Turns an ImpulseMethod value into display text by finding the enum field with the value's name
 * and returning its Description attribute text, or the plain name when none is set.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using DataExplorer.DAL;

namespace DQ1
{
    internal static class ImpulseMethodExtensions
    {
        internal static String GetDescription(this ImpulseMethod method)
        {
            var field = typeof(ImpulseMethod).GetField(method.ToString());
            var attribute = (DescriptionAttribute)field.GetCustomAttributes(typeof(DescriptionAttribute), true).Cast<DescriptionAttribute>().FirstOrDefault();
            return attribute == null ? method.ToString() : attribute.Description;
        }
    }
}
