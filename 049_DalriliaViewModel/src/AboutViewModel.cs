/*
 * Supplies the About dialog: a view model with no model object whose read-only properties give the
 * main window's name as the product name, a version string built from
 * SoftwareMaintenance.LongVersion, and an expiry notice that exists only for demo builds. The
 * dialog's OK, cancel and next hooks do nothing, and the cancel button is hidden.
 */
using System;

using Dalrilia.DataAccessLayer;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class AboutViewModel : DialogViewModel
    {
        #region Constants
        #endregion

        #region Commands
        #endregion

        #region Properties

        public override string EnglishName { get { return Name; } }
        /// <summary>
        /// Name is null and EnglishName returns Name, so both titles are null.
        /// </summary>
        public override string Name { get { return null; } }

        public string ProductName { get { return MainWindowViewModel.MainWindowVM.Name; } }

        public string Version { get { return "Version " + SoftwareMaintenance.LongVersion; } }

        public string Text
        {
            get
            {
                if (SoftwareMaintenance.IsDemoVersion)
                    return "This Demo version will expire after " + SoftwareMaintenance.DemoExpiryDate.ToShortDateString();
                else
                    return null;
            }
        }

        #endregion

        #region Constructors/Cleanup

        public AboutViewModel() : base(null) { }

        #endregion

        #region Event Handlers:

        #endregion

        #region Public methods:

        #endregion

        #region Internal Methods:

        public override bool ShowCancel { get { return false; } }

        protected override void OnClosingOk()
        {
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
        #endregion
    }
}
