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

        #region Ribbon callbacks

        // The callbacks that the ribbon markup names. The core ribbon forwards each one to the module whose AddinGuid
        // is the control's tag; a module overrides those its markup uses. The defaults leave Office's own values.

        public virtual string GetContent(IRibbonControl control) { return null; }
        public virtual string GetDescription(IRibbonControl control) { return null; }
        public virtual bool GetEnabled(IRibbonControl control) { return true; }
        public virtual Bitmap GetImage(IRibbonControl control) { return null; }
        public virtual string GetImageMso(IRibbonControl control) { return null; }
        public virtual int GetItemCount(IRibbonControl control) { return 0; }
        public virtual int GetItemHeight(IRibbonControl control) { return 0; }
        public virtual string GetItemID(IRibbonControl control, int index) { return null; }
        public virtual Bitmap GetItemImage(IRibbonControl control, int index) { return null; }
        public virtual string GetItemLabel(IRibbonControl control, int index) { return null; }
        public virtual string GetItemScreenTip(IRibbonControl control, int index) { return null; }
        public virtual string GetItemSuperTip(IRibbonControl control, int index) { return null; }
        public virtual int GetItemWidth(IRibbonControl control) { return 0; }
        public virtual string GetKeytip(IRibbonControl control) { return null; }
        public virtual string GetLabel(IRibbonControl control) { return null; }
        public virtual bool GetPressed(IRibbonControl control) { return false; }
        public virtual string GetScreentip(IRibbonControl control) { return null; }
        public virtual int GetSelectedItemID(IRibbonControl control) { return 0; }
        public virtual int GetSelectedItemIndex(IRibbonControl control) { return 0; }
        public virtual bool GetShowImage(IRibbonControl control) { return true; }
        public virtual bool GetShowLabel(IRibbonControl control) { return true; }
        public virtual RibbonControlSize GetSize(IRibbonControl control) { return RibbonControlSize.RibbonControlSizeRegular; }
        public virtual string GetSupertip(IRibbonControl control) { return null; }
        public virtual string GetText(IRibbonControl control) { return null; }
        public virtual string GetTitle(IRibbonControl control) { return null; }
        public virtual bool GetVisible(IRibbonControl control) { return true; }
        public virtual void OnAction(IRibbonControl control) { }
        public virtual void OnActionRepurposed(IRibbonControl control, ref bool cancelDefault) { }
        public virtual void OnActionWithPressedState(IRibbonControl control, bool pressed) { }
        public virtual void OnActionWithPressedStateRepurposed(IRibbonControl control, bool pressed, ref bool cancelDefault) { }
        public virtual void OnActionWithSelection(IRibbonControl control, string selectedId, int selectedIndex) { }
        public virtual void OnChange(IRibbonControl control, string text) { }

        #endregion
    }
}
