using MELRILIX.CommonUI.IU;
using System;
using System.Windows;
using System.Windows.Input;

namespace MELRILIX.CommonUI.IU.WizardFramework
{
    /// <summary>
	/// This is the root or parent class to the ProSystem fx UI Wizard class.
	/// It provides objects and methods unique to the UI Wizard that are not
	/// available to UI Editor generated applications.
	/// </summary>
	public class BasicWizard : System.Windows.Window, IDisposable
	{
        //The flag added to close the wizard while closing , this flag is need to allow the close of wizard 
        protected bool _isClosed;
        protected bool _isVisiblityModifiedForNextButton = false;
        protected Wizard _wizard;
        protected bool IsCancelProcessCalled;
        private readonly UpdateMouseCursorHandler _updateMouseCursorDelegate;
        public bool IsClosed
        {
            get { return _isClosed; }
            set { _isClosed = value; }
        }

        /// <summary>
        /// This flag is used to end the process when the wizard window is closed.
        /// </summary>
        protected bool ISProceesNeedsToClose = true;

        /// <summary>
		/// Constructor
		/// </summary>
		public BasicWizard()
			: base()
		{
			Closing += new
				System.ComponentModel.CancelEventHandler(Wizard_Close);
            Closed += new EventHandler(BasicWizard_Closed);
            KeyUp += new KeyEventHandler(WizardKey_Press);
			SizeChanged += new
				System.Windows.SizeChangedEventHandler(WizardSizeChanged);
			// The window has no title bar and cannot be resized. It sizes itself to its content,
			// and WizardSizeChanged then fits the inner wizard control to the window.
			this.WindowStyle = System.Windows.WindowStyle.None;
			this.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
			this.ResizeMode = System.Windows.ResizeMode.NoResize;
			WindowStartupLocation =
				System.Windows.WindowStartupLocation.CenterOwner;
			_updateMouseCursorDelegate =
				new UpdateMouseCursorHandler(UpdateMouseCursor);

			this.MinHeight = this.MinWidth = 50;
            this.Loaded += new RoutedEventHandler(BasicWizard_Loaded);
        }

