namespace Melrilix.Pfx.OfficeAddin.Types
{
    using System;

    /// <summary>
    /// This class is used on each RibbonType field to allow the ribbon name to be stored in one central location
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class RibbonNameAttribute : Attribute
    {
        /// <summary>
        /// Holds the ribbon ID string for one RibbonType field; one attribute per field keeps each
        /// name in a single place.
        /// </summary>
        public string Name { get; set; }
    }
}
