using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.Windows;
using System.Windows.Forms;


using Melrilix.Pfx.OfficeAddin.Common;
using Melrilix.Pfx.OfficeAddin.ConfigurationHelp;
using Melrilix.Pfx.OfficeAddin.Ribbon;
using Melrilix.Pfx.OfficeAddin.Types;
using Microsoft.Office.Core;
using Melrilix.ProSystemFx.Security.Sso.Session;
using Melrilix.Document.Ui.Resources;

namespace Melrilix.Pfx.OfficeAddin
{
    /// <summary>
    /// This class is base class for implementing office core ribbon.
    /// </summary>
    /// <seealso cref="Melrilix.Pfx.OfficeAddin.PfxOfficeRibbon" />
    /// <seealso cref="Microsoft.Office.Core.IRibbonExtensibility" />
    [ComVisible(true)] 
    public abstract class CorePfxOfficeRibbon : PfxOfficeRibbon, IRibbonExtensibility
    {
        /// <summary>
        /// Holds the module ribbons in the order they were passed in. OnRibbonLoaded,
        /// GetModuleRibbons and the merger all walk this sequence, so it has to be re-enumerable
        /// and yield the same ribbons each time.
        /// </summary>
        protected IEnumerable<PfxOfficeRibbon> _addinRibbons;
        private Microsoft.Office.Core.IRibbonUI _ribbon;

        /// <summary>
        /// Every ribbon callback looks up its owning module here by control.Tag, so each control in
        /// a module's markup must carry that module's AddinGuid as its tag. A tag that is not a key
        /// throws KeyNotFoundException from the callback.
        /// </summary>
        protected Dictionary<string, PfxOfficeRibbon> _addinRibbonsDictionary;
        private IRibbonMerger _ribbonMerger;
        private IAuthenticationService _authenticationService;
        private OfficeVersion _coreRibbonVersion;

        /// <summary>
        /// Read only for controls tagged with the core GUID. Once HideCoreRibbon sets it to false,
        /// nothing shown here sets it back, so the core controls stay hidden for the life of this
        /// instance.
        /// </summary>
        private bool showRibbon = true;
        /// <summary>
        /// Tag value that marks a control as owned by the core ribbon rather than a module. The
        /// callbacks test it before the dictionary lookup because the core ribbon is never added to
        /// _addinRibbonsDictionary.
        /// </summary>
        private static string OfficeCoreRibbonGuid = "{868679AA-D164-4547-A116-46B873A8791A}";

        /// <summary>
        /// Initializes a new instance of the <see cref="CorePfxOfficeRibbon"/> class with
        /// list of the ribbons implemented by various modules.
        /// </summary>
        /// <param name="ribbonsToMerge">The list of ribbons to implement in core ribbon.</param>
        /// <exception cref="InvalidOperationException"></exception>
        public CorePfxOfficeRibbon(IEnumerable<PfxOfficeRibbon> ribbonsToMerge)
        {
            // The dictionary is built before anything else because every callback depends on it.
            // Dictionary.Add throws ArgumentException when two modules report the same AddinGuid,
            // and a null module in the list throws a NullReferenceException, so construction fails
            // instead of silently keeping one of them.
            _addinRibbonsDictionary = new Dictionary<string, PfxOfficeRibbon>();

            _addinRibbons = ribbonsToMerge;

            foreach (var ribbon in ribbonsToMerge)
            {
                _addinRibbonsDictionary.Add(ribbon.AddinGuid, ribbon);
            }

            // The service is captured once here. Later actions use this reference, while
            // EnsurePermission reads Main.AuthenticationService again for LogOff.
            _authenticationService = Main.AuthenticationService;
        }

        #region " Methods inheirted from PfxOfficeRibbon "

