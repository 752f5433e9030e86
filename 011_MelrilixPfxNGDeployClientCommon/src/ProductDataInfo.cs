using System;
using System.Collections.Generic;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// Product information class
    /// </summary>
    [Serializable]
    public class ProductDataInfo
    {
        /// <summary>
        /// Gets or sets the Product token.
        /// </summary>
        /// <value>The Product token.</value>
        public string ProductToken { get; set; }

        /// <summary>
        /// Gets or sets the Product code.
        /// </summary>
        /// <value>The Product code.</value>
        public string ProductCode { get; set; }

        /// <summary>
        /// Gets or sets the Product name.
        /// </summary>
        /// <value>The Product name.</value>
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Product is installed
        /// </summary>
        /// <value><c>true</c> if installed; otherwise, <c>false</c>.</value>
        public bool IsInstalled { get; set; }

        /// <summary>
        /// Gets or sets the status of the Product
        /// </summary>
        /// <value>The status.</value>
        public string Status { get; set; }

        /// <summary>
        /// The remaining properties have no doc comments; XmlSerializer or BinaryFormatter stores
        /// them as plain values.
        /// </summary>
        public string ProductTitle { get; set; }

        public string InstallLocation { get; set; }

        public string Tier { get; set; }

        public bool UnInstallRequired { get; set; }

        public bool InstallRequired { get; set; }

        public bool RepairRequired { get; set; }
    }

    /// <summary>
    /// Wraps the list so it serializes with a single root element.
    /// </summary>
    [Serializable]
    public class ProductDataList
    {
        public List<ProductDataInfo> ProductDataInfoList { get; set; }
    }
}
