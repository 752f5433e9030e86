using System;
using System.Linq;
using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls.MultiSelection
{
    /// <summary>
    /// Lookup Control Type
    /// </summary>
    public enum LookupControlType
    {
        /// <summary>
        /// None
        /// </summary>
        None,
        /// <summary>
        /// Client
        /// </summary>
        Client,
        /// <summary>
        /// Staff
        /// </summary>
        Staff,
        /// <summary>
        /// BusinessCode
        /// </summary>
        BusinessCode
    }
}