        private void BasicWizard_Closed(object sender, EventArgs e)
        {
            // When this flag is true, closing the window kills the whole process, so no code after
            // Close runs and nothing else gets to shut down. A subclass that is hosted inside a
            // longer-lived application must set the flag to false before the window closes.
            if (ISProceesNeedsToClose)
            {
                System.Diagnostics.Process.GetCurrentProcess().Close();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        private void BasicWizard_Loaded(object sender, RoutedEventArgs e)
        {
            // The wizard makes itself the application's main window once it loads. Later dialogs
            // that look up Application.Current.MainWindow, and shutdown that follows the main
            // window closing, are then tied to this wizard.
            Application.Current.MainWindow = this;
        }


        /// <summary>
        /// Helper procedure to find a wizard page based on its name.
        /// </summary>
        /// <param name="name">The name of the page to be searched.</param>
        /// <returns>It retuns the WizardPage object for the page searched if found otherwise returns null.</returns>
        private WizardPage FindWizardPage(string name)
        {
            // This uses a direct cast, so an item that is not a WizardPage throws. If several
            // pages share a name, the first one found is returned, and null is returned when none
            // matches.
            foreach (WizardPage page in _wizard.Items)
            {
                if (page.Name == name)
                {
                    return page;
                }
            }
            return null;
        }

        public Cursor AppCursor { get; set; }

        #region *** Private and Protected Methods ***

        /// <summary>
        /// This procedure will get the HelpSubsystem and HelpContextID of the page
        /// being shown within the Wizard and return them in the provided parameters.
        /// </summary>
        /// <param name="helpSubsystem">The HelpSubsystem of the current page
        /// is returned in this parameter.</param>
        /// <param name="helpContextID">The HelpContextID of the
        /// current page is returned in this parameter.</param>
        protected virtual void GetCurrentHelpContext(out string helpSubsystem,
            out string helpContextID)
        {
            // These defaults apply only when no wizard has been captured yet. After that, the
            // wizard's own IDs replace them, and a page ID replaces the wizard's only when the
            // page ID is non-empty.
            helpSubsystem = "TAX";
            helpContextID = "FS_Tax_Options";
            if (_wizard != null)
            {
                helpSubsystem = _wizard.HelpSubsystemID;
                helpContextID = _wizard.HelpContextID;
                if (_wizard.SelectedPage != null)
                {
                    WizardPage page = _wizard.SelectedPage;
                    if (!string.IsNullOrEmpty(page.HelpSubsystemID))
                    {
                        helpSubsystem = page.HelpSubsystemID;
                    }
                    if (!string.IsNullOrEmpty(page.HelpContextID))
                    {
                        helpContextID = page.HelpContextID;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the cursor to the specified cursor.
        /// </summary>
        /// <param name="cursor">Cursor to be set</param>
        protected virtual void UpdateMouseCursor(Cursor cursor)
        {
            Mouse.OverrideCursor = cursor;
        }

        /// <summary>
		/// This procedure will be called when the size of the current Window
		/// object has been modified and it will in turn modify the size of the
		/// controlling Wizard object.
		/// </summary>
		/// <param name="src">The Sender of the event intercepted.</param>
		/// <param name="args">The eventArgs of the event intercepted.</param>
		protected void WizardSizeChanged(object src, SizeChangedEventArgs args)
		{
			// if we are not yet initialized, leave
			if (_wizard == null)
			{
				return;
			}
			if (args.HeightChanged)
			{
				double newControlHeight = args.NewSize.Height;
				const double ButtonHeight = 30.0;
				// This reserves room below the wizard control in the window. For example, a window
				// 400 high gives a control 370 high. A window under 30 high gives 0 instead of a
				// negative height, which WPF would reject.
				newControlHeight -= ButtonHeight;
				if (newControlHeight < 0.0)
				{
					newControlHeight = 0.0;
				}
				_wizard.Height = newControlHeight;
			}
			if (args.WidthChanged)
			{
				double newControlWidth = args.NewSize.Width;
				const double Margins = 5.0;
				// For example, a window 500 wide gives a control 495 wide, and the width is
				// clamped at 0 the same way as the height.
				newControlWidth -= Margins;
				if (newControlWidth < 0.0)
				{
					newControlWidth = 0.0;
				}
				_wizard.Width = newControlWidth;
			}
		}

		/// <summary>
		/// This procedure will be called after the selected wizard page has
		/// been changed.
		/// </summary>
		/// <param name="sender">The Sender of the event intercepted.</param>
		/// <param name="args">The eventArgs of the event intercepted.</param>
		public virtual void WizardPageChanged(object sender, RoutedEventArgs args)
		{
            // This restores the cursor saved in AppCursor after the wait cursor set in
            // WizardPageChanging. If AppCursor is null, the override is cleared and each element's
            // own cursor shows again.
            Mouse.OverrideCursor = AppCursor;
            // The wizard reference is captured from the page events, so _wizard stays null until
            // the first page change. The size, help and next-button code all depend on it being
            // set.
            _wizard = (Wizard)sender;
		}

		/// <summary>
		/// This procedure will be called before the WizardPageChanged procedure.
		/// </summary>
		/// <param name="sender">The Sender of the event intercepted.</param>
		/// <param name="args">The eventArgs of the event intercepted.</param>
		public virtual void WizardPageChanging(object sender, RoutedEventArgs args)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			_wizard = (Wizard)sender;
		}

		/// <summary>
		/// This procedure will be called when the wizard has been cancelled.  It does nothing
		/// and must be overridden to have any affect.
		/// </summary>
		/// <param name="sender">The Sender of the event intercepted.</param>
		/// <param name="args">The eventArgs of the event intercepted.</param>
        public virtual void WizardCancel(object sender, RoutedEventArgs args)
		{
		}

		/// <summary>
		/// This procedure will be called when the wizard has been closed.  It marks
		/// the wizard as closed.
		/// </summary>
		/// <param name="sender">The Sender of the event intercepted.</param>
		/// <param name="args">The eventArgs of the event intercepted.</param>
		public virtual void WizardClose(object sender, RoutedEventArgs args)
		{
			_isClosed = true;
		}

		/// <summary>
		/// Called when the wizard needs to close, set the close flag to true
		/// when closing, this is to stop users hitting the X to close the application, they must traverse the wizard to finish it.
		/// </summary>
		/// <param name="sender">The Sender of the event intercepted.</param>
		/// <param name="e">The eventArgs of the event intercepted.</param>
        public virtual void Wizard_Close(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing from the title bar or Alt+F4 first runs the cancel hook once. The flag is
			// cleared again right after, so every later close attempt runs the hook again unless a
			// subclass sets it and leaves it set.
			if (!IsCancelProcessCalled)
			{
				WizCancel_Click(sender, null);
				IsCancelProcessCalled = false;
			}
			// Closing is refused until a finish or close path has set _isClosed. This is what
			// forces users to finish the wizard instead of closing it. Every code path that really
			// means to close must set the flag before calling Close.
			if (!_isClosed)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Called when a key has been pressed in the wizard, it will start the help file if the key pressed was F1
		/// </summary>
		/// <param name="sender">The Sender of the event intercepted.</param>
		/// <param name="args">The eventArgs of the event intercepted.</param>
		public void WizardKey_Press(object sender, KeyEventArgs args)
		{
			if (args.Key == Key.F1)
			{
				WizardHelp();
			}
		}

		/// <summary>
		/// Called when text is changed in the wizard, it will hide the next button when no file is given
		/// </summary>
		/// <param name="sender">The Sender of the event intercepted.</param>
		/// <param name="args">The eventArgs of the event intercepted.</param>
		public void WizardText_Changed(object sender, System.Windows.Controls.TextChangedEventArgs args)
		{
			// Hide the next button when no file is selected.
			if (string.IsNullOrEmpty(((System.Windows.Controls.TextBox)sender).Text))
			{
				// This only hides the button. FileSelectionValidate is what shows it again once a
				// file is chosen.
				_wizard.NextButtonVisible = false;
			}
		}

		/// <summary>
		/// Called when the wizard is ready for import
		/// </summary>
		/// <param name="sender">The Sender of the event intercepted.</param>
		/// <param name="args">The eventArgs of the event intercepted.</param>
        public virtual void WizardFinish(object sender, RoutedEventArgs args)
		{
			// Finishing only hides the window. Closed does not fire here, so the process keeps
			// running until something closes the window, and that close is allowed because the
			// flag is already set.
			_isClosed = true;
            Hide();
		}

		/// <summary>
		/// This is the main entry point into the HELP based on the current
		/// HelpSubsystem and HelpContextID.  It will start up the HELP and point it at the selected page
		/// </summary>
		public virtual void WizardHelp()
		{
			// Get the current HelpSubsystem and HelpContextID.  These values
			// will be used to open the wizard's documentation to the current
			// position within that documentation.
			string helpSubsystem;
			string helpContextID;
			GetCurrentHelpContext(out helpSubsystem, out helpContextID);
			// Open the wizard's documentation to the current page.
			LaunchHelp(helpSubsystem, helpContextID);
		}

		/// <summary>
		/// This procedure is the hook for opening the documentation
		/// at the given position in the given HELP.  It currently does nothing.
		/// </summary>
		/// <param name="helpSubsystem">The help file that will be opened.</param>
		/// <param name="helpContextID">The context ID to point the selected help context ID to.</param>
		///
		public static void LaunchHelp(string helpSubsystem, string helpContextID)
		{
		}

		/// <summary>
		/// This procedure will be called when the wizard is being cancelled.
		/// </summary>
		/// <param name="sender">The Sender of the event intercepted.</param>
		/// <param name="args">The eventArgs of the event intercepted.</param>
		public virtual void WizCancel_Click(object sender, RoutedEventArgs args)
		{

		}

		/// <summary>
		/// This procedure will be called when the wizard is changing to the previous page.
		/// </summary>
		/// <param name="sender">The Sender of the event intercepted.</param>
		/// <param name="args">The eventArgs of the event intercepted.</param>
		public virtual void WizardBack(object sender, RoutedEventArgs args)
		{
			Wizard wizard = (Wizard)sender;
			// The wait cursor is set on the wizard element only. Nothing in this method sets it
			// back.
			wizard.Cursor = Cursors.Wait;
			//First check to see if the object being used as the previous page is a WizardPage
			if (wizard.SelectedPage.PreviousPage is WizardPage)
			{
				WizardPage prevPage = (wizard.SelectedPage.PreviousPage as WizardPage);
				WizardCommands.SelectPage(wizard, prevPage);
			}
			else  //If its not try to process it as an index
			{
				int pgIndx;
				if (Int32.TryParse(wizard.SelectedPage.PreviousPage.ToString(), out pgIndx))
				{
					// An index outside the item range throws here, and so does an item that is not
					// a WizardPage.
					WizardPage prevPage = (WizardPage)wizard.Items[pgIndx];
					WizardCommands.SelectPage(wizard, prevPage);
				}
				else
				{
					//If thats not it try to find it based on its name
					if (wizard.SelectedPage.PreviousPage is string)
					{
						var prevPage = wizard.GetWizardPage(wizard.SelectedPage.PreviousPage as string);
						WizardCommands.SelectPage(wizard, prevPage);
					}
					else //if all that fails just select the current page
					{
						// When nothing matches, the current page is selected again, so the wizard
						// stays where it is.
						var prevPage = wizard.GetWizardPage(wizard.SelectedIndex);
						WizardCommands.SelectPage(wizard, prevPage);
					}
				}
			}
		}

		/// <summary>
		/// This procedure will be called when a file is being selected in the UI for import.
		/// </summary>
		/// <param name="sender">The Sender of the event intercepted.</param>
		/// <param name="fileName">The file to be tested for just a validation procedure.</param>
		protected virtual void FileSelectionValidate(object sender, string fileName)
		{
			// This is relevant to UI Consumer code.
			// A file is being selected in the UI.
			//
			_wizard.NextButtonVisible = true;
		}

        /// <summary>
        /// This method contains the code that runs the import.  It must be overridden to have effect.
        /// </summary>
        protected virtual void RunImport()
        {
        }

        /// <summary>
        /// This will close the initial setup wizard
        /// </summary>
        /// <param name="sender">the wizard that needs to be closed</param>
        /// <param name="args">arguments passed in with the event</param>
        public void CloseInitialSetupWizard(object sender, EventArgs args)
        {
            // The flag must be set before Close. Otherwise Wizard_Close would cancel the close and
            // the window would stay open.
            _isClosed = true;
            Close();
        }

        /// <summary>
        /// This will shut down the application
        /// </summary>
        /// <param name="sender">the wizard that needs to be closed</param>
        /// <param name="args">arguments passed in with the event</param>
        public void BasicWizardCancel(object sender, RoutedEventArgs args)
        {
            try
            {
                // Shutdown throws when called from a thread other than the application's. Any such
                // failure is swallowed here.
                Application.Current.Shutdown();
            }
            catch
            {
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// These removals work because delegates compare equal by target and method. Each new
        /// delegate matches the one added in the constructor.
        /// </summary>
        public virtual void Dispose()
        {
            Closing -= new System.ComponentModel.CancelEventHandler(Wizard_Close);
            Closed -= new EventHandler(BasicWizard_Closed);
            KeyUp -= new KeyEventHandler(WizardKey_Press);
            SizeChanged -= new System.Windows.SizeChangedEventHandler(WizardSizeChanged);
            Loaded -= new RoutedEventHandler(BasicWizard_Loaded);
            _wizard = null;
        }

        #endregion

        // handlers
        private delegate void UpdateMouseCursorHandler(Cursor cursor);
    }
}
