/*
 * Holds the Wizard's button state, captions and left-navigation selection. Button flags and
 * captions are dependency properties built by two helpers. The Back, Next and Cancel flags copy
 * each new value into static WizardCommands flags and then ask WPF to re-check command
 * availability; the other flags only store their value. A left-navigation choice passes a disable
 * check and a cancellable event before the page goes to WizardCommands.SelectPage. The brand and
 * title texts are static and shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace MELRILIX.CommonUI.IU.WizardFramework
{
    /// <summary>
    /// The button state, captions and titles that the wizard windows (022) set: the template shows the
    /// Visible and Text values; Back, Next and Cancel enable through WizardCommands' flags, Finish directly.
    /// </summary>
    public partial class Wizard
    {
        public static readonly RoutedEvent HelpEvent = Register("Help");

        /// <summary>
        /// The WizardCommands flags are static, so the last Wizard to change one of these sets it
        /// for all wizards. The callback fires only on a change, so the default false is never
        /// pushed into WizardCommands.
        /// </summary>
        public static readonly DependencyProperty BackButtonEnabledProperty = Flag("BackButtonEnabled", false, v => WizardCommands.IsBackButtonEnabled = v);
        public static readonly DependencyProperty NextButtonEnabledProperty = Flag("NextButtonEnabled", false, v => WizardCommands.IsNextButtonEnabled = v);
        public static readonly DependencyProperty CancelButtonEnabledProperty = Flag("CancelButtonEnabled", false, v => WizardCommands.IsCancelButtonEnabled = v);
        /// <summary>
        /// With a null callback, a change to this flag reaches no command state and triggers no
        /// requery.
        /// </summary>
        public static readonly DependencyProperty FinishButtonEnabledProperty = Flag("FinishButtonEnabled", true, null);
        public static readonly DependencyProperty BackButtonVisibleProperty = Flag("BackButtonVisible", true, null);
        public static readonly DependencyProperty CancelButtonVisibleProperty = Flag("CancelButtonVisible", true, null);
        public static readonly DependencyProperty FinishButtonVisibleProperty = Flag("FinishButtonVisible", true, null);
        /// <summary>
        /// The underscore makes the next letter the access key, so "_Next" answers to Alt+N.
        /// </summary>
        public static readonly DependencyProperty NextButtonTextProperty = Text("NextButtonText", "_Next");
        public static readonly DependencyProperty BackButtonTextProperty = Text("BackButtonText", "_Back");
        public static readonly DependencyProperty CancelButtonTextProperty = Text("CancelButtonText", "_Cancel");

        /// <summary>Brand and title texts shared by every wizard of the process.</summary>
        public static string ProductBrandBaseText { get; set; }

        public static string ProductBrandFxText { get; set; }

        public static string WindowTitleBaseText { get; set; }

        public static string ApplicationTitleBaseText { get; set; }

        public event RoutedEventHandler Help { add { AddHandler(HelpEvent, value); } remove { RemoveHandler(HelpEvent, value); } }

        /// <summary>Raised when a page is chosen in the left navigation; a handler may cancel it.</summary>
        public event CancelEventHandler LeftNavChanged;

        public bool BackButtonEnabled { get { return (bool)GetValue(BackButtonEnabledProperty); } set { SetValue(BackButtonEnabledProperty, value); } }

        public bool NextButtonEnabled { get { return (bool)GetValue(NextButtonEnabledProperty); } set { SetValue(NextButtonEnabledProperty, value); } }

        public bool CancelButtonEnabled { get { return (bool)GetValue(CancelButtonEnabledProperty); } set { SetValue(CancelButtonEnabledProperty, value); } }

        public bool FinishButtonEnabled { get { return (bool)GetValue(FinishButtonEnabledProperty); } set { SetValue(FinishButtonEnabledProperty, value); } }

        public bool BackButtonVisible { get { return (bool)GetValue(BackButtonVisibleProperty); } set { SetValue(BackButtonVisibleProperty, value); } }

        public bool CancelButtonVisible { get { return (bool)GetValue(CancelButtonVisibleProperty); } set { SetValue(CancelButtonVisibleProperty, value); } }

        public bool FinishButtonVisible { get { return (bool)GetValue(FinishButtonVisibleProperty); } set { SetValue(FinishButtonVisibleProperty, value); } }

        public string NextButtonText { get { return (string)GetValue(NextButtonTextProperty); } set { SetValue(NextButtonTextProperty, value); } }

        public string BackButtonText { get { return (string)GetValue(BackButtonTextProperty); } set { SetValue(BackButtonTextProperty, value); } }

        public string CancelButtonText { get { return (string)GetValue(CancelButtonTextProperty); } set { SetValue(CancelButtonTextProperty, value); } }

        /// <summary>
        /// This is a plain auto-property, not a dependency property, so changing it sends no
        /// notification to bindings.
        /// </summary>
        public bool IsNextButtonFocusable { get; set; }

        public bool NextButtonIsTabStop { get; set; }

        /// <summary>While true, choosing a page in the left navigation does nothing.</summary>
        public bool DisableLeftNav { get; set; }

        /// <summary>Takes a page out of the wizard; the first page is shown if it was the selected one.</summary>
        public void RemovePage(WizardPage page)
        {
            if (Items.Contains(page)) Items.Remove(page);
            // This check runs even when the page was not in Items, so removing a selected page
            // that was never listed still clears the selection.
            if (_selectedPage == page) SetSelectedPage(null);
        }

        /// <summary>Selects a page from the left navigation unless it is disabled or a handler cancels.</summary>
        public void SelectFromLeftNav(WizardPage page)
        {
            // When DisableLeftNav is set, the method returns before the event is raised, so
            // handlers are not called at all.
            if (DisableLeftNav) return;
            var args = new CancelEventArgs();
            // All handlers share one args object and run in order, so a later handler can set
            // Cancel back to false. With no handler attached, Cancel stays false and the page is
            // selected.
            if (LeftNavChanged != null) LeftNavChanged(this, args);
            if (!args.Cancel) WizardCommands.SelectPage(this, page);
        }

        /// <summary>
        /// Registers a bool dependency property with the given default value; changed, if it is not
        /// null, receives every new value.
        /// </summary>
        private static DependencyProperty Flag(string name, bool value, Action<bool> changed)
        {
            return DependencyProperty.Register(name, typeof(bool), typeof(Wizard), new PropertyMetadata(value, (d, e) =>
            {
                // Flags built with a null callback return here, before the requery below.
                if (changed == null) return;
                changed((bool)e.NewValue);
                // This runs after the static flag is updated, so the re-evaluated command state
                // already sees the new value.
                CommandManager.InvalidateRequerySuggested();
            }));
        }

        private static DependencyProperty Text(string name, string value)
        {
            // No change callback is registered, so a caption change touches only this instance's
            // template bindings.
            return DependencyProperty.Register(name, typeof(string), typeof(Wizard), new PropertyMetadata(value));
        }
    }

    public partial class WizardPage
    {
        /// <summary>
        /// WizardPage members are plain auto-properties, so changing them raises no notification.
        /// </summary>
        public string Title { get; set; }

        public string NavTitle { get; set; }

        public bool BackButtonEnabled { get; set; }

        public bool IsCompleted { get; set; }
    }
}