        /// <summary>
        /// Gets the list of the ribbons implemented by the core ribbon implementation.
        /// </summary>
        /// <returns>List of the ribbons implemented.</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        protected internal override IEnumerable<RibbonDetail> GetRibbons()
        {
            // The core ribbon has no markup of its own to list. Its XML comes from
            // GetMainRibbonXml, and the module markup is gathered through _addinRibbons, so
            // calling this always fails.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the addin GUID.
        /// </summary>
        /// <value>
        /// The addin GUID.
        /// </value>
        protected internal override string AddinGuid
        {
            get { return OfficeCoreRibbonGuid; }
        }

        /// <summary>
        /// Gets the flag inidicating if suite authentication is required for current ribbon
        /// action.
        /// </summary>
        /// <value>
        /// The is suite authentication required.
        /// </value>
        protected internal override bool IsSuiteAuthenticationRequired
        {
            // Core actions (configuration and help) run without suite sign-in. OnAction handles
            // core-tagged controls before it calls EnsureApplicationIntialized, so this value is
            // not consulted there.
            get { return false; }
        }

        #endregion


        #region " Helper methods "

        /// <summary>
        /// This function checks whether the addin's Product should be licensed.
        /// </summary>
        /// <returns> true if valis otherwise  false </returns>
        private bool EnsurePermission(PfxOfficeRibbon ribbonInstance)
        {
            // The license flag is read before HasUserLicenseToProduct is called. The error message
            // and log-off happen only when the license had not yet been resolved at that point, so
            // the user is told and logged off once rather than on every later click.
            bool logOff = ribbonInstance.IsUserLicenseResolved;

            if (!ribbonInstance.HasUserLicenseToProduct())
            {
                if (!logOff)
                {
                    Main.FrameworkUiService.DisplayErrorMessage(Branding.Common_MessageBoxTitle, Branding.Common_UserNotLicensed);
                    try
                    {
                        // A log-off failure is logged and swallowed, so the action is still
                        // refused and the ribbon is still refreshed below.
                        Main.AuthenticationService.LogOff();
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(ex);
                    }
                }

                // This refresh makes Office query GetEnabled again, which now returns false for
                // this module's controls once the license is resolved. _ribbon is null until
                // OnRibbonLoaded runs, so this line must not be reached before the ribbon has
                // loaded.
                this._ribbon.Invalidate();
                return false;
            }
            return true;
        }


        #endregion
                        
        #region " Methods inheirted from PfxOfficeRibbon "

        /// <summary>
        /// Gets the value of the 'content' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'content' attribute of the control.
        /// </returns>
        public override string GetContent(IRibbonControl control)
        {
            // The plain getters below all forward to the module that owns control.Tag. Any getter
            // without a core-GUID branch throws KeyNotFoundException if it is bound to a
            // core-tagged control in the markup.
            return this._addinRibbonsDictionary[control.Tag].GetContent(control);
        }

        /// <summary>
        /// Gets the value of the 'description' attribute on a menu group.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'description' attribute of the menu group.
        /// </returns>
        public override string GetDescription(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetDescription(control);
        }

        /// <summary>
        /// Gets the value of the 'enabled' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'enabled' attribute of the control.
        /// </returns>
        public override bool GetEnabled(IRibbonControl control)
        {
            //sometimes user license is resolved post ribbon is loaded in office
            if(this._addinRibbonsDictionary[control.Tag].IsUserLicenseResolved && 
               (!this._addinRibbonsDictionary[control.Tag].HasUserLicenseToProduct()))
                return false;
            
            return this._addinRibbonsDictionary[control.Tag].GetEnabled(control);
        }

        /// <summary>
        /// Gets the value of the 'image' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'image' attribute of the control.
        /// </returns>
        public override System.Drawing.Bitmap GetImage(IRibbonControl control)
        {
            // Core controls get images only by Id. An unlisted core Id gets null, so it shows no
            // custom image.
            if (control.Tag == OfficeCoreRibbonGuid)
            {

                if (control.Id == "mnuCorePfxSuite")
                {
                    return Melrilix.Document.Ui.Resources.OfficeAddin.Image_PfxSuite;
                }
                else if (control.Id == "mnuCoreCommonChangeCredentials" || control.Id == "btnCoreConfiguration" ||
                         control.Id == "mnuCoreConfiguration" || control.Id == "mnuContextCoreConfig")
                {
                    // Images are loaded again from the WPF pack resource on every call, with no
                    // caching. The resource assembly must be loadable by pack URI in the host
                    // process.
                    return ExtensionMethods.GetImageFromWpfResource(
                            "pack://application:,,,/MELRILIX.CommonUIFramework.Controls.Resources;component/Images/setup_or_autosetup_32.png");
                }
                else if (control.Id == "mnuCoreCommonHelp" || control.Id == "btnCoreConfigHelp" ||
                         control.Id == "mnuCoreConfigHelp" || control.Id == "mnuContextCoreConfigHelp")
                {
                    return ExtensionMethods.GetImageFromWpfResource(
                            "pack://application:,,,/MELRILIX.CommonUIFramework.Controls.Resources;component/Images/help_button_32.png");
                }

                return null;
            }

            return this._addinRibbonsDictionary[control.Tag].GetImage(control);
        }

        /// <summary>
        /// Gets the value of the 'imageMso' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'imageMso' attribute of the control.
        /// </returns>
        public override string GetImageMso(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetImageMso(control);
        }

        /// <summary>
        /// Gets the value of the 'itemCount' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'itemCount' attribute of the control.
        /// </returns>
        public override int GetItemCount(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetItemCount(control);
        }


        /// <summary>
        /// Gets the value of the 'itemHeight' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'itemHeight' attribute of the control.
        /// </returns>
        public override int GetItemHeight(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetItemHeight(control);
        }

        /// <summary>
        /// Gets the value of the 'itemID' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="index">The index.</param>
        /// <returns>
        /// Value of 'itemID' attribute on the control
        /// </returns>
        public override string GetItemID(IRibbonControl control, int index)
        {
            return this._addinRibbonsDictionary[control.Tag].GetItemID(control, index);
        }

        /// <summary>
        /// Gets the value of the 'image' attribute on a menu item.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="index">The index.</param>
        /// <returns>
        /// Value of 'image' attribute on the menu item.
        /// </returns>
        public override System.Drawing.Bitmap GetItemImage(IRibbonControl control, int index)
        {
            return this._addinRibbonsDictionary[control.Tag].GetItemImage(control, index);
        }

        /// <summary>
        /// Gets the value of the 'label' attribute on a menu item.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="index">The index.</param>
        /// <returns>
        /// Value of 'label' attribute on the menu item.
        /// </returns>
        public override string GetItemLabel(IRibbonControl control, int index)
        {
           return this._addinRibbonsDictionary[control.Tag].GetItemLabel(control, index);
        }

        /// <summary>
        /// Gets the value of the 'screentip' attribute on a menu item.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="index">The index.</param>
        /// <returns>
        /// Value of 'screentip' attribute on the menu item.
        /// </returns>
        public override string GetItemScreenTip(IRibbonControl control, int index)
        {
            return this._addinRibbonsDictionary[control.Tag].GetItemScreenTip(control, index);
        }

        /// <summary>
        /// Gets the value of the 'supertip' attribute on a menu item.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="index">The index.</param>
        /// <returns>
        /// Value of 'supertip' attribute on the menu item.
        /// </returns>
        public override string GetItemSuperTip(IRibbonControl control, int index)
        {
            return this._addinRibbonsDictionary[control.Tag].GetItemSuperTip(control, index);
        }

        /// <summary>
        /// Gets the value of the 'itemWidth' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'itemWidth' attribute of the control.
        /// </returns>
        public override int GetItemWidth(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetItemWidth(control);
        }

        /// <summary>
        /// Gets the value of the 'keytip' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'keytip' attribute of the control.
        /// </returns>
        public override string GetKeytip(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetKeytip(control);
        }


        /// <summary>
        /// Gets the value of the 'label' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'label' attribute of the control.
        /// </returns>
        public override string GetLabel(IRibbonControl control)
        {
            // Several Ids share one resource string. When adding a core control, its Id must be
            // added to each switch here and in the other core branches, or it falls through to
            // null.
            if (control.Tag == OfficeCoreRibbonGuid)
            {
                switch (control.Id)
                {
                    case "mnuCorePfxSuite":
                    case "rtabCorePfxSuite":
                    case "tabPfxSuiteCore":
                    case "tfgPfxSuiteCore":
                        return Branding.Common_ProductSuiteName;
                    case "mnuCoreConfigurationHelp":
                    case "taskCoreConfigurationHelp":
                    case "mnuContextConfig":
                        return Melrilix.Document.Ui.Resources.OfficeAddin.Ribbon_Menu_ConfigurationRoot;
                    case "mnuCoreConfiguration":
                    case "btnCoreConfiguration":
                    case "mnuCoreCommonChangeCredentials" :
                    case "rtabCorePfxSuiteCommon":
                    case "mnuContextCoreConfig":
                        return Melrilix.Document.Ui.Resources.OfficeAddin.Ribbon_Menu_Configuration;
                    case "mnuCoreConfigHelp":
                    case "mnuCoreCommonHelp":
                    case "btnCoreConfigHelp":
                    case "rgroupCorePfxSuiteHelp":
                    case "mnuContextCoreConfigHelp":                        
                        return Melrilix.Document.Ui.Resources.OfficeAddin.Ribbon_Menu_HelpTopics;
                    case "lblgrpCoreConfig1":
                        return Branding.Ribbon_Menu_ConfigurationSubLabel1;
                    case "lblgrpCoreConfig2":
                        return Branding.Ribbon_Menu_ConfigurationSubLabel2;
                    case "lblgrpCoreConfig3":
                        return Melrilix.Document.Ui.Resources.OfficeAddin.Ribbon_Menu_ConfigurationSubLabel3;
                    case "lblgrpCoreConfigHelp1":
                        return Branding.Ribbon_Menu_HelpSubLabel;
                    default: return null;
                }
            }

            return  this._addinRibbonsDictionary[control.Tag].GetLabel(control);
        }

        /// <summary>
        /// Gets the value of the 'pressed' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'pressed' attribute of the control.
        /// </returns>
        public override bool GetPressed(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetPressed(control);
        }

        /// <summary>
        /// Gets the value of the 'screenTip' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'screenTip' attribute of the control.
        /// </returns>
        public override string GetScreentip(IRibbonControl control)
        {
            if (control.Tag == OfficeCoreRibbonGuid)
            {
                if (control.Id == "mnuCoreConfiguration" || control.Id == "btnCoreConfiguration" || control.Id == "mnuCoreCommonChangeCredentials" || control.Id == "mnuContextCoreConfig")
                {
                    return Melrilix.Document.Ui.Resources.OfficeAddin.Ribbon_Menu_ConfigurationScreenTip;
                }
                else if (control.Id == "mnuCoreConfigHelp" || control.Id == "mnuCoreCommonHelp" || control.Id == "btnCoreConfigHelp" || control.Id == "mnuContextCoreConfigHelp")
                {
                    return Melrilix.Document.Ui.Resources.OfficeAddin.Ribbon_Menu_HelpTopicsScreenTip;
                }

                return null;
            }
            
            return this._addinRibbonsDictionary[control.Tag].GetScreentip(control);
        }

        /// <summary>
        /// Gets the value of the 'selectedItemID' attribute for a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of the 'selectedItemID' attribute.
        /// </returns>
        public override int GetSelectedItemID(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetSelectedItemID(control);
        }

        /// <summary>
        /// Gets the value of the 'selectedItemIndex' attribute for a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of the 'selectedItemIndex' attribute.
        /// </returns>
        public override int GetSelectedItemIndex(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetSelectedItemIndex(control);
        }

        /// <summary>
        /// Gets the value of the 'showImage' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'showImage' attribute of the control.
        /// </returns>
        public override bool GetShowImage(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetShowImage(control);
        }

        /// <summary>
        /// Gets the value of the 'showLabel' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'showLabel' attribute of the control.
        /// </returns>
        public override bool GetShowLabel(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetShowLabel(control);
        }

        /// <summary>
        /// Gets the value of the 'size' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'size' attribute of the control.
        /// </returns>
        public override RibbonControlSize GetSize(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetSize(control);
        }

        /// <summary>
        /// Gets the value of the 'supertip' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'supertip' attribute of the control.
        /// </returns>
        public override string GetSupertip(IRibbonControl control)
        {
            if (control.Tag == OfficeCoreRibbonGuid)
            {
                if (control.Id == "mnuCoreConfiguration" || control.Id == "btnCoreConfiguration" || control.Id == "mnuCoreCommonChangeCredentials" || control.Id == "mnuContextCoreConfig")
                {
                    return Branding.Ribbon_Menu_ConfigurationSuperTip;
                }
                else if (control.Id == "mnuCoreConfigHelp" || control.Id == "mnuCoreCommonHelp" || control.Id == "btnCoreConfigHelp" || control.Id == "mnuContextCoreConfigHelp")
                {
                    return Branding.Ribbon_Menu_HelpTopicsSuperTip;
                }

                return null;
            }

            return this._addinRibbonsDictionary[control.Tag].GetSupertip(control);
        }

        /// <summary>
        /// Gets the value of the 'text' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'text' attribute of the control.
        /// </returns>
        public override string GetText(IRibbonControl control)
        {
            return this._addinRibbonsDictionary[control.Tag].GetText(control);
        }

        /// <summary>
        /// Gets the value of the 'title' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'title' attribute of the control.
        /// </returns>
        public override string GetTitle(IRibbonControl control)
        {
            return _addinRibbonsDictionary[control.Tag].GetTitle(control);
        }

        /// <summary>
        /// Gets the value of the 'visible' attribute on a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>
        /// Value of 'visible' attribute of the control.
        /// </returns>
        public override bool GetVisible(IRibbonControl control)
        {
            if (control.Tag == OfficeCoreRibbonGuid)
            {
                // This same flag controls every core-tagged control, including tabs and groups
                // that bind to it. Module controls keep their own visibility.
                return showRibbon;
            }
            return _addinRibbonsDictionary[control.Tag].GetVisible(control);
        }

        /// <summary>
        /// Implementation of callback to be invoked on control's onAction event is triggered
        /// in Office.
        /// </summary>
        /// <param name="control">The ribbon control.</param>
        /// <remarks>
        ///  callback signature: 
        ///  Sub myCallbackSub(control As IRibbonControl)
        /// </remarks>
        public override void OnAction(IRibbonControl control)
        {
            // Core actions skip authentication and licensing checks. An unknown core Id does
            // nothing and is never forwarded to a module.
            if (control.Tag == OfficeCoreRibbonGuid)
            {
                switch (control.Id)
                {
                    case "mnuCoreConfiguration":
                    case "btnCoreConfiguration":
                    case "mnuCoreCommonChangeCredentials":
                    case "mnuContextCoreConfig":
                        new ConfigurationHelper().OpenConfiguration();
                        break;
                    case "mnuCoreConfigHelp":
                    case "btnCoreConfigHelp":
                    case "mnuCoreCommonHelp":
                    case "mnuContextCoreConfigHelp":
                        new ConfigurationHelper().OpenHelp();
                        break;
                    default:
                        break;
                }
                return;
            }

            PfxOfficeRibbon addinRibbonInstance = _addinRibbonsDictionary[control.Tag];

            // The order of the checks matters. Short-circuiting means licensing, and its possible
            // log-off, only runs after the application is initialized, and a failure in either
            // check drops the click silently. The same guard is repeated in each action callback
            // below.
            if (_authenticationService.EnsureApplicationIntialized(addinRibbonInstance.IsSuiteAuthenticationRequired) &&
                this.EnsurePermission(addinRibbonInstance))
            {
                addinRibbonInstance.OnAction(control);
            }  
        }

        /// <summary>
        /// Implementation of callback to be invoked on control's onAction event is triggered
        /// in Office if repurposed flag is true in xml document.
        /// </summary>
        /// <param name="control">The clicked item.</param>
        /// <param name="cancelDefault">default value false, need to be made true if this
        /// behavior is to be disabled.</param>
        /// <remarks>
        ///  callback signature:
        ///  Sub myCallbackSub(control As IRibbonControl,CancelDefault As Boolean)
        /// </remarks>
        public override void OnActionRepurposed(IRibbonControl control, ref bool cancelDefault)
        {
            // This path has no core-GUID branch, so repurposed commands must be tagged with a
            // module GUID. When the guard fails, cancelDefault stays as Office passed it, so the
            // built-in command still runs.
            PfxOfficeRibbon addinRibbonInstance = _addinRibbonsDictionary[control.Tag];

            if (_authenticationService.EnsureApplicationIntialized(addinRibbonInstance.IsSuiteAuthenticationRequired) &&
                this.EnsurePermission(addinRibbonInstance))
            {
                addinRibbonInstance.OnActionRepurposed(control, ref cancelDefault);
            }  
        }

        /// <summary>
        /// Implementation of callback to be invoked on control's onAction event is triggered
        /// in Office if onAction call-back of control is handling the pressed state of the
        /// control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="pressed">The pressed state.</param>
        /// <remarks>
        ///  callback signature:
        ///  Sub myCallbackSub(control As IRibbonControl, pressed As Boolean)
        /// </remarks>
        public override void OnActionWithPressedState(IRibbonControl control, bool pressed)
        {
            PfxOfficeRibbon addinRibbonInstance = _addinRibbonsDictionary[control.Tag];
            
            if (_authenticationService.EnsureApplicationIntialized(addinRibbonInstance.IsSuiteAuthenticationRequired) &&
                this.EnsurePermission(addinRibbonInstance))
                addinRibbonInstance.OnActionWithPressedState(control, pressed);
        }

        /// <summary>
        /// Implementation of callback to be invoked on control's onAction event is triggered
        /// in Office if onAction call-back of control is handling the pressed state of the
        /// control and repurposed flag is true in the ribbon xml document.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        /// <param name="cancelDefault">if set to <c>true</c> [cancel default].</param>
        public override void OnActionWithPressedStateRepurposed(IRibbonControl control, bool pressed, ref bool cancelDefault)
        {
            PfxOfficeRibbon addinRibbonInstance = _addinRibbonsDictionary[control.Tag];

            if (_authenticationService.EnsureApplicationIntialized(addinRibbonInstance.IsSuiteAuthenticationRequired) &&
                this.EnsurePermission(addinRibbonInstance))
                addinRibbonInstance.OnActionWithPressedStateRepurposed(control, pressed, ref cancelDefault);
        }

        /// <summary>
        /// Implementation of callback to be invoked when on controls onAction event is trigerred
        /// in Office if onAction call-back of control has properties SelectedIndex being set
        /// in markup.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="selectedId">The selected id.</param>
        /// <param name="selectedIndex">Index of the selected.</param>
        /// <remarks>
        ///  callback signature:
        ///  Sub myCallbackSub(control As IRibbonControl, selectedId As String, selectedIndex As Integer)
        /// </remarks>
        public override void OnActionWithSelection(IRibbonControl control, string selectedId, int selectedIndex)
        {
            PfxOfficeRibbon addinRibbonInstance = _addinRibbonsDictionary[control.Tag];

            if (_authenticationService.EnsureApplicationIntialized(addinRibbonInstance.IsSuiteAuthenticationRequired) &&
                this.EnsurePermission(addinRibbonInstance))
                addinRibbonInstance.OnActionWithSelection(control, selectedId, selectedIndex);
        }

        /// <summary>
        /// Implementation of callback to be invoked when on controls onAction event is trigerred
        /// in Office if its control is type editBox or comboBox.
        /// </summary>
        /// <param name="control">The changed item.</param>
        /// <param name="text">The text entered.</param>
        /// <remarks>
        ///  callback signature:
        ///  Sub myCallbackSub(control As IRibbonControl, text As String)
        /// </remarks>
        public override void OnChange(IRibbonControl control, string text)
        {
            PfxOfficeRibbon addinRibbonInstance = _addinRibbonsDictionary[control.Tag];

            if (_authenticationService.EnsureApplicationIntialized(addinRibbonInstance.IsSuiteAuthenticationRequired) &&
                this.EnsurePermission(addinRibbonInstance))
                addinRibbonInstance.OnChange(control, text);
        }

        /// <summary>
        /// Implementation of callback to be invoked when window opens.
        /// </summary>
        /// <param name="ribbonUi">The ribbon instance created.</param>
        /// <remarks>
        ///  callback signature:
        ///  Sub myCallbackSub(ribbonUi As IRibbonUI)
        /// </remarks>
        public override void OnRibbonLoaded(IRibbonUI ribbonUi)
        {
            // The UI is stored before the modules are notified, so any Invalidate call during a
            // module's load can already reach _ribbon from this class.
            _ribbon = ribbonUi;
            foreach (var addin in _addinRibbons)
            {
                addin.OnRibbonLoaded(ribbonUi);
            }
        }

        /// <summary>
        /// Called when [ribbon.load image].
        /// </summary>
        /// <param name="image_id">The image_id.</param>
        /// <returns></returns>
        public override System.Drawing.Bitmap OnRibbonLoadImage(string image_id)
        {
            // Core images are served through GetImage callbacks instead, so loadImage always
            // yields no picture.
            return null;
        }


        #endregion


        #region " Protected methods "

        /// <summary>
        /// Gets the main core ribbon XML resource name with all attributes.
        /// </summary>
        /// <param name="ribbonVersionType">Type of the ribbon version.</param>
        /// <returns>XML resource name.</returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        protected virtual string GetMainRibbonXml(OfficeVersion ribbonVersionType)
        {
            // Only None, 2010 and 2013 have markup here. None is another name of Office2007, which
            // GetSupportedMainRibbonVersion returns by default, so that takes the base markup.
            if (ribbonVersionType == OfficeVersion.None)
            {
                return typeof (CorePfxOfficeRibbon).Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.CorePfxOfficeRibbon.xml");
            }
            
            if (ribbonVersionType == OfficeVersion.Office2010)
            {
                return typeof (CorePfxOfficeRibbon).Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.CorePfxOfficeRibbon2010.xml");
            }

            if (ribbonVersionType == OfficeVersion.Office2013)
            {
                return typeof (CorePfxOfficeRibbon).Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.CorePfxOfficeRibbon2013.xml");
            }

            // This is a software design issue.  The developer implementing 
            // an addin with an unknown version specified.
            Logger.WriteFormat("The requested ribbon version [{0}] not available.", ribbonVersionType);
            throw new PfxOfficeAddinException(Melrilix.Document.Ui.Resources.OfficeAddin.Exception_Msg_RibbonVersionNA);
        }

        /// <summary>
        /// Gets the office version which is supported by the addin.
        /// </summary>
        /// <returns>Supported office version.</returns>
        protected virtual OfficeVersion GetSupportedMainRibbonVersion()
        {
            return OfficeVersion.Office2007; //'12.0'
        }

        /// <summary>
        /// Gets the list of all the ribbons defined and implemented by modules.
        /// </summary>
        /// <returns>List of ribbon IDs and markup.</returns>
        protected virtual List<RibbonDetail> GetModuleRibbons(OfficeVersion version, RibbonType ribbonType)
        {
            var ribbons = new List<RibbonDetail>();
            foreach (var ribbon in _addinRibbons)
            {
                var allRibbons = ribbon.GetRibbons();

                // A module ribbon is kept only when both its type and its version match exactly. A
                // module with nothing for that pair contributes nothing, and no error is raised.
                var filteredRibbons = allRibbons.Where(m => (m.Type == ribbonType) && (m.Version == version));

                ribbons.AddRange(filteredRibbons);
            }

            return ribbons;
        }

        /// <summary>
        /// Hides the core ribbon.
        /// </summary>
        public void HideCoreRibbon()
        {
            showRibbon = false;
            // Before the ribbon has loaded there is nothing to refresh. The flag alone then takes
            // effect when Office first queries visibility.
            if (_ribbon != null)
            {
                _ribbon.Invalidate();
            }
        }

        #endregion
        

        #region " IRibbonExtensibility interface implementation"

        /// <summary>
        /// Dynamically create the ribbons of all the addin's present using a strategy based
        /// upon the version of the office being used.
        /// </summary>
        /// <param name="ribbonId">The ribbon id.</param>
        /// <returns>Merged ribbon</returns>
        /// <exception cref="PfxOfficeAddinException"></exception>
        string IRibbonExtensibility.GetCustomUI(string ribbonId)
        {
            return GetCustomUI(ribbonId);
        }

        /// <summary>
        /// Called by Office when it is ready to load the custom UI XML that specifies the custom
        /// ribbons. 
        /// </summary>
        /// <param name="ribbonId">The ribbon id.</param>
        /// <returns>The customUI XML used for the ribbon or an empty string.</returns>
        /// <exception cref="PfxOfficeAddinException"></exception>
        protected string GetCustomUI(string ribbonId)
        {
            var ribbonType = ExtensionMethods.GetRibbonType(ribbonId);

            // Unknown ribbon Ids get an empty string, which tells Office to add no custom UI for
            // that window type. Logging here avoids raising an error inside Office's load.
            if (ribbonType == RibbonType.None)
            {
                Logger.WriteFormat("The requested ribbon [{0}] is not supported by the Office addin framework", ribbonId);
                return string.Empty;
            }

            // The version and merger are resolved once, on the first supported request, and reused
            // for every later ribbon Id.
            if (_ribbonMerger == null)
            {
                _coreRibbonVersion = GetSupportedMainRibbonVersion();
                _ribbonMerger = OfficeRibbonMergerFactory.GetRibbonMerger(_coreRibbonVersion);
            }

            return _ribbonMerger.GetMergedRibbon(GetMainRibbonXml(_coreRibbonVersion), _addinRibbons, ribbonType);
        }

        #endregion
                

    }
}
