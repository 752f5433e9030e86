using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace MELRILIX.Pfx.TPI.SDK.Security
{
    /// <summary>
    /// Enum that defines if this is a Saas Platform.
    /// Saas (0)
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.melrilix.com/pfx.net/psi/")]
    [Guid("05B9B17F-41F6-4a5f-B8FC-7503AAFD2E68")]
    [ComVisibleAttribute(true)]
    public enum PfxPlatformID
    {
        /// <summary>
        /// SaaS
        /// </summary>
        SaaS = 0
    }
}
