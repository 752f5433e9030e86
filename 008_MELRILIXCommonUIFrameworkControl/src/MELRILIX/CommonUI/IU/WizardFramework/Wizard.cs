/*
 * Shows one WizardPage of an items list at a time and gives the wizard's buttons bubbling routed
 * events to raise. The selected page is the one stored by SetSelectedPage, or the first item while
 * none is stored. ShowSelectedPage makes that page visible and collapses the other WizardPage
 * items; it runs after each SetSelectedPage call and each change to Items. Setting SelectedIndex
 * hands the page at that index to WizardCommands.SelectPage.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELRILIX.CommonUI.IU.WizardFramework
{
    /// <summary>
    /// The wizard control that WizardCommands drives: its items are WizardPages, of which only the
    /// selected one is shown; its template (Themes/Generic.xaml) puts the Back, Next, Finish,
    /// Cancel and Help buttons under the page, bound to WizardCommands.
    /// </summary>
    public partial class Wizard : ItemsControl
    {
        /// <summary>
        /// Each event bubbles, so a handler on any ancestor of the wizard also receives it; the CLR
        /// events below only add and remove handlers for these fields.
        /// </summary>
        public static readonly RoutedEvent BackEvent = Register("Back");
        public static readonly RoutedEvent SelectedPageChangingEvent = Register("SelectedPageChanging");
        public static readonly RoutedEvent SelectedPageChangedEvent = Register("SelectedPageChanged");
        public static readonly RoutedEvent FinishEvent = Register("Finish");
        public static readonly RoutedEvent OptionalCommand1Event = Register("OptionalCommand1");
        public static readonly RoutedEvent CancelEvent = Register("Cancel");
        public static readonly RoutedEvent CloseEvent = Register("Close");

        /// <summary>
        /// The metadata default is true, so the Next button shows unless a page or caller clears
        /// it.
        /// </summary>
        public static readonly DependencyProperty NextButtonVisibleProperty =
            DependencyProperty.Register("NextButtonVisible", typeof(bool), typeof(Wizard), new PropertyMetadata(true));

        /// <summary>
        /// Null until SetSelectedPage is called; SelectedPage then falls back to the first item.
        /// </summary>
        private WizardPage _selectedPage;

        static Wizard()
        {
            // Makes the theme style keyed by the Wizard type apply to this control.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Wizard), new FrameworkPropertyMetadata(typeof(Wizard)));
        }

        private static RoutedEvent Register(string name)
        {
            return EventManager.RegisterRoutedEvent(name, RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));
        }

        public event RoutedEventHandler Back { add { AddHandler(BackEvent, value); } remove { RemoveHandler(BackEvent, value); } }
        public event RoutedEventHandler SelectedPageChanging { add { AddHandler(SelectedPageChangingEvent, value); } remove { RemoveHandler(SelectedPageChangingEvent, value); } }
        public event RoutedEventHandler SelectedPageChanged { add { AddHandler(SelectedPageChangedEvent, value); } remove { RemoveHandler(SelectedPageChangedEvent, value); } }
        public event RoutedEventHandler Finish { add { AddHandler(FinishEvent, value); } remove { RemoveHandler(FinishEvent, value); } }
        public event RoutedEventHandler OptionalCommand1 { add { AddHandler(OptionalCommand1Event, value); } remove { RemoveHandler(OptionalCommand1Event, value); } }
        public event RoutedEventHandler Cancel { add { AddHandler(CancelEvent, value); } remove { RemoveHandler(CancelEvent, value); } }
        public event RoutedEventHandler Close { add { AddHandler(CloseEvent, value); } remove { RemoveHandler(CloseEvent, value); } }

        public string HelpSubsystemID { get; set; }

        public string HelpContextID { get; set; }

        public bool NextButtonVisible
        {
            get { return (bool)GetValue(NextButtonVisibleProperty); }
            set { SetValue(NextButtonVisibleProperty, value); }
        }

        /// <summary>The page shown; the first page until another is selected.</summary>
        public WizardPage SelectedPage
        {
            // If the first item is not a WizardPage, the cast gives null, so no page counts as
            // selected.
            get { return _selectedPage ?? (Items.Count > 0 ? Items[0] as WizardPage : null); }
        }

        public int SelectedIndex
        {
            // Gives -1 when there is no selected page, for example when Items is empty.
            get { return SelectedPage == null ? -1 : Items.IndexOf(SelectedPage); }
            // An out-of-range index turns into a null page: with 3 items, value 3 passes null to
            // SelectPage.
            set { WizardCommands.SelectPage(this, GetWizardPage(value)); }
        }

        public WizardPage GetWizardPage(int index)
        {
            // Also gives null for an item at a valid index that is not a WizardPage.
            return index >= 0 && index < Items.Count ? Items[index] as WizardPage : null;
        }

        /// <summary>The first page with the given name, or null.</summary>
        public WizardPage GetWizardPage(string name)
        {
            foreach (object item in Items)
            {
                WizardPage page = item as WizardPage;
                // With duplicate names, the first match in item order wins.
                if (page != null && page.Name == name)
                {
                    return page;
                }
            }
            return null;
        }

        public void SetSelectedPage(WizardPage page)
        {
            // The page is not checked against Items; a page outside the list leaves every item
            // collapsed.
            _selectedPage = page;
            ShowSelectedPage();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // WizardPages act as their own containers, so the Visibility set in ShowSelectedPage
            // applies to the page itself. Other items get generated containers, and
            // ShowSelectedPage never collapses them.
            return item is WizardPage;
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            // Added pages start collapsed unless they are the selected page, or the first item
            // while none is stored.
            ShowSelectedPage();
        }

        private void ShowSelectedPage()
        {
            WizardPage selected = SelectedPage;
            foreach (object item in Items)
            {
                WizardPage page = item as WizardPage;
                if (page != null)
                {
                    // The comparison is by reference, so only the selected instance is shown.
                    page.Visibility = page == selected ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
    }

    /// <summary>
    /// A page of a Wizard. NextPage, PreviousPage and LastPage name the page to go to: a
    /// WizardPage, an index in the wizard's items, or a page name.
    /// </summary>
    public partial class WizardPage : ContentControl
    {
        /// <summary>
        /// Typed as object so one property can hold a page, an index or a name; nothing in this
        /// class resolves it.
        /// </summary>
        public object NextPage { get; set; }

        public object PreviousPage { get; set; }

        public object LastPage { get; set; }

        public string HelpSubsystemID { get; set; }

        public string HelpContextID { get; set; }
    }
}
