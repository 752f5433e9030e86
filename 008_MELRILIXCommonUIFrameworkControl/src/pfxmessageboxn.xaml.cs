/*
 * Implements a reusable modal message box window with up to three buttons, an optional icon,
 * progress bar or checkbox, and a result that the caller reads after the dialog closes. Every
 * public static Show overload first calls CheckHasInstance, which supplies a fresh window whenever
 * the previous one has been opened or closed. It then applies its one extra setting (owner,
 * caption, buttons, image, default button or checkbox) and delegates to a shorter overload, until
 * one of the two base Show methods sets the text, picks an owner and calls ShowDialog. Because the
 * chain runs from outer to inner, an outer setting such as the default button or owner is in place
 * before the inner overload that uses it runs. A button click or Escape writes the result into the
 * same instance that Show returns, and the Closing handler then resets the layout and flags so the
 * next call builds a new window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Interaction logic for PFXMessageBoxN.xaml
    /// </summary>
    public partial class PFXMessageBoxN : Window, IPFXMessageBoxResult
    {
        /// <summary>
        /// Single shared window that every static method configures and shows. CheckHasInstance
        /// replaces it with a new window once it has been shown, because a closed WPF window cannot
        /// be shown again. The initializer runs when the type is first used, so that first use must
        /// happen on a thread that can create WPF windows.
        /// </summary>
        private static PFXMessageBoxN pfxMessageBox = new PFXMessageBoxN();
        /// <summary>
        /// True only until the first CheckHasInstance call, which keeps the window built by the
        /// static initializer instead of discarding it unused.
        /// </summary>
        private static bool _isFirstTime = true;
        /// <summary>
        /// Set by AddCustomeButtons. It makes MessageResult_Click record which slot was clicked
        /// instead of parsing the button label into a result.
        /// </summary>
        private bool _isCustomButtons;
        /// <summary>
        /// Set by the default-button overloads before AddButtons runs. EnableTwoButtons and
        /// EnableThreeButtons read it through IsDefaultButton to decide whether to look up
        /// DefaultButton by label.
        /// </summary>
        private bool _isDefaultButton;
        /// <summary>
        /// Requested default button. Its enum name with a leading underscore is matched against
        /// button labels, so a name of No becomes "_No".
        /// </summary>
        private PFXMessageBoxDefaultButton _pfxMessageBoxDefaultButton;
        private PFXMessageBoxButtons _pfxMessageBoxButtons;
        /// <summary>
        /// Owner passed through a with-owner overload. CheckHasInstance clears it on reset and the
        /// Closing handler clears it on close. When it is null, Show falls back to the active
        /// application window, and PFXMessageBoxN_Loaded skips its work.
        /// </summary>
        private Window ownerWindow;
        /// <summary>
        /// False on a window that has not been claimed yet or has closed. While it is true and
        /// isopend is false, the repeated CheckHasInstance calls in the nested overloads keep
        /// reusing the same window.
        /// </summary>
        private bool hasinstance;
        /// <summary>
        /// Set just before ShowDialog, so a Show call that arrives while the dialog is open gets a
        /// new window instead of reconfiguring the visible one.
        /// </summary>
        private bool isopend;
        /// <summary>
        /// True when AddButtons gave the third button IsCancel. OnKeyDown then leaves Escape alone;
        /// when it is false, Escape closes the dialog with result None.
        /// </summary>
        private bool iscancel;
        private bool IsCustomButtons
        {
            get { return _isCustomButtons; }
            set { _isCustomButtons = value; }
        }
        private bool IsDefaultButton
        {
            get { return _isDefaultButton; }
            set { _isDefaultButton = true; }
        }
        private PFXMessageBoxDefaultButton DefaultButton
        {
            get { return _pfxMessageBoxDefaultButton; }
            set { _pfxMessageBoxDefaultButton = value; }
        }
        /// <summary>
        /// Private, so windows come only from the static field and CheckHasInstance. All three
        /// buttons share MessageResult_Click, which works out the result from whichever button
        /// raised the event. Closing and Closed handle the reset and owner cleanup after each use.
        /// </summary>
        private PFXMessageBoxN()
        {
            InitializeComponent();
            FirstButton.Click += MessageResult_Click;
            SecondButton.Click += MessageResult_Click;
            ThirdButton.Click += MessageResult_Click;
            this.Loaded += PFXMessageBoxN_Loaded;
            Owner = null;
            Closing += PFXMessageBox_Closing;
            Closed += PFXMessageBoxN_Closed;
            this.ShowInTaskbar = false; 
        }

        #region static methods

        /// <summary>
        /// One of the two terminal overloads. It resets the result to None, sets plain text,
        /// chooses an owner, and blocks in ShowDialog until a button, Escape or a dispatcher close
        /// ends the dialog. It returns the window itself, whose resultType, customSelectedButton
        /// and IsShowCheckBoxStatus hold the outcome.
        /// </summary>
        public static IPFXMessageBoxResult Show(string messageText)
        {
            // When reached from an outer overload this call does nothing, because the outer call
            // already set hasinstance and cleared isopend.
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.resultType = PFXMessageBoxResult.None;
            pfxMessageBox.MessageLbl.Text = messageText;
            // An explicit owner wins. Otherwise the loop keeps the last active window it finds; if
            // none is active, Owner stays as it was, which is null after construction or a close.
            if (pfxMessageBox.ownerWindow != null)
            {
                pfxMessageBox.Owner = pfxMessageBox.ownerWindow;
            }
            else if (Application.Current != null)
            {
                foreach (Window window in Application.Current.Windows)
                {
                    if (window.IsActive)
                        pfxMessageBox.Owner = window;
                }
            }
           
            // Marking the window open before ShowDialog means any CheckHasInstance call made while
            // it is showing creates a separate window rather than altering this one.
            pfxMessageBox.isopend = true;
            pfxMessageBox.ShowDialog();
            return pfxMessageBox;
        }

        /// <summary>
        /// The caption goes on Title. The Closing handler resets Title to empty, so each call sets
        /// its own.
        /// </summary>
        public static IPFXMessageBoxResult Show(string messageText, string caption)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.Title = caption;
            return Show(messageText);
        }

        /// <summary>
        /// The buttons are laid out here, before the text is set, so a default button stored by an
        /// outer overload is already in place when AddButtons reads it.
        /// </summary>
        public static IPFXMessageBoxResult Show(string messageText, string caption, PFXMessageBoxButtons messagebuttons)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddButtons(messagebuttons);
            return Show(messageText, caption);
        }

        /// <summary>
        /// The image is applied to the current window before the base overload shows it.
        /// </summary>
        public static IPFXMessageBoxResult Show(string messageText, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddImage(messageImage);
            return Show(messageText);
        }

        public static IPFXMessageBoxResult Show(string messageText, string caption, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddImage(messageImage);
            return Show(messageText, caption);
        }

        public static IPFXMessageBoxResult Show(string messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddImage(messageImage);
            return Show(messageText, caption, messagebuttons);
        }

        /// <summary>
        /// Stores the default-button choice before delegating, because AddButtons in the next
        /// overload reads it. For example, under YesNo a DefaultButton named No gives "_No", which
        /// matches the third button, so that button becomes the default instead of "_Yes".
        /// </summary>
        public static IPFXMessageBoxResult Show(string messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxDefaultButton defaultButton)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox._isDefaultButton = true;
            pfxMessageBox.DefaultButton = defaultButton;
            return Show(messageText, caption, messagebuttons);
        }

        public static IPFXMessageBoxResult Show(string messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, PFXMessageBoxDefaultButton defaultButton)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox._isDefaultButton = true;
            pfxMessageBox.DefaultButton = defaultButton;
            return Show(messageText, caption, messagebuttons, messageImage);
        }

        /// <summary>
        /// Queues Close on the window's dispatcher with BeginInvoke. It can therefore be called
        /// from another thread and returns before the window closes. It acts on whatever window the
        /// static field holds when the queued call runs.
        /// </summary>
        public static void CloseMessageBoxUsingDispatcher()
        {
            pfxMessageBox.Dispatcher.BeginInvoke(new Action(pfxMessageBox.Close));
        }

        /// <summary>
        /// Adds the progress bar row to the freshly prepared window, then delegates to the
        /// List&lt;Inline&gt; buttons overload for the rest of the setup.
        /// </summary>
        public static IPFXMessageBoxResult ShowProgressBarMessage(List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddProgressBar();
            return Show(messageText, caption, messagebuttons);
        }

        #region With owner

        /// <summary>
        /// Each with-owner overload stores the owner after CheckHasInstance, because a reset there
        /// clears ownerWindow. The inner overloads' own CheckHasInstance calls find hasinstance
        /// true and isopend false, so the owner stays in place.
        /// </summary>
        public static IPFXMessageBoxResult Show(Window owner, string messageText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText);
        }

        public static IPFXMessageBoxResult Show(Window owner, string messageText, string caption)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption);
        }

        public static IPFXMessageBoxResult Show(Window owner, string messageText, string caption, PFXMessageBoxButtons messagebuttons)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons);
        }

        public static IPFXMessageBoxResult Show(Window owner, string messageText, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, messageImage);
        }

        public static IPFXMessageBoxResult Show(Window owner, string messageText, string caption, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messageImage);
        }

        public static IPFXMessageBoxResult Show(Window owner, string messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, messageImage);
        }

        public static IPFXMessageBoxResult Show(Window owner, string messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxDefaultButton defaultButton)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, defaultButton);
        }

        public static IPFXMessageBoxResult Show(Window owner, string messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, PFXMessageBoxDefaultButton defaultButton)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, messageImage, defaultButton);
        }

        #endregion

        /// <summary>
        /// Second terminal overload, for formatted text. Setting Text to null drops any earlier
        /// content before the given inlines are appended in order; the rest matches Show(string).
        /// An exception anywhere in this block is shown in a standard MessageBox and then rethrown
        /// to the caller.
        /// </summary>
        public static IPFXMessageBoxResult Show(List<Inline> messageText)
        {
            try
            {
                pfxMessageBox.CheckHasInstance();
                pfxMessageBox.resultType = PFXMessageBoxResult.None;
               pfxMessageBox.MessageLbl.Text = null;
                // A null list throws here, and the catch below reports and rethrows it.
                foreach (Inline textInline in messageText)
                {
                   
                        pfxMessageBox.MessageLbl.Inlines.Add(textInline);

                    }
                pfxMessageBox.isopend = true;

                if (pfxMessageBox.ownerWindow != null)
                {
                    pfxMessageBox.Owner = pfxMessageBox.ownerWindow;
                }
                else if (Application.Current != null)
                {
                    foreach (Window window in Application.Current.Windows)
                    {
                        if (window.IsActive)
                            pfxMessageBox.Owner = window;
                    }
                }
                pfxMessageBox.ShowDialog();
            }
            catch(Exception exp)
            {
                MessageBox.Show(exp.Message);
                throw;
            }
            return pfxMessageBox;
                    }

        /// <summary>
        /// Same as the string version: Title is set on the current window and the text overload
        /// shows it.
        /// </summary>
        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.Title = caption;
            return Show(messageText);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox._pfxMessageBoxButtons = messagebuttons;
            pfxMessageBox.AddButtons(messagebuttons);
            return Show(messageText, caption);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddImage(messageImage);
            return Show(messageText, caption);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddImage(messageImage);
            return Show(messageText, caption, messagebuttons);
        }

        /// <summary>
        /// Same ordering as the string version: the default choice is stored before the buttons
        /// overload runs AddButtons.
        /// </summary>
        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxDefaultButton defaultButton)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox._isDefaultButton = true;
            pfxMessageBox.DefaultButton = defaultButton;
            return Show(messageText, caption, messagebuttons);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, PFXMessageBoxDefaultButton defaultButton)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox._isDefaultButton = true;
            pfxMessageBox.DefaultButton = defaultButton;
            return Show(messageText, caption, messagebuttons, messageImage);
        }

        #region With owner

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons);
        }


        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messageImage);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, messageImage);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxDefaultButton defaultButton)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, defaultButton);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, PFXMessageBoxDefaultButton defaultButton)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, messageImage, defaultButton);
        }

        #endregion

        #region CustomeButtons

        /// <summary>
        /// Custom buttons take the place of a standard button set. AddCustomeButtons fills the
        /// slots and switches click handling to slot reporting, so resultType stays None and the
        /// caller reads customSelectedButton instead.
        /// </summary>
        public static IPFXMessageBoxResult Show(List<Inline> messageText, List<PFXMessageBoxCustomButtons> customButtonsList)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCustomeButtons(customButtonsList);
            return Show(messageText);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCustomeButtons(customButtonsList);
            return Show(messageText, caption);
        }

        /// <summary>
        /// The image is added here and the custom buttons in the inner overload. The two touch
        /// separate elements, so their order does not change the outcome.
        /// </summary>
        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddImage(messageImage);
            return Show(messageText, caption, customButtonsList);
        }

        #region With owner

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, List<PFXMessageBoxCustomButtons> customButtonsList)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, customButtonsList);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, customButtonsList);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList, PFXMessageBoxImage messageImage)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, customButtonsList, messageImage);
        }

        #endregion

        #endregion

        #region CheckBox Required

        /// <summary>
        /// The checkbox overloads add a checkbox labelled "Don't Show this Dialog" and then
        /// delegate. After the dialog returns, the caller reads IsShowCheckBoxStatus to learn
        /// whether the box was ticked.
        /// </summary>
        public static IPFXMessageBoxResult Show(List<Inline> messageText, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox("Don't Show this Dialog");
            return Show(messageText);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox("Don't Show this Dialog");
            return Show(messageText, caption);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox("Don't Show this Dialog");
            return Show(messageText, caption, messagebuttons);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox("Don't Show this Dialog");
            return Show(messageText, caption, messagebuttons, messageImage);
        }

        /// <summary>
        /// The checkbox is added before the inner overloads store the default button and lay out
        /// the buttons.
        /// </summary>
        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, PFXMessageBoxDefaultButton defaultButton, bool checkbox)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox("Don't Show this Dialog");
            return Show(messageText, caption, messagebuttons, messageImage, defaultButton);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox("Don't Show this Dialog");
            return Show(messageText, caption, customButtonsList);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList, PFXMessageBoxImage messageImage, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox("Don't Show this Dialog");
            return Show(messageText, caption, customButtonsList, messageImage);
        }

        //With Owner

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, checkboxRequired);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, checkboxRequired);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, checkboxRequired);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, messageImage, checkboxRequired);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, PFXMessageBoxDefaultButton defaultButton, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, messageImage, defaultButton, checkboxRequired);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, customButtonsList, checkboxRequired);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList, PFXMessageBoxImage messageImage, bool checkboxRequired)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, customButtonsList, messageImage, checkboxRequired);
        }

      
        #endregion

        #region CheckBox Required & CheckboxText

        /// <summary>
        /// Same as the fixed-text checkbox overloads, except that the checkbox label comes from
        /// checkboxText.
        /// </summary>
        public static IPFXMessageBoxResult Show(List<Inline> messageText, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox(checkboxText);
            return Show(messageText);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox(checkboxText);
            return Show(messageText, caption);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox(checkboxText);
            return Show(messageText, caption, messagebuttons);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox(checkboxText);  
            return Show(messageText, caption, messagebuttons, messageImage);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, PFXMessageBoxDefaultButton defaultButton, bool checkbox, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox(checkboxText);
            return Show(messageText, caption, messagebuttons, messageImage, defaultButton);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox(checkboxText);
            return Show(messageText, caption, customButtonsList);
        }

        public static IPFXMessageBoxResult Show(List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList, PFXMessageBoxImage messageImage, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.AddCheckBox(checkboxText);
            return Show(messageText, caption, customButtonsList, messageImage);
        }

        //With Owner

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, checkboxRequired, checkboxText);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, checkboxRequired, checkboxText);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, checkboxRequired, checkboxText);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, messageImage, checkboxRequired, checkboxText);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, PFXMessageBoxButtons messagebuttons, PFXMessageBoxImage messageImage, PFXMessageBoxDefaultButton defaultButton, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, messagebuttons, messageImage, defaultButton, checkboxRequired, checkboxText);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, customButtonsList, checkboxRequired, checkboxText);
        }

        public static IPFXMessageBoxResult Show(Window owner, List<Inline> messageText, string caption, List<PFXMessageBoxCustomButtons> customButtonsList, PFXMessageBoxImage messageImage, bool checkboxRequired, string checkboxText)
        {
            pfxMessageBox.CheckHasInstance();
            pfxMessageBox.ownerWindow = owner;
            return Show(messageText, caption, customButtonsList, messageImage, checkboxRequired, checkboxText);
        }

        #endregion

        #endregion

        #region Private Methods
        /// <summary>
        /// Places a progress bar with value 100 in column 3 of row 4 of the named grid and gives
        /// that row a fixed height of 21. Nothing happens if the grid is not found or has fewer
        /// than five row definitions; for example, with exactly 4 rows index 4 does not exist, so
        /// no bar is added.
        /// </summary>
        private void AddProgressBar()
        {
            Grid grid = FindName("grdMessageBox") as Grid;
            if (grid != null)
            {
                if (grid.RowDefinitions.Count > 4)
                {
                    grid.RowDefinitions[4].Height = new GridLength(21);
                    PFXProgressBar progress = new PFXProgressBar();
                    progress.Height = 15;
                    progress.Margin = new Thickness(0, 0, 0, 6);
                    // Row 4, column 3 is the same cell that AddCheckBox uses.
                    progress.SetValue(Grid.ColumnProperty, 3);
                    progress.SetValue(Grid.RowProperty, 4);
                    progress.Value = 100;
                    grid.Children.Add(progress);
                }
            }
        }

        /// <summary>
        /// Maps a standard button set onto the three fixed slots. One-button sets use only
        /// ThirdButton, two-button sets use SecondButton and ThirdButton, and three-button sets use
        /// all three. Labels keep their leading underscore, and both MessageResult_Click and the
        /// default-button lookup compare against these exact strings, so any label change must be
        /// matched there. A value not listed changes nothing.
        /// </summary>
        private void AddButtons(PFXMessageBoxButtons button)
        {
            switch (button)
            {
                // OK and Close set the default and focus directly instead of calling
                // EnableTwoButtons, so a requested default button is not consulted for them.
                case PFXMessageBoxButtons.OK:
                    pfxMessageBox.ThirdButton.Content = "_OK";
                    pfxMessageBox.ThirdButton.IsDefault = true;
                    pfxMessageBox.iscancel = false;
                    pfxMessageBox.ThirdButton.Focus();
                    break;

                // Close is both the default and the cancel button, so Enter and Escape each click
                // it. Setting iscancel to true keeps OnKeyDown from also handling Escape.
                case PFXMessageBoxButtons.Close:
                    pfxMessageBox.ThirdButton.Content = "_Close";
                    pfxMessageBox.ThirdButton.IsDefault = true;
                    pfxMessageBox.ThirdButton.IsCancel = true;
                    pfxMessageBox.iscancel = true;
                    pfxMessageBox.ThirdButton.Focus();
                    break;

                // EnableTwoButtons runs only after both labels are set, because it finds the
                // requested default by comparing labels.
                case PFXMessageBoxButtons.OKCancel:
                    pfxMessageBox.SecondButton.Content = "_OK";
                    pfxMessageBox.ThirdButton.Content = "_Cancel";
                    EnableTwoButtons();
                    pfxMessageBox.iscancel = true;
                    pfxMessageBox.ThirdButton.IsCancel = true;
                    break;

                // iscancel stays false, so OnKeyDown still reacts to Escape. EnableTwoButtons
                // marks ThirdButton as the cancel button only when no default was requested.
                case PFXMessageBoxButtons.YesNo:
                    pfxMessageBox.SecondButton.Content = "_Yes";
                    pfxMessageBox.ThirdButton.Content = "_No";
                    EnableTwoButtons();
                    pfxMessageBox.iscancel = false;
                    break;

                case PFXMessageBoxButtons.YesNoCancel:
                    pfxMessageBox.FirstButton.Content = "_Yes";
                    pfxMessageBox.SecondButton.Content = "_No";
                    pfxMessageBox.ThirdButton.Content = "_Cancel";
                    EnableThreeButtons();
                    pfxMessageBox.iscancel = true;
                    pfxMessageBox.ThirdButton.IsCancel = true;
                    break;

                case PFXMessageBoxButtons.SaveDontSave:
                    pfxMessageBox.SecondButton.Content = "_Save";
                    pfxMessageBox.ThirdButton.Content = "_Don't Save";
                    EnableTwoButtons();
                    pfxMessageBox.iscancel = false;
                    break;

                case PFXMessageBoxButtons.SaveDontSaveCancel:
                    pfxMessageBox.FirstButton.Content = "_Save";
                    pfxMessageBox.SecondButton.Content = "_Don't Save";
                    // MessageResult_Click accepts labels without the underscore and parses
                    // "Cancel" unchanged.
                    pfxMessageBox.ThirdButton.Content = "Cancel";
                    EnableThreeButtons();
                    pfxMessageBox.iscancel = true;
                    pfxMessageBox.ThirdButton.IsCancel = true;
                    break;

                case PFXMessageBoxButtons.RemoveDontRemove:
                    pfxMessageBox.SecondButton.Content = "_Remove";
                    pfxMessageBox.ThirdButton.Content = "_Don't Remove";
                    EnableTwoButtons();
                    pfxMessageBox.iscancel = false;
                    break;

                case PFXMessageBoxButtons.RemoveCancel:
                    pfxMessageBox.SecondButton.Content = "_Remove";
                    pfxMessageBox.ThirdButton.Content = "_Cancel";
                    EnableTwoButtons();
                    pfxMessageBox.ThirdButton.IsCancel = true;
                    pfxMessageBox.iscancel = true;
                    break;

                case PFXMessageBoxButtons.RemoveDontRemoveCancel:
                    pfxMessageBox.FirstButton.Content = "_Remove";
                    pfxMessageBox.SecondButton.Content = "_Don't Remove";
                    pfxMessageBox.ThirdButton.Content = "_Cancel";
                    EnableThreeButtons();
                    pfxMessageBox.iscancel = true;
                    pfxMessageBox.ThirdButton.IsCancel = true;
                    break;

                case PFXMessageBoxButtons.DeleteDontDelete:
                    pfxMessageBox.SecondButton.Content = "_Delete";
                    pfxMessageBox.ThirdButton.Content = "_Don't Delete";
                    EnableTwoButtons();
                    pfxMessageBox.iscancel = false;
                    break;

                case PFXMessageBoxButtons.DeleteCancel:
                    pfxMessageBox.SecondButton.Content = "_Delete";
                    pfxMessageBox.ThirdButton.Content = "_Cancel";
                    EnableTwoButtons();
                    pfxMessageBox.iscancel = true;
                    pfxMessageBox.ThirdButton.IsCancel = true;
                    break;

                case PFXMessageBoxButtons.DeleteDontDeleteCancel:
                    pfxMessageBox.FirstButton.Content = "_Delete";
                    pfxMessageBox.SecondButton.Content = "_Don't Delete";
                    pfxMessageBox.ThirdButton.Content = "_Cancel";
                    EnableThreeButtons();
                    pfxMessageBox.ThirdButton.IsCancel = true;
                    pfxMessageBox.iscancel = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Shows two buttons in SecondButton and ThirdButton. It is reached through
        /// pfxMessageBox.AddButtons, so this and pfxMessageBox are the same window here. With a
        /// requested default, the button whose label matches becomes the default and gets focus; if
        /// nothing matches, no button is default. Without a request, SecondButton is the default
        /// and ThirdButton the cancel button.
        /// </summary>
        private void EnableTwoButtons()
        {
            // Cleared first so that only the button chosen below ends up as the default.
            pfxMessageBox.FirstButton.IsDefault = false;
            pfxMessageBox.SecondButton.IsDefault = false;
            pfxMessageBox.ThirdButton.IsDefault = false;
            if (IsDefaultButton)
            {
                // For example, a DefaultButton named Yes gives "_Yes", which matches SecondButton
                // under YesNo.
                string defaultButton = "_" + DefaultButton.ToString();
                if (pfxMessageBox.SecondButton.Content.ToString() == defaultButton)
                {
                    pfxMessageBox.SecondButton.IsDefault = true;
                    pfxMessageBox.SecondButton.Focus();
                }
                if (pfxMessageBox.ThirdButton.Content.ToString() == defaultButton)
                {
                    pfxMessageBox.ThirdButton.IsDefault = true;
                    pfxMessageBox.ThirdButton.Focus();
                }
            }
            else
            {
                pfxMessageBox.SecondButton.IsDefault = true;
                pfxMessageBox.SecondButton.Focus();
                pfxMessageBox.ThirdButton.IsCancel = true;
            }
            // Hidden keeps FirstButton's layout space, unlike the Collapsed state that the Closing
            // handler sets.
            pfxMessageBox.SecondButton.Visibility = Visibility.Visible;
            pfxMessageBox.FirstButton.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Works like EnableTwoButtons for three slots, but the lookup is an else-if chain, so the
        /// first slot with a matching label wins. Without a requested default, FirstButton is the
        /// default and ThirdButton the cancel button. FirstButton and SecondButton are made
        /// visible; ThirdButton keeps its current visibility.
        /// </summary>
        private void EnableThreeButtons()
        {
            pfxMessageBox.FirstButton.IsDefault = false;
            pfxMessageBox.SecondButton.IsDefault = false;
            pfxMessageBox.ThirdButton.IsDefault = false;
            if (IsDefaultButton)
            {
                string defaultButton = "_" + DefaultButton.ToString();
                if (pfxMessageBox.FirstButton.Content.ToString() == defaultButton)
                {
                    pfxMessageBox.FirstButton.IsDefault = true;
                    pfxMessageBox.FirstButton.Focus();
                }
                else if (pfxMessageBox.SecondButton.Content.ToString() == defaultButton)
                {
                    pfxMessageBox.SecondButton.IsDefault = true;
                    pfxMessageBox.SecondButton.Focus();
                }
                else if (pfxMessageBox.ThirdButton.Content.ToString() == defaultButton)
                {
                    pfxMessageBox.ThirdButton.IsDefault = true;
                    pfxMessageBox.ThirdButton.Focus();
                }
            }
            else
            {
                pfxMessageBox.FirstButton.IsDefault = true;
                pfxMessageBox.FirstButton.Focus();
                pfxMessageBox.ThirdButton.IsCancel = true;
            }
            pfxMessageBox.SecondButton.Visibility = Visibility.Visible;
            pfxMessageBox.FirstButton.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Sets MessageIcon from the chosen image kind. The standard kinds convert a System.Drawing
        /// system icon handle into a WPF BitmapSource, Stop reuses the Error icon, and Trash,
        /// SplitReturn and TaxCaution load image files through AddIcon. The icon is made visible
        /// whenever a source was set.
        /// </summary>
        private void AddImage(PFXMessageBoxImage messageBoxImageType)
        {
            // Clearing first means a kind with no matching branch below leaves the icon empty.
            MessageIcon.Source = null;
            if (messageBoxImageType != PFXMessageBoxImage.None)
            {
                if (messageBoxImageType == PFXMessageBoxImage.Asterisk)
                {
                    // Int32Rect.Empty and null sizing options convert the whole icon at its own
                    // size.
                    MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Asterisk.Handle, Int32Rect.Empty, null);
                }
                if (messageBoxImageType == PFXMessageBoxImage.Error)
                {
                    MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Error.Handle, Int32Rect.Empty, null);
                }
                if (messageBoxImageType == PFXMessageBoxImage.Exclamation)
                {
                    MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Exclamation.Handle, Int32Rect.Empty, null);
                }
                if (messageBoxImageType == PFXMessageBoxImage.Hand)
                {
                    MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Hand.Handle, Int32Rect.Empty, null);
                }
                if (messageBoxImageType == PFXMessageBoxImage.Information)
                {
                    MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Information.Handle, Int32Rect.Empty, null);
                }
                if (messageBoxImageType == PFXMessageBoxImage.Question)
                {
                    MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Question.Handle, Int32Rect.Empty, null);
                }
                if (messageBoxImageType == PFXMessageBoxImage.Stop)
                {
                    MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Error.Handle, Int32Rect.Empty, null);
                }
                if (messageBoxImageType == PFXMessageBoxImage.Warning)  
                {
                    MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Warning.Handle, Int32Rect.Empty, null);
                }
                if (messageBoxImageType == PFXMessageBoxImage.Trash)
                {
                    AddIcon(uriSourcePath);
                }
                if (messageBoxImageType == PFXMessageBoxImage.SplitReturn)
                {
                    AddIcon(uriSplitSourcePath);
                }

                if (messageBoxImageType == PFXMessageBoxImage.TaxCaution)
                {
                    AddIcon(uriCaution_Or_WarningSourcePath);
                }
            }
            else
            {
                MessageIcon.Visibility = Visibility.Visible;
            }
            if (MessageIcon.Source != null)
            {
                MessageIcon.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// These relative paths resolve against the assembly folder that AddIcon makes current just
        /// before it resolves them.
        /// </summary>
        private const string uriSourcePath = ".\\images\\trash_16.png";
        private const string uriSplitSourcePath = ".\\images\\split_tax_return_16.png";
        private const string uriCaution_Or_WarningSourcePath = ".\\images\\caution_or_warning_32.png";
        /// <summary>
        /// Loads an image file relative to the executing assembly's folder. It first sets the
        /// process-wide current directory to that folder, which also changes how every later
        /// relative path in the process resolves. GetFullPath then turns the relative path into an
        /// absolute file URI. A load failure is written to the console and rethrown, so it escapes
        /// the Show call before the dialog opens.
        /// </summary>
        private void AddIcon(string urisourcepath)
        {
            Directory.SetCurrentDirectory((Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\").Substring(6));
            BitmapImage bitmapSource = new BitmapImage();
            UriBuilder uriBuilder = new UriBuilder(new Uri(Path.GetFullPath(urisourcepath)));
            bitmapSource.BeginInit();
            bitmapSource.UriSource = uriBuilder.Uri;
            try
            {
                // EndInit completes the BitmapImage setup with the URI, so errors about the file
                // surface from this call.
                bitmapSource.EndInit();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
            MessageIcon.Source = bitmapSource;
        }

        /// <summary>
        /// Marks the window as using custom buttons even for a null or empty list, then fills the
        /// slots from the right. One item goes to ThirdButton, two go to SecondButton and
        /// ThirdButton, and three fill all slots in order. Lists of any other length assign
        /// nothing, and slots that are not filled keep their current state.
        /// </summary>
        private void AddCustomeButtons(List<PFXMessageBoxCustomButtons> buttonList)
        {
            IsCustomButtons = true;
            if (buttonList != null)
            {
                if (buttonList.Count >= 1)
                {
                    if (buttonList.Count == 3)
                    {
                        SetValuesCustomeButtons(FirstButton, buttonList[0]);
                        SetValuesCustomeButtons(SecondButton, buttonList[1]);
                        SetValuesCustomeButtons(ThirdButton, buttonList[2]);
                    }
                    else if (buttonList.Count == 2)
                    {
                        SetValuesCustomeButtons(SecondButton, buttonList[0]);
                        SetValuesCustomeButtons(ThirdButton, buttonList[1]);
                    }
                    else if (buttonList.Count == 1)
                    {
                        SetValuesCustomeButtons(ThirdButton, buttonList[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the caption and the default and cancel flags onto a slot and shows it. The
        /// caption is never parsed later, because custom clicks report the slot instead.
        /// </summary>
        private void SetValuesCustomeButtons(PFXButton button, PFXMessageBoxCustomButtons customeButton)
        {
            button.Content = customeButton.Caption;
            button.IsDefault = customeButton.IsDefault;
            button.IsCancel = customeButton.IsCancel;
            button.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Decides whether the shared window can be reused. The first call keeps the instance from
        /// the static initializer. Later, once a window has closed (hasinstance false) or is open
        /// (isopend true), a new one replaces it, because a closed window cannot be shown again.
        /// While hasinstance is true and isopend is false the call does nothing, which lets the
        /// nested overloads call it repeatedly without losing their settings.
        /// </summary>
        private void CheckHasInstance()
        {
            if (!pfxMessageBox.hasinstance || pfxMessageBox.isopend)
            {
                // Keep the initial instance on first use
                if (!_isFirstTime)
                {
                    pfxMessageBox = null;
                    pfxMessageBox = new PFXMessageBoxN();
                }
                _isFirstTime = false;
                pfxMessageBox.hasinstance = true;
                // A reset clears the owner, which is why callers assign ownerWindow only after
                // this call.
                pfxMessageBox.ownerWindow = null;
                pfxMessageBox.isopend = false;
            }
        }
        
        #endregion

        /// <summary>
        /// Turns the clicked button into a result and closes the dialog. Custom buttons report
        /// their slot and leave resultType as None. The three "Don't" labels are mapped explicitly.
        /// Any other label has its leading underscore stripped and is parsed case-insensitively as
        /// a PFXMessageBoxResult name; for example, "_Yes" becomes "Yes" and then Yes. A label with
        /// no matching name makes Enum.Parse throw ArgumentException, which is rethrown, and an
        /// empty label fails in Substring.
        /// </summary>
        private void MessageResult_Click(object sender, RoutedEventArgs e)
        {
            PFXButton btn = sender as PFXButton;
            if (IsCustomButtons)
            {
                // Any button that is neither FirstButton nor SecondButton counts as the third
                // slot.
                if (btn.Equals(FirstButton))
                {
                    pfxMessageBox.customSelectedButton = PFXMessageBoxSelectedCustomButton.First;
                }
                else if (btn.Equals(SecondButton))
                {
                    pfxMessageBox.customSelectedButton = PFXMessageBoxSelectedCustomButton.Second;
                }
                else
                {
                    pfxMessageBox.customSelectedButton = PFXMessageBoxSelectedCustomButton.Third;
                }
            }
            else
            {
                try
                {
                    // These labels contain an apostrophe and a space, which an enum name cannot
                    // contain, so they are handled before the parse.
                    if (btn.Content.ToString() == "_Don't Save" || btn.Content.ToString() == "_Don't Remove" || btn.Content.ToString() == "_Don't Delete")
                    {
                        if (btn.Content.ToString() == "_Don't Save")
                        {
                            pfxMessageBox.resultType = PFXMessageBoxResult.DontSave;
                        }
                        if (btn.Content.ToString() == "_Don't Remove")
                        {
                            pfxMessageBox.resultType = PFXMessageBoxResult.DontRemove;
                        }
                        if (btn.Content.ToString() == "_Don't Delete")
                        {
                            pfxMessageBox.resultType = PFXMessageBoxResult.DontDelete;
                        }
                    }
                    else
                    {
                        string buttontext = btn.Content.ToString();
                        string messageBoxResultString = string.Empty;
                        if (buttontext.Substring(0, 1).Equals("_"))
                        {
                            messageBoxResultString = buttontext.Substring(1, buttontext.Length - 1);
                        }
                        else
                        {
                            messageBoxResultString = buttontext;
                        }
                        pfxMessageBox.resultType = (PFXMessageBoxResult)Enum.Parse(typeof(PFXMessageBoxResult), messageBoxResultString, true);
                    }
                    // Setting the slot to None marks this as a standard result rather than a
                    // custom one.
                    pfxMessageBox.customSelectedButton = PFXMessageBoxSelectedCustomButton.None;
                }
                catch
                {
                    throw;
                }
            }
            // Close raises Closing, which resets the layout; ShowDialog then returns inside Show.
            Close();
        }

        /// <summary>
        /// Detaches the owner once the window has closed, so the closed window no longer points at
        /// it.
        /// </summary>
        private void PFXMessageBoxN_Closed(object sender, EventArgs e)
        {
            this.Owner = null;
        }

        /// <summary>
        /// Handles both Checked and Unchecked. A null IsChecked counts as unchecked.
        /// </summary>
        private void MessageCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            PFXCheckBox chkbx = sender as PFXCheckBox;
            if (chkbx != null)
            {
                if (chkbx.IsChecked == true)
                {
                    // The status follows the checkbox, so unchecking before closing clears it.
                    pfxMessageBox.IsShowCheckBoxStatus = true;
                }
                else
                {
                    pfxMessageBox.IsShowCheckBoxStatus = false;
                }
            }
        }

        /// <summary>
        /// Outcome properties that the caller reads through the returned instance. The Closing
        /// handler does not touch them, so they keep their values after the close.
        /// </summary>
        public PFXMessageBoxResult resultType { get; set; }
        public bool IsShowCheckBoxStatus { get;  set; }
        public PFXMessageBoxSelectedCustomButton customSelectedButton { get; set; }

        /// <summary>
        /// Puts the window back into the one-button OK layout and clears the owner, caption and
        /// state flags. Setting hasinstance to false makes the next CheckHasInstance build a new
        /// window. The result properties are left as they are, so the caller can still read them
        /// after ShowDialog returns.
        /// </summary>
        private void PFXMessageBox_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SecondButton.Visibility = System.Windows.Visibility.Collapsed;
            FirstButton.Visibility = System.Windows.Visibility.Collapsed;
            ThirdButton.Content = "_OK";
            MessageIcon.Visibility = System.Windows.Visibility.Collapsed;

            ownerWindow = null;
            Title = "";
            hasinstance = false;
            isopend = false;
            iscancel = false;
        }
        /// <summary>
        /// Adds a new checkbox in row 4, column 3 of grdMessageBox, the same cell AddProgressBar
        /// uses. It resets the status to false, so the status turns true only when the user ticks
        /// the box.
        /// </summary>
        private void AddCheckBox(string content)
        {
            PFXCheckBox chkbox = new PFXCheckBox();
            chkbox.IsChecked = false;
            chkbox.Content = content;
            // The handler is attached to Checked and Unchecked, so IsShowCheckBoxStatus follows
            // the tick.
            chkbox.Checked += MessageCheckBox_Checked;
            chkbox.Unchecked += MessageCheckBox_Checked;
            Grid.SetColumn(chkbox, 3);
            Grid.SetRow(chkbox, 4);
            grdMessageBox.Children.Add(chkbox);
            pfxMessageBox.IsShowCheckBoxStatus = false;
        }

        /// <summary>
        /// Does anything only when an explicit owner was given. ShowDialog disables the
        /// application's other windows; this handler passes the handle of every application window
        /// other than the dialog and its owner to Utility.EnableWindow with true.
        /// </summary>
        private void PFXMessageBoxN_Loaded(object sender, RoutedEventArgs e)
        {
            if (Application.Current != null && Application.Current.Windows != null && ownerWindow != null)
            {
                foreach (Window item in Application.Current.Windows)
                {
                    if (item != this && item != ownerWindow)
                    {
                        WindowInteropHelper helperOwner = new WindowInteropHelper(item);
                        Utility.EnableWindow(helperOwner.Handle, true);
                    }
                }
            }
        }
        /// <summary>
        /// Escape closes the dialog with result None unless AddButtons set iscancel; in that case
        /// Escape is left to the cancel button. This override handles no other keys.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!iscancel && e.Key == Key.Escape)
            {
                pfxMessageBox.resultType = PFXMessageBoxResult.None;
                e.Handled = true;
                Close();
            }
        }
    }
}
