/*
 * Abstract base for an add-in module. Intialize stores the task pane collection, the smart tag
 * collection and the Office application object for the read-only properties, then calls
 * OnAddinStartUp. Until Intialize runs, those properties return null. The other On… methods are
 * empty virtual hooks that a module overrides as needed. Subclasses must supply the ribbon, the
 * display name and the key.
 */
using Melrilix.Pfx.OfficeAddin.Ribbon;
using Microsoft.Office.Tools;

namespace Melrilix.Pfx.OfficeAddin
{
    public abstract class PfxOfficeModule: IPfxOfficeModule
    {
        public abstract PfxOfficeRibbon GetRibbon();

        public abstract string DisplayName { get; }

        public abstract string Key { get; }

        private CustomTaskPaneCollection _customTaskPanes;

        public void Intialize(Microsoft.Office.Tools.CustomTaskPaneCollection customTaskPanes, SmartTagCollection vstoSmartTags, object application)
        {
            _customTaskPanes = customTaskPanes;
            _vstoSmartTags = vstoSmartTags;
            _applicationObject = application;
            // This is called last so that the startup hook already sees all three stored values.
            OnAddinStartUp();
        }

        public CustomTaskPaneCollection CustomTaskPanes
        {
            get
            {
                return _customTaskPanes;
            }
        }

        private Microsoft.Office.Tools.SmartTagCollection _vstoSmartTags;

        public SmartTagCollection VstoSmartTags
        {
            get
            {
                return _vstoSmartTags;
            }
        }

        private object _applicationObject;

        public object ApplicationObject
        {
            get
            {
                return _applicationObject;
            }
        }

        public virtual void OnAddinShutDown()
        { }

        public virtual void OnAddinStartUp()
        { }

        public virtual void OnLogonCompleted()
        { }

        public virtual void OnLogonCancelled()
        { }

        /// <summary>
        /// Returns true to indicate this addin requires user/suite-level authentication.
        /// </summary>
        public virtual bool IsSuiteAuthenticationRequired { get { return true; } }

        public virtual void OnActiveDocumentChanged(bool hasActiveDocuments)
        { }

        public virtual Factory AppFactory { get; set; }

        #region Helper Members

        /// <summary>
        /// Creates an instance of UiService. Module can use this to obtain a handle on UiService.
        /// </summary>
        /// <returns></returns>
        protected IUiService CreateUiService()
        {
            // This returns Main.FrameworkUiService and does not construct a new service.
            return Main.FrameworkUiService;
        }

        #endregion
    }

}
