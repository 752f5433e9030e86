using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Melrilix.Pfx.OfficeAddin.Types;

namespace Melrilix.Pfx.OfficeAddin
{
    /// <summary>
    /// Provides a base class for current office ribbon implementation.
    /// </summary>
    /// <remarks>
    /// Derived classes must implement "GetRibbons()" and "AddinGuid".
    /// </remarks>
    [ComVisible(true)]
    public abstract class PfxOfficeRibbon
    {
        /// <summary>
        /// Gets the ribbons.
        /// </summary>
        /// <returns></returns>
        protected internal abstract IEnumerable<RibbonDetail> GetRibbons();

        /// <summary>
        /// Gets the addin GUID.
        /// </summary>
        /// <value>The addin GUID.</value>
        protected internal abstract string AddinGuid { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is suite authentication required.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is suite authentication required; otherwise, <c>false</c>.
        /// </value>
        protected internal virtual bool IsSuiteAuthenticationRequired
        {
            // Defaults to requiring suite sign-in; derived ribbons override it to skip
            // authentication.
            get { return true; }
        }

        /// <summary>
        /// Has the Addin license to product.
        /// </summary>
        /// <returns>Addin license to product</returns>
        protected internal virtual bool HasUserLicenseToProduct()
        {
            // With the base defaults the license check passes while IsUserLicenseResolved reports
            // false.
            return true;
        }

        /// <summary>
        /// To check whether the user license resolved or not
        /// </summary>
        protected internal virtual bool IsUserLicenseResolved
        {
            get { return false; }
        }

        /// <summary>
        /// On Load Image event
        /// </summary>
        /// <param name="image_id">Id for image to load</param>
        /// <returns>Image if found or null if not found.</returns>
        public virtual Bitmap OnRibbonLoadImage(string image_id)
        {
            // Null means no image for this id; derived ribbons override it to supply bitmaps.
            return null;
        }

        /// <summary>
        /// On Ribbon loaded
        /// </summary>
        /// <param name="ribbonUi">Ribbon UI</param>
        public virtual void OnRibbonLoaded(IRibbonUI ribbonUi)
        {
            
        }
    }
}
