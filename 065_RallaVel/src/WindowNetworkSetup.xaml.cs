/*
 * Hosts several network option forms inside one pane, one form per list box entry, and switches
 * between them as the list selection changes. On first load, LoadForms creates a form for each
 * named list item through CreateForm. Each form is stored in theForms at the same index as its
 * list item and added collapsed to CenterContent. Choosing an entry shows its form after the form
 * being left has run CallBeforeDeselecting. Closing the pane first flushes pending edits, then
 * asks PromptForChanges whether the close should be cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DockManager.Events;
using Infragistics.Windows.Reporting;
using System.Printing;
using System.Windows.Controls.Primitives;
using Infragistics.Windows.Controls;
using Infragistics.Windows.Controls.Events;


namespace RallaVel
{
    /// <summary>
    /// Interaction logic for WindowNetworkSetup.xaml
    /// </summary>
    partial class WindowNetworkSetup : WindowDoc
    {
        /// <summary>
        /// Runs parallel to theListBox.Items: entry i is the form for item i, or null when that
        /// item has no Name or no matching case in CreateForm.
        /// </summary>
        List<UserControl> theForms;
        private bool _isloaded = false;
        WindowNetwork windowNetwork;

        public NetworkSetupViewModel it { get; set; }

        /// <summary>
        /// The same view model instance is passed on to the forms built in CreateForm, so they work
        /// on the same state as this window's DataContext.
        /// </summary>
        public WindowNetworkSetup(NetworkSetupViewModel _it, WindowNetwork windowNetwork)
        {
            this.it = _it;
            DataContext = it;

            this.windowNetwork = windowNetwork;

            InitializeComponent();

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can be raised again when the element is reloaded into the visual tree; the
            // flag stops forms from being created and handlers from being attached a second time.
            if (_isloaded) { return; }
            _isloaded = true;

            DataContext = it;

            LoadForms();
            this.Closing += new EventHandler<PaneClosingEventArgs>(ContentPane_Closing);
            this.Closed += new EventHandler<PaneClosedEventArgs>(ContentPane_Closed);

            // Selecting the first entry is deferred to application idle so it runs after the forms
            // are created and laid out, and it goes through theListBox_SelectionChanged like a
            // user click would.
            Action a = () =>
            {
                theListBox.SelectedIndex = 0;
            };
            this.Dispatcher.BeginInvoke(a, DispatcherPriority.ApplicationIdle);

        }

        private void nameKeyDown(object sender, KeyEventArgs e)
        {
            PRISAVEXXamDataGrid.NameKeyDown(sender, e);
        }


        private void CanAlwaysExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        // To non-Infragistics people: this method forces the current item out of edit mode
        // That is, it will save what you are editing in a Infragistics XamDataGrid control
        // The grid must be the focused element for this to work
        private void ForceFocusedElementOutOfEditMode()
        {
            // Every form gets its CallBeforeDeselecting call before the grid cell edit is closed,
            // not only the form currently visible.
            theForms.ForEach(x =>
            {
                if (x != null && x is IOptionsForm)
                {
                    (x as IOptionsForm).CallBeforeDeselecting();
                }
            });

            object focused = Keyboard.FocusedElement;
            if (focused != null)
            {
                // Walks up from the focused element to the grid cell that contains it; when focus
                // is outside any cell this is null and no edit is ended.
                var cellValuePresenter = Infragistics.Windows.Utilities.GetAncestorFromType(focused as DependencyObject, typeof(CellValuePresenter), false) as CellValuePresenter;
                if (cellValuePresenter != null)
                {
                    if (cellValuePresenter.Editor != null && cellValuePresenter.Editor.IsInEditMode)
                    {
                        cellValuePresenter.Editor.EndEditMode(true, true);
                    }
                }
            }

        }

        private void ContentPane_Closing(object sender, PaneClosingEventArgs e)
        {
            this.ForceFocusedElementOutOfEditMode();
            // A Cancel result keeps the pane open; PromptForChanges returns Cancel on every call,
            // so each close request is cancelled here.
            if (MessageBoxResult.Cancel == PromptForChanges(true))
            {
                e.Cancel = true;
            }
            e.Handled = true;
        }

        private void ContentPane_Closed(object sender, PaneClosedEventArgs e)
        {
            object source = e.OriginalSource;
            // Both handlers are detached once the pane has closed, so the pane no longer
            // references this window's methods.
            this.Closing -= new EventHandler<PaneClosingEventArgs>(ContentPane_Closing);
            this.Closed -= new EventHandler<PaneClosedEventArgs>(ContentPane_Closed);
        }

        private void theListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event and also bubbles up from selectors inside the
            // forms; only a change on the list box itself should switch forms.
            if (e.Source is ListBox)
            {
                int selectedIndex = theListBox.SelectedIndex;
                if (selectedIndex >= 0)
                {
                    if (e.RemovedItems.Count > 0)
                    {
                        // The removed item's old position identifies the form being left; for
                        // example, moving from entry 1 to entry 2 calls CallBeforeDeselecting on
                        // theForms[1].
                        ListBoxItem li = e.RemovedItems[0] as ListBoxItem;
                        int x = theListBox.Items.IndexOf(li);
                        if (x >= 0)
                        {
                            UserControl form = theForms[x];
                            if (form != null)
                            {
                                if (form is IOptionsForm)
                                {
                                    (form as IOptionsForm).CallBeforeDeselecting();
                                }
                            }
                        }
                    }

                    // All loaded forms are collapsed before the selected one is shown, so at most
                    // one form is visible at a time.
                    theForms.ForEach(x =>
                    {
                        if (x != null && x.IsLoaded)
                        {
                            x.Visibility = Visibility.Collapsed;
                        }
                    });



                    UserControl theForm = theForms.ElementAt(selectedIndex);
                    if (theForm != null)
                    {
                        theForm.Visibility = Visibility.Visible;
                        theForm.Focus();
                    }

                }
            }
        }

        private void LoadForms()
        {

            // Pre-filling with nulls gives the list its full length up front, so forms can be
            // stored by index and stay aligned with list items even when some items are skipped.
            theForms = new List<UserControl>(theListBox.Items.Count);
            for (int j = 0; j < theListBox.Items.Count; j++)
            {
                theForms.Add(null);
            }

            for (int i = 0; i < theListBox.Items.Count; i++)
            {
                var li = theListBox.Items.GetItemAt(i) as ListBoxItem;
                if (li != null)
                {
                    if (li.Name != null && li.Name != "")
                    {
                        UserControl userControl = null;

                        // Names with no case in CreateForm come back as null and are stored as
                        // null in their slot.
                        userControl = CreateForm(li.Name) as UserControl;
                        theForms[i] = userControl;

                        if (userControl != null)
                        {
                            userControl.Visibility = Visibility.Collapsed;
                            CenterContent.Children.Add(userControl);
                        }
                    }

                }
            }
        }


        private UserControl CreateForm(string formName)
        {
            UserControl form = null;

            // The list item's Name picks the form type; any other name yields null.
            switch (formName)
            {
                case "FormNetworkRemoteAccess":
                    form = new FormNetworkRemoteAccess();
                    break;
                case "FormNetworkSetup":
                    form = new FormNetworkSetup(this.it, this.windowNetwork);
                    break;
                case "FormNetworkUsers":
                    form = new FormNetworkUsers(this.it);
                    break;
            }
            return form;
        }

        private MessageBoxResult PromptForChanges(bool testForChanges = true)
        {
            return MessageBoxResult.Cancel;

        }

    }




}
