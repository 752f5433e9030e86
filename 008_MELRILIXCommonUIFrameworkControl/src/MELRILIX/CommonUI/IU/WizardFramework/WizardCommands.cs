/*
 * Defines the routed commands a Wizard responds to and binds them at class level in the static
 * constructor, so every Wizard instance handles them without its own CommandBindings. Each execute
 * handler turns its command into a Wizard routed event: Back, Finish, Cancel, Close or
 * OptionalCommand1. Next and Last instead raise SelectedPageChangingEvent, which a handler can
 * veto, then move the selection through SelectPage. The back, next/last and cancel CanExecute
 * checks read three static flags shared by all wizards in the process, so setting one flag affects
 * every Wizard at once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MELRILIX.CommonUI.IU.WizardFramework
{
    /// <summary>
    /// Standard routed commands for wizard pages, bound at class level to every Wizard.
    /// </summary>
    public class WizardCommands
    {
        #region Class Members

        /// <summary>
        /// Each command field is assigned exactly once, in the static constructor, and is only
        /// exposed through a read-only property.
        /// </summary>
        private static readonly RoutedCommand _cmdCancelCommand;
        private static readonly RoutedCommand _cmdCloseCommand;
        private static readonly RoutedCommand _cmdFinishCommand;

        private static readonly RoutedCommand _cmdHelpCommmand;

        private static readonly RoutedCommand _cmdLastPageCommand;
        private static readonly RoutedCommand _cmdNextPageCommand;
        private static readonly RoutedCommand _cmdOptionalCommand1;
        private static readonly RoutedCommand _cmdPreviousPageCommand;
        /// <summary>
        /// These flags start as false, so Previous, Next, Last and Cancel report CanExecute false
        /// until code sets the matching property to true.
        /// </summary>
        private static bool _isBackButtonEnabled;
        private static bool _isNextButtonEnabled;
        private static bool _isCancelButtonEnabled;
        
        #endregion

        #region Constructor

        /// <summary>
        /// Each command is created before its binding because the binding reads the property, which
        /// returns the field; a binding built first would get null, and CommandBinding throws
        /// ArgumentNullException on a null command.
        /// </summary>
        static WizardCommands()
        {
            _cmdCancelCommand = new RoutedCommand("CancelCommand", typeof(Wizard));
            // Cancel's availability is decided by CanCancelExecuteHandler, that is, by
            // IsCancelButtonEnabled.
            CommandManager.RegisterClassCommandBinding(typeof(Wizard), new CommandBinding(CancelCommand, CancelCmdExecuted, CanCancelExecuteHandler));

            _cmdHelpCommmand = new RoutedCommand("HelpCommmand", typeof(Wizard));
            // Help, OptionalCommand1, Finish and Close are bound without a CanExecute handler, so
            // none of the static flags gate them.
            CommandManager.RegisterClassCommandBinding(typeof(Wizard), new CommandBinding(HelpCommand, HelpCmdExecuted));
            
            _cmdOptionalCommand1 = new RoutedCommand("OptionalCommand1", typeof(Wizard));
            CommandManager.RegisterClassCommandBinding(typeof(Wizard), new CommandBinding(OptionalCommand1, Optional1CmdExecuted));

            
            _cmdPreviousPageCommand = new RoutedCommand("PreviousPageCommand", typeof(Wizard));
            // Alt+Left is the only key gesture defined here; the other commands have none.
            KeyGesture k = new KeyGesture(Key.Left, ModifierKeys.Alt);
            _cmdPreviousPageCommand.InputGestures.Add(k);
            CommandManager.RegisterClassCommandBinding(typeof(Wizard), new CommandBinding(PreviousPageCommand, PreviousCmdExecuted, CanExecuteBackHandler));

            _cmdNextPageCommand = new RoutedCommand("NextPageCommand", typeof(Wizard));
            // Next and Last share CanExecuteHandler, so both are enabled or disabled together by
            // IsNextButtonEnabled.
            CommandManager.RegisterClassCommandBinding(typeof(Wizard), new CommandBinding(NextPageCommand, NextCmdExecuted, CanExecuteHandler));

            _cmdLastPageCommand = new RoutedCommand("LastPageCommand", typeof(Wizard));
            CommandManager.RegisterClassCommandBinding(typeof(Wizard), new CommandBinding(LastPageCommand, LastCmdExecuted, CanExecuteHandler));

            _cmdFinishCommand = new RoutedCommand("FinishCommand", typeof(Wizard));
            CommandManager.RegisterClassCommandBinding(typeof(Wizard), new CommandBinding(FinishCommand, FinishCmdExecuted));
            
            _cmdCloseCommand = new RoutedCommand("CloseCommand", typeof(Wizard));
            CommandManager.RegisterClassCommandBinding(typeof(Wizard), new CommandBinding(CloseCommand, CloseCmdExecuted));
        }

        #endregion

        #region Properties

        /// <summary>
        ///If back button is able to recieve events
        /// </summary>
        public static bool IsBackButtonEnabled
        {
            // Setting a flag raises no notification here; bound controls see the new value the
            // next time WPF queries CanExecute.
            get { return WizardCommands._isBackButtonEnabled; }
            set { WizardCommands._isBackButtonEnabled = value; }
        }
        /// <summary>
        /// If next button is able to recieve events
        /// </summary>
        public static bool IsNextButtonEnabled
        {
            get { return WizardCommands._isNextButtonEnabled; }
            set { WizardCommands._isNextButtonEnabled = value; }
        }
        /// <summary>
        /// if cancel button is able to receieve events
        /// </summary>
        public static bool IsCancelButtonEnabled
        {
            get { return WizardCommands._isCancelButtonEnabled; }
            set { WizardCommands._isCancelButtonEnabled = value; }
        }

        public static RoutedCommand NextPageCommand
        {
            get { return _cmdNextPageCommand; }
        }
        public static RoutedCommand LastPageCommand
        {
            get { return _cmdLastPageCommand; }
        }
        public static RoutedCommand PreviousPageCommand
        {
            get { return _cmdPreviousPageCommand; }
        }
        public static RoutedCommand CancelCommand
        {
            get { return _cmdCancelCommand; }
        }
        public static RoutedCommand CloseCommand
        {
            get { return _cmdCloseCommand; }
        }
        public static RoutedCommand FinishCommand
        {
            get { return _cmdFinishCommand; }
        }

        public static RoutedCommand HelpCommand
        {
            get { return _cmdHelpCommmand; }
        }

        public static RoutedCommand OptionalCommand1
        {
            get { return _cmdOptionalCommand1; }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The sender is ignored, so the answer is the same for every Wizard.
        /// </summary>
        private static void CanExecuteBackHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _isBackButtonEnabled;
        }

        private static void CanCancelExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _isCancelButtonEnabled;
        }


        private static void PreviousCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {

            Wizard wzd = sender as Wizard;
            if (wzd == null)
                return;

            try
            {
                RoutedEventArgs evt = new RoutedEventArgs(Wizard.BackEvent, wzd);
                wzd.RaiseEvent(evt);
            }
            finally
            {
                // The finally block restores the arrow cursor even if a Back handler throws.
                wzd.Cursor = Cursors.Arrow;
            }
        }

        private static void CanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            Wizard wzd = sender as Wizard;
            FindAncestor<BasicWizard>(wzd);

            // Marking the query handled makes this flag the final answer for both Next and Last.
            e.CanExecute = _isNextButtonEnabled;
            e.Handled = true;
        }

        /// <summary>
        /// Walks the logical Parent chain upward. It returns the starting node itself when it is
        /// already a T, and null once a Parent is not a FrameworkElement. For example, a Wizard
        /// inside a BasicWizard resolves in two steps.
        /// </summary>
        private static T FindAncestor<T>(FrameworkElement startingNode) where T : FrameworkElement
        {
            if (startingNode == null) return null;
            if (startingNode is T) return (T)startingNode;
            return FindAncestor<T>(startingNode.Parent as FrameworkElement);
        }

        /// <summary>
        /// Returns without doing anything when there is no selected page or the page has no
        /// NextPage, so a missing target is treated as having nowhere to go.
        /// </summary>
        private static void NextCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {

            Wizard wzd = sender as Wizard;
            if (wzd == null) return;

            FindAncestor<BasicWizard>(wzd);
            if (wzd.SelectedPage == null)
                return;
            if (
                wzd.SelectedPage.NextPage == null
                )
            {
                return;
            }
            wzd.Cursor = Cursors.Wait;
            if (!e.Handled)
            {
                //none of the above cases handled, so lets bubble to the wizard
                e.Source = wzd;
                // The command's own args are reused as SelectedPageChanging args with the wizard
                // as source; a handler that sets Handled on them vetoes the move.
                e.RoutedEvent = Wizard.SelectedPageChangingEvent;

                wzd.RaiseEvent(e);

            }

            // A vetoed move puts the cursor back and keeps the page.
            if (e.Handled)
            {
                wzd.Cursor = Cursors.Arrow;
                return;
            }

            // The target is resolved in this order: a WizardPage object is used directly. A value
            // whose ToString parses as an int is used as an index into Items, for example 3 or "3"
            // gives Items[3]. Any other string is passed to GetWizardPage. Anything else passes
            // the current SelectedIndex to GetWizardPage.
            WizardPage pg;
            if (wzd.SelectedPage.NextPage is WizardPage)
            {
                pg = (WizardPage)wzd.SelectedPage.NextPage;
                SelectPage(wzd, pg);
            }
            else
            {
                if (int.TryParse(wzd.SelectedPage.NextPage.ToString(), out int i))
                {
                    // The parsed index must fall within Items and point at a WizardPage; otherwise
                    // the indexer or the cast throws.
                    pg = (WizardPage)wzd.Items[i];
                    SelectPage(wzd, pg);

                }
                else if (wzd.SelectedPage.NextPage is string)
                {
                    pg = wzd.GetWizardPage((string)wzd.SelectedPage.NextPage);
                    SelectPage(wzd, pg);
                }
                else
                {
                    pg = wzd.GetWizardPage(wzd.SelectedIndex);
                    SelectPage(wzd, pg);
                }
            }
            wzd.Cursor = Cursors.Arrow;
        }


        /// <summary>
        /// Mirrors NextCmdExecuted, but reads SelectedPage.LastPage, is enabled by the same next
        /// flag, and follows the same veto and resolution rules.
        /// </summary>
        private static void LastCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {

            Wizard wzd = sender as Wizard;
            if (wzd == null) return;

            FindAncestor<BasicWizard>(wzd);
            if (wzd.SelectedPage == null)
                return;
            if (
                wzd.SelectedPage.LastPage == null
                )
            {
                return;
            }
            wzd.Cursor = Cursors.Wait;
            if (!e.Handled)
            {
                //none of the above cases handled, so lets bubble to the wizard
                e.Source = wzd;
                e.RoutedEvent = Wizard.SelectedPageChangingEvent;

                wzd.RaiseEvent(e);

            }

            if (e.Handled)
            {
                wzd.Cursor = Cursors.Arrow;
                return;
            }

            WizardPage pg;
            if (wzd.SelectedPage.LastPage is WizardPage)
            {
                pg = (WizardPage)wzd.SelectedPage.LastPage;
                SelectPage(wzd, pg);
            }
            else
            {
                // Because the int check comes first, a string such as "0" is taken as index 0, not
                // passed to GetWizardPage.
                if (wzd.SelectedPage.LastPage != null && int.TryParse(wzd.SelectedPage.LastPage.ToString(), out int i))
                {
                    pg = (WizardPage)wzd.Items[i];
                    SelectPage(wzd, pg);

                }
                else if (wzd.SelectedPage.LastPage is string)
                {
                    pg = wzd.GetWizardPage((string)wzd.SelectedPage.LastPage);
                    SelectPage(wzd, pg);
                }
                else
                {
                    pg = wzd.GetWizardPage(wzd.SelectedIndex);
                    SelectPage(wzd, pg);
                }
            }
            wzd.Cursor = Cursors.Arrow;
        }


        /// <summary>
        /// This method is public, so callers can change the page directly, bypassing the veto; it
        /// raises only SelectedPageChangedEvent, never SelectedPageChangingEvent. It does nothing
        /// when either argument is null.
        /// </summary>
        public static void SelectPage(Wizard wz, WizardPage pg)
        {
            if (pg == null || wz == null)
                return;
            wz.Cursor = Cursors.Wait;
            // The new page is set before SelectedPageChangedEvent is raised, so handlers of that
            // event already see the new selection.
            wz.SetSelectedPage(pg);
            RoutedEventArgs r = new RoutedEventArgs(Wizard.SelectedPageChangedEvent, wz);
            r.Handled = false;
            wz.RaiseEvent(r);
            wz.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Finish is not gated by any flag; it raises FinishEvent under a wait cursor whenever the
        /// command runs on a Wizard.
        /// </summary>
        private static void FinishCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Wizard wzd = sender as Wizard;
            if (wzd != null)
            {
                wzd.Cursor = Cursors.Wait;
                RoutedEventArgs evt = new RoutedEventArgs(Wizard.FinishEvent, wzd);
                wzd.RaiseEvent(evt);
                wzd.Cursor = Cursors.Arrow;
            }
        }
        private static void HelpCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }
        /// <summary>
        /// The finally block puts the cursor back even when an OptionalCommand1Event handler throws.
        /// </summary>
        private static void Optional1CmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Wizard wzd = sender as Wizard;
            try
            {
                if (wzd != null)
                {
                wzd.Cursor = Cursors.Wait;

                    RoutedEventArgs evt = new RoutedEventArgs(Wizard.OptionalCommand1Event, wzd);
                    wzd.RaiseEvent(evt);
                }
            }
            finally
            {
                if (wzd != null)
                    wzd.Cursor = Cursors.Arrow;
            }

        }
        /// <summary>
        /// Raises CancelEvent only when the command reaches a Wizard; whether the command can run
        /// at all is decided by IsCancelButtonEnabled.
        /// </summary>
        private static void CancelCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Wizard wzd = sender as Wizard;
            if (wzd != null)
            {
                RoutedEventArgs evt = new RoutedEventArgs(Wizard.CancelEvent, wzd);
                wzd.RaiseEvent(evt);
            }
        }
        /// <summary>
        /// Close has no CanExecute handler, so it raises CloseEvent regardless of the button flags.
        /// </summary>
        private static void CloseCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Wizard wzd = sender as Wizard;
            if (wzd != null)
            {
                RoutedEventArgs evt = new RoutedEventArgs(Wizard.CloseEvent, wzd);
                wzd.RaiseEvent(evt);
            }
        }

        #endregion
    }
}
