/*
 * Provides a modal WPF window in which the user chooses which grid columns are shown and in what
 * order, using two list boxes of column labels: available (hidden) and added (shown). The window
 * is built around either a PFXDataGrid or a PFXDataPresenter. Once the template is applied,
 * AttachToVisualTree wires up the named template parts and fills both lists from the grid's field
 * layouts. Move, reorder, drag-drop and restore actions only change the list contents, and each
 * one ends by recomputing button states through SetButtonVisibility and, when setDefaultSettings
 * is set, EnableRestoreButton. Nothing is written back to the Infragistics fields until OK, which
 * sets visibility and column positions from the list order, raises the column-selection-changed
 * event, rebinds the data source and closes the window, after which ShowDialog returns the
 * collected fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melrilix.Pfx.ResourceLibrary;
using Infragistics.Windows.DataPresenter;
using System.Linq;
using System.Configuration;
using System.Text;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// This class is used to rearrange the columns of the grid.
    /// </summary>

    [TemplatePart(Name = PFXColumnSelector.moveAllRightButtonName, Type = typeof(PFXButton))]
    [TemplatePart(Name = PFXColumnSelector.moveRightButtonName, Type = typeof(PFXButton))]
    [TemplatePart(Name = PFXColumnSelector.moveLeftButtonName, Type = typeof(PFXButton))]
    [TemplatePart(Name = PFXColumnSelector.moveAllLeftButtonName, Type = typeof(PFXButton))]
    [TemplatePart(Name = PFXColumnSelector.moveUpButtonName, Type = typeof(PFXButton))]
    [TemplatePart(Name = PFXColumnSelector.moveDownButtonName, Type = typeof(PFXButton))]
    [TemplatePart(Name = PFXColumnSelector.restoreDefaultButtonName, Type = typeof(PFXImageButton))]
    [TemplatePart(Name = PFXColumnSelector.okButtonName, Type = typeof(PFXButton))]
    [TemplatePart(Name = PFXColumnSelector.cancelButtonName, Type = typeof(PFXButton))]
    [TemplatePart(Name = PFXColumnSelector.availableColumnsListBoxName, Type = typeof(PFXListBox))]
    [TemplatePart(Name = PFXColumnSelector.addedColumnsListBoxName, Type = typeof(PFXListBox))]
    [TemplatePart(Name = PFXColumnSelector.helpButtonName, Type = typeof(PFXButton))]
    public class PFXColumnSelector : Window, IDisposable
    {
        #region Constants
        /// <summary>
        /// Names the template must give its parts. AttachToVisualTree looks each one up with
        /// GetTemplateChild. A part that is missing, or of another type, leaves its field null, so
        /// its handlers are never attached.
        /// </summary>
        private const string moveAllRightButtonName = "PART_btnMoveAllRight";
        private const string moveRightButtonName = "PART_btnMoveRight";
        private const string moveLeftButtonName = "PART_btnMoveLeft";
        private const string moveAllLeftButtonName = "PART_btnMoveAllLeft";
        private const string moveUpButtonName = "PART_btnMoveUp";
        private const string moveDownButtonName = "PART_btnMoveDown";
        private const string restoreDefaultButtonName = "PART_btnRestoreDefault";
        private const string okButtonName = "PART_Ok";
        private const string cancelButtonName = "PART_Cancel";
        private const string availableColumnsListBoxName = "PART_AvailableColumns";
        private const string addedColumnsListBoxName = "PART_AddedColumns";
        private const string helpButtonName = "PART_Help";
        #endregion

        #region Private Variables

        /// <summary>
        /// Template parts, filled in AttachToVisualTree. SetButtonVisibility, EnableRestoreButton
        /// and several handlers use the buttons and list boxes directly, so they rely on the
        /// template supplying every one of them.
        /// </summary>
        private PFXButton moveAllRightButton;
        private PFXButton moveRightButton;
        private PFXButton moveLeftButton;
        private PFXButton moveAllLeftButton;
        private PFXButton moveUpButton;
        private PFXButton moveDownButton;
        private PFXImageButton restoreDefaultButton;
        private PFXButton okButton;
        private PFXButton cancelButton;
        private PFXListBox availableColumnsListBox;
        private PFXListBox addedColumnsListBox;
        /// <summary>
        /// Each constructor sets one of datagrid and dataPresenter and sets the other to null. Most
        /// of the list filling, and all of the write-back on OK, runs only on the datagrid path.
        /// </summary>
        private PFXDataGrid datagrid;
        private PFXDataPresenter dataPresenter;
        /// <summary>
        /// Layouts passed to the constructor. Only the first entry's Description is read, to detect
        /// the two fixed descriptions, so the collection must hold at least one layout.
        /// GetFieldsListForClientStaff reads the fields of every entry.
        /// </summary>
        private FieldLayoutCollection fieldLayoutCollection;
        private PFXButton helpButton;
        /// <summary>
        /// Default layouts supplied by the grid. They are read once in AttachToVisualTree to fill
        /// defaultFields.
        /// </summary>
        private List<PFXDataGridFieldLayouts> dataGridFiledCollection;
        /// <summary>
        /// Field.Index values recorded as fields are put into each list by GetFieldsList and
        /// RestoreToDefaultFields. Moving items between lists does not update them.
        /// </summary>
        private List<int> availableColumnIndices = new List<int>();
        private List<int> addedColumnIndices = new List<int>();
        /// <summary>
        /// Fields that end up shown. The list is filled from the visible fields while loading and
        /// rebuilt on OK. ShowDialog returns it, so after Cancel it still holds what loading or a
        /// restore put there.
        /// </summary>
        private List<Field> listOfFieldsSelected = new List<Field>();
        /// <summary>
        /// Fields kept out of both lists, matched by Name ignoring case. On OK, any of them that
        /// are visible are still placed first in the column order.
        /// </summary>
        private List<Field> excludeColumnSelection = new List<Field>();
        /// <summary>
        /// Baseline used by EnableRestoreButton: the fields from the grid's default layouts whose
        /// Visibile value is HiddenInDefaultView and whose names are not excluded.
        /// </summary>
        private List<PFXDataGridField> defaultFields = new List<PFXDataGridField>();
        /// <summary>
        /// When true, SetButtonVisibility also calls EnableRestoreButton. It is set by every move
        /// or reorder and, at load, when the first layout's Description is one of the two fixed
        /// values. EnableRestoreButton sets it back to false once the available list is empty.
        /// </summary>
        private bool setDefaultSettings = false;
        /// <summary>
        /// Set by the move-all-right button and never cleared. After that, EnableRestoreButton
        /// keeps restore enabled even when the available list is empty.
        /// </summary>
        private bool IsmoveAllRightButtonClicked;
        /// <summary>
        /// Help context ID that F1 and the help button pass to ShowHelp.
        /// </summary>
        public const string COLUMN_SELECTION = "10301";
        /// <summary>
        /// Bubbling routed event registered in the static constructor. OnHelpEvent below attaches
        /// and detaches handlers on this window through AddHandler and RemoveHandler.
        /// </summary>
        public static readonly RoutedEvent HelpEvent;
        public event RoutedEventHandler OnHelpEvent
        {
            add
            {
                AddHandler(HelpEvent, value);
            }
            remove
            {
                RemoveHandler(HelpEvent, value);
            }
        }

        static PFXColumnSelector()
        {
            // A routed event may be registered only once per owner and name, which the static
            // constructor guarantees. Overriding DefaultStyleKey makes WPF look for a style keyed
            // to PFXColumnSelector, and that style's template must provide the PART_ elements.
            HelpEvent = EventManager.RegisterRoutedEvent("OnHelpEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PFXColumnSelector));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PFXColumnSelector), new FrameworkPropertyMetadata(typeof(PFXColumnSelector)));
        }
        #endregion

        #region Constructor/OnApplyTemplate
        /// <summary>
        /// Constructor for PFX column selector
        /// </summary>
        /// <param name="dataPresenter">DataPresenter instance</param>
        /// <param name="fieldLayoutCollection">FieldLayoutCollection instance</param>
        public PFXColumnSelector(PFXDataPresenter dataPresenter, FieldLayoutCollection fieldLayoutCollection, List<Field> excludeColumnSelection)
        {
            // Presenter variant: datagrid is left null, so GetFieldsList and OK skip their grid
            // work. No KeyDown or Loaded handler is attached, so F1, the Alt shortcuts and the
            // size freeze are not wired for this variant.
            this.fieldLayoutCollection = fieldLayoutCollection;
            this.Title = "Column Selection";
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.ResizeMode = ResizeMode.NoResize;

            // A null argument keeps the empty list from the field initialiser. The grid
            // constructor below assigns its argument as given, and IsColumnExcluded copes with a
            // null list.
            if (excludeColumnSelection != null)
            {
                this.excludeColumnSelection = excludeColumnSelection;
            }

            this.dataPresenter = dataPresenter;
            // GetIcon rethrows any failure while loading the icon, so an icon resource that cannot
            // be read makes construction fail.
            this.Icon = this.GetIcon();
            this.datagrid = null;
        }

        /// <summary>
        /// Constructor for PFXColumn selector
        /// </summary>
        /// <param name="datagrid">PFXDataGrid instance</param>
        /// <param name="fieldLayoutCollection">FieldLauoutCollection instance</param>
        /// <param name="excludeColumnSelection">Fields to be exclude from column selection</param>
        public PFXColumnSelector(PFXDataGrid datagrid, FieldLayoutCollection fieldLayoutCollection, List<Field> excludeColumnSelection)
        {
            // Grid variant. It is the only constructor that wires the F1 and Alt shortcuts and the
            // Loaded handler that fixes the window at its first measured size.
            this.fieldLayoutCollection = fieldLayoutCollection;
            this.Title = "Column Selection";
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.ResizeMode = ResizeMode.NoResize;
            this.excludeColumnSelection = excludeColumnSelection;
            this.datagrid = datagrid;
            this.dataPresenter = null;
            this.Icon = this.GetIcon();
            this.KeyDown += this.PFXColumnSelector_KeyDown;
            this.Loaded += PFXColumnSelector_Loaded;
        }

        /// <summary>
        /// OnApplyTEmplate for PFXColumnSelector
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Template parts exist only after base.OnApplyTemplate has run, so the wiring and the
            // first filling of the lists must come after it.
            this.AttachToVisualTree();
        }

        /// <summary>
        /// Returns the list of selected fields.
        /// </summary>
        /// <returns>List of Fields selected</returns>
        public List<Field> ShowDialog()
        {
            // Window.ShowDialog blocks until Close runs in the OK or Cancel handler, and then the
            // field list is returned. This method hides the base method rather than overriding it,
            // so a call through a Window-typed reference returns the base bool? result instead of
            // this list.
            base.ShowDialog();
            return listOfFieldsSelected;
        }

        /// <summary>
        /// Attach Template parts to visual tree
        /// </summary>
        private void AttachToVisualTree()
        {
            // Each lookup uses as, so an element of the wrong type gives null, just like a missing
            // one.
            this.moveAllLeftButton = this.GetTemplateChild(PFXColumnSelector.moveAllLeftButtonName) as PFXButton;
            this.moveAllRightButton = this.GetTemplateChild(PFXColumnSelector.moveAllRightButtonName) as PFXButton;
            this.moveDownButton = this.GetTemplateChild(PFXColumnSelector.moveDownButtonName) as PFXButton;
            this.moveLeftButton = this.GetTemplateChild(PFXColumnSelector.moveLeftButtonName) as PFXButton;
            this.moveRightButton = this.GetTemplateChild(PFXColumnSelector.moveRightButtonName) as PFXButton;
            this.moveUpButton = this.GetTemplateChild(PFXColumnSelector.moveUpButtonName) as PFXButton;
            this.restoreDefaultButton = this.GetTemplateChild(PFXColumnSelector.restoreDefaultButtonName) as PFXImageButton;
            this.okButton = this.GetTemplateChild(PFXColumnSelector.okButtonName) as PFXButton;
            this.cancelButton = this.GetTemplateChild(PFXColumnSelector.cancelButtonName) as PFXButton;
            this.addedColumnsListBox = this.GetTemplateChild(PFXColumnSelector.addedColumnsListBoxName) as PFXListBox;
            this.availableColumnsListBox = this.GetTemplateChild(PFXColumnSelector.availableColumnsListBoxName) as PFXListBox;
            this.helpButton = this.GetTemplateChild(PFXColumnSelector.helpButtonName) as PFXButton;

            if (this.moveAllLeftButton != null)
            {
                this.moveAllLeftButton.Click += new RoutedEventHandler(this.moveAllLeftButton_Click);
            }
            if (this.moveAllRightButton != null)
            {
                this.moveAllRightButton.Click += new RoutedEventHandler(this.moveAllRightButton_Click);
            }
            if (this.moveDownButton != null)
            {
                this.moveDownButton.Click += new RoutedEventHandler(this.moveDownButton_Click);
            }
            if (this.moveRightButton != null)
            {
                this.moveRightButton.Click += new RoutedEventHandler(this.moveRightButton_Click);
            }
            if (this.moveLeftButton != null)
            {
                this.moveLeftButton.Click += new RoutedEventHandler(this.moveLeftButton_Click);
            }
            if (this.moveUpButton != null)
            {
                this.moveUpButton.Click += new RoutedEventHandler(this.moveUpButton_Click);
            }
            if (this.restoreDefaultButton != null)
            {
                this.restoreDefaultButton.Click += new RoutedEventHandler(this.restoreDefaultButton_Click);
            }
            if (this.okButton != null)
            {
                this.okButton.Click += new RoutedEventHandler(this.okButton_Click);
                // IsDefault lets Enter click OK, and IsCancel lets Escape click Cancel.
                this.okButton.IsDefault = true;
            }
            if (this.cancelButton != null)
            {
                this.cancelButton.Click += new RoutedEventHandler(this.cancelButton_Click);
                this.cancelButton.IsCancel = true;
            }
            if (this.availableColumnsListBox != null)
            {
                this.availableColumnsListBox.SelectionChanged += new SelectionChangedEventHandler(this.availableColumnsListBox_SelectionChanged);
                // Extended selection allows Shift and Ctrl multi-select. MoveColumnNames,
                // MoveUpDown and the drop handlers all work over the whole selection.
                this.availableColumnsListBox.SelectionMode = SelectionMode.Extended;
                this.availableColumnsListBox.MouseDoubleClick += new MouseButtonEventHandler(this.availableColumnsListBox_MouseDoubleClick);
                this.availableColumnsListBox.Drop += this.availableColumnsListBox_Drop;
            }
            if (this.addedColumnsListBox != null)
            {
                this.addedColumnsListBox.SelectionChanged += new SelectionChangedEventHandler(this.addedColumnsListBox_SelectionChanged);
                this.addedColumnsListBox.MouseDoubleClick += new MouseButtonEventHandler(this.addedColumnsListBox_MouseDoubleClick);
                this.addedColumnsListBox.SelectionMode = SelectionMode.Extended;
                this.addedColumnsListBox.Drop += this.addedColumnsListBox_Drop;
            }
            if (this.helpButton != null)
            {
                this.helpButton.Click += this.helpButton_Click;
            }

            // Order matters here. The lists are filled while setDefaultSettings is still false, so
            // SetButtonVisibility skips EnableRestoreButton. defaultFields is built next, and
            // restore is then forced off whatever the fill did.
            this.GetFieldsList();
            if (this.datagrid != null)
            {
                // Only the grid supplies default layouts, so on the presenter path defaultFields
                // stays empty.
                this.dataGridFiledCollection = this.datagrid.DefaultPFXDataGridFieldLayouts();
                this.GetDefaultFieldSettings(dataGridFiledCollection);
            }
            // Indexing with [0] needs at least one layout. For the two listed descriptions,
            // setDefaultSettings starts true, so the first selection change already re-evaluates
            // restore through EnableRestoreButton.
            this.restoreDefaultButton.IsEnabled = false;
            if (this.fieldLayoutCollection[0].Description == "ClientUIObject" || this.fieldLayoutCollection[0].Description == "StaffUIObject")
            {
                this.setDefaultSettings = true;
            }
        }

        /// <summary>
        /// Get icon for PFXColumnSelector
        /// </summary>
        /// <returns>ImageSource</returns>
        private ImageSource GetIcon()
        {
            try
            {
                // Builds a pack URI into the application's own resources from the branding image
                // path and takes the first frame of the icon.
                IconBitmapDecoder myBitmapDecoder = new IconBitmapDecoder(new Uri("pack://application:,,," + BrandingMessages.AlphaSmartClientImagePath, UriKind.RelativeOrAbsolute), BitmapCreateOptions.None, BitmapCacheOption.Default);
                return myBitmapDecoder.Frames[0];
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Enable Restore button accourding to user actions.(For PFX datagrid)
        /// </summary>
        private void EnableRestoreButton()
        {
            // Restore stays enabled while anything is hidden. Once everything is shown, it is
            // disabled unless the first layout has one of the two fixed descriptions or
            // move-all-right has been used. The comparison below can only turn it on, never off.
            if (availableColumnsListBox.Items.Count > 0)
            {
                restoreDefaultButton.IsEnabled = true;
            }
            else
            {
                setDefaultSettings = false;
                if (!(fieldLayoutCollection[0].Description == "ClientUIObject" || fieldLayoutCollection[0].Description == "StaffUIObject"))
                {
                    restoreDefaultButton.IsEnabled = false;
                }
                if (IsmoveAllRightButtonClicked)
                {
                    restoreDefaultButton.IsEnabled = true;
                }
            }

            // With equal counts, restore turns on as soon as an added label matches a default
            // label at a different position. Example: added [A, B] and defaults [B, A]: at i = 0,
            // "A" equals defaults[1] and 0 != 1, so restore is enabled. Added [A, B] with defaults
            // [A, B] changes nothing here. Any difference in count always enables it.
            if (addedColumnsListBox.Items.Count == defaultFields.Count)
            {
                for (int i = 0; i < addedColumnsListBox.Items.Count; i++)
                {
                    bool bIsDiff = false;
                    for (int j = 0; j < defaultFields.Count; j++)
                    {
                        // The breaks fire only after a match at a different index. A match at the
                        // same index just lets the scan continue.
                        if (addedColumnsListBox.Items[i].ToString().Equals(defaultFields[j].Label.ToString()) && i != j)
                        {
                            bIsDiff = true;
                            restoreDefaultButton.IsEnabled = true;
                        }
                        if (bIsDiff)
                        {
                            break;
                        }
                    }
                    if (bIsDiff)
                    {
                        break;
                    }
                }
            }
            else
            {
                restoreDefaultButton.IsEnabled = true;
            }
        }
        /// <summary>
        /// Sets the visibility of the buttons on the list.
        /// </summary>
        private void SetButtonVisibility()
        {
            // Runs after every list change and every selection change. OK ends up enabled exactly
            // when the added list is non-empty: it is disabled below for an empty list or for no
            // selection, then enabled again whenever the added list has items.
            if (this.setDefaultSettings)
            {
                EnableRestoreButton();
            }
            // Move right needs a selection in the available list, and move left needs a selection
            // in the added list.
            if (this.availableColumnsListBox.Items.Count == 0 || this.availableColumnsListBox.SelectedIndex == -1)
            {
                this.moveRightButton.IsEnabled = false;
            }
            else
            {
                this.moveRightButton.IsEnabled = true;
            }
            if (this.addedColumnsListBox.Items.Count == 0 || this.addedColumnsListBox.SelectedIndex == -1)
            {
                this.moveLeftButton.IsEnabled = false;
                this.okButton.IsEnabled = false;
            }
            else
            {
                this.moveLeftButton.IsEnabled = true;
            }
            // Up and down first follow whether anything is selected. The two checks below then
            // narrow this at the ends of the list.
            if (this.addedColumnsListBox.SelectedIndex == -1)
            {
                this.moveUpButton.IsEnabled = false;
                this.moveDownButton.IsEnabled = false;
            }
            else
            {
                this.moveUpButton.IsEnabled = true;
                this.moveDownButton.IsEnabled = true;
            }
            // Example with 3 items: index 0 leaves up off and down on. Index 2 gives 2 + 1 == 3,
            // so down is off and up is on. With a single item selected at 0, both end up off,
            // because the next check sees Count 1.
            if (this.addedColumnsListBox.SelectedIndex == 0)
            {
                this.moveUpButton.IsEnabled = false;
                this.moveDownButton.IsEnabled = true;
            }
            // With no selection, -1 + 1 equals Count only when the list is empty, and the block
            // after this one handles that case as well.
            if (this.addedColumnsListBox.SelectedIndex + 1 == this.addedColumnsListBox.Items.Count)
            {
                this.moveDownButton.IsEnabled = false;
                if (this.addedColumnsListBox.Items.Count > 1)
                {
                    this.moveUpButton.IsEnabled = true;
                }
                else
                {
                    this.moveUpButton.IsEnabled = false;
                }
            }
            // The move-all buttons depend only on whether their source list has items, not on the
            // selection.
            if (this.addedColumnsListBox.Items.Count == 0)
            {
                this.moveAllLeftButton.IsEnabled = false;
                this.moveUpButton.IsEnabled = false;
                this.moveDownButton.IsEnabled = false;
            }
            else
            {
                this.moveAllLeftButton.IsEnabled = true;
                this.okButton.IsEnabled = true;
            }
            if (this.availableColumnsListBox.Items.Count == 0)
            {
                this.moveAllRightButton.IsEnabled = false;
            }
            else
            {
                this.moveAllRightButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Get default field settings
        /// </summary>
        /// <param name="filedCollection">Field collection</param>
        private void GetDefaultFieldSettings(List<PFXDataGridFieldLayouts> filedCollection)
        {
            // Rebuilt from scratch on each call. Layouts without a FieldCollection are skipped.
            defaultFields.Clear();
            for (int iFieldLayout = 0; iFieldLayout < filedCollection.Count; iFieldLayout++)
            {
                if (filedCollection[iFieldLayout].FieldCollection != null)
                {
                    foreach (PFXDataGridField field in filedCollection[iFieldLayout].FieldCollection)
                    {
                        if (field.Visibile == FieldVisibility.HiddenInDefaultView && !this.IsColumnExcluded(field.Name))
                        {
                            this.defaultFields.Add(field);
                        }
                    }
                }
            }
        }
        /// <summary>
        ///  Get fields to display from data grid
        /// </summary>
        /// <param name="filedCollection">Field collection</param>
        private void GetFieldsList(List<PFXDataGridFieldLayouts> filedCollection)
        {
            // Loads from grid layout data. Fields whose Visibile value is HiddenInDefaultView go
            // to the added list, and all others go into the available list in default order.
            // Excluded names are skipped. Unlike the parameterless overload, it records no indices
            // or selected fields and does not skip duplicate labels.
            try
            {
                if (this.addedColumnsListBox != null)
                {
                    this.addedColumnsListBox.Items.Clear();
                }
                if (this.availableColumnsListBox != null)
                {
                    this.availableColumnsListBox.Items.Clear();
                }
                this.availableColumnIndices = new List<int>();
                this.addedColumnIndices = new List<int>();
                if (this.listOfFieldsSelected == null)
                {
                    this.listOfFieldsSelected = new List<Field>();
                }
                else
                {
                    this.listOfFieldsSelected.Clear();
                }
                for (int iFieldLayout = 0; iFieldLayout < filedCollection.Count; iFieldLayout++)
                {
                    if (filedCollection[iFieldLayout].FieldCollection != null)
                    {
                        foreach (PFXDataGridField field in filedCollection[iFieldLayout].FieldCollection)
                        {
                            if (field.Visibile == FieldVisibility.HiddenInDefaultView)
                            {
                                if (!this.IsColumnExcluded(field.Name))
                                {
                                    this.addedColumnsListBox.Items.Add(field.Label);
                                }
                            }
                            else
                            {
                                if (!this.IsColumnExcluded(field.Name))
                                {
                                    this.AddToAvailableColumn(field.Label);
                                }
                            }
                        }
                    }
                }
                // OK is forced on after the refresh, even if the added list came out empty.
                this.SetButtonVisibility();
                this.okButton.IsEnabled = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }
        /// <summary>
        /// This method will get the order in which field should be added to the avaliable columns 
        /// to adhere to the AlwaysShowInDefaultOrder if allowed
        /// </summary>
        private int GetFieldDefaultIndex(string fieldName)
        {
            // The lookup key is the string passed in, which callers supply as the field label.
            // Ordering applies only when the grid asks for it and has a default index for that
            // key; otherwise the item is appended at the end.
            if (this.datagrid.AlwaysShowInDefaultOrder && this.datagrid.AllColumnDefualtIndex != null && this.datagrid.AllColumnDefualtIndex.ContainsKey(fieldName))
            {
                int defaultIndex = this.datagrid.AllColumnDefualtIndex[fieldName];
                int index = 0;
                // Returns the position of the first existing item with a larger default index, so
                // the new item lands just before it. Example: defaults A = 0, B = 1, C = 2 and the
                // list [A, C]. Inserting B (1): A has 0, which is not larger; C has 2, so index 1
                // is returned and the list becomes [A, B, C]. Items without a default index are
                // skipped but still counted.
                foreach (var item in this.availableColumnsListBox.Items)
                {
                    string existIndexInAvailableColumn = item.ToString();
                    if (this.datagrid.AllColumnDefualtIndex.ContainsKey(existIndexInAvailableColumn) && this.datagrid.AllColumnDefualtIndex[existIndexInAvailableColumn] > defaultIndex)
                    {
                        return index;
                    }
                    index++;
                }
            }
            return this.availableColumnsListBox.Items.Count;
        }
        /// <summary>
        /// Get fields to display from data grid
        /// </summary>
        private void GetFieldsList()
        {
            // Main loader, called when the template is applied. Each call rebuilds both lists, the
            // index lists and the selected-field list from the grid's current field state.
            try
            {
                if (this.addedColumnsListBox != null)
                {
                    this.addedColumnsListBox.Items.Clear();
                }
                if (this.availableColumnsListBox != null)
                {
                    this.availableColumnsListBox.Items.Clear();
                }
                // New lists are created rather than cleared, so any earlier reference to the old
                // index lists is left unchanged.
                this.availableColumnIndices = new List<int>();
                this.addedColumnIndices = new List<int>();
                if (this.listOfFieldsSelected == null)
                {
                    this.listOfFieldsSelected = new List<Field>();
                }
                else
                {
                    this.listOfFieldsSelected.Clear();
                }
                // On the presenter path datagrid is null, so both lists stay empty.
                if (datagrid != null && datagrid.FieldLayouts != null && datagrid.FieldLayouts.Count > 0)
                {
                    for (int iFieldLayout = 0; iFieldLayout < datagrid.FieldLayouts.Count; iFieldLayout++)
                    {
                        if (datagrid.FieldLayouts[iFieldLayout].Fields != null && datagrid.FieldLayouts[iFieldLayout].Fields.Count > 0)
                        {
                            // Grouping by ActualPosition.Column and sorting by that key visits
                            // fields in their on-screen column order, so the added list starts in
                            // the grid's current left-to-right order. Fields that share a column
                            // keep their layout order, because GroupBy preserves source order
                            // within each group.
                            IGrouping<int, Field>[] fieldsByColumn = datagrid.FieldLayouts[iFieldLayout].Fields.GroupBy(f => f.ActualPosition.Column).OrderBy(g => g.Key).ToArray();
                            for (int iColumn = 0; iColumn < fieldsByColumn.Count(); iColumn++)
                            {
                                for (int iField = 0; iField < fieldsByColumn[iColumn].Count(); iField++)
                                {
                                    Field field = fieldsByColumn[iColumn].ElementAt(iField);
                                    // Fields with no label, an empty label, a Guid data type or no
                                    // name never appear in either list. Excluded names are left
                                    // out as well.
                                    if (field.Label != null && !string.IsNullOrEmpty(field.Label.ToString()) && field.DataType.Name != "Guid" && field.Name != null)
                                    {
                                        if (!this.IsColumnExcluded(field.Name))
                                        {
                                            if (field.Visibility == Visibility.Visible)
                                            {
                                                // The labels themselves are the list items, so a
                                                // label already present is skipped. When labels
                                                // repeat across layouts, only the first field with
                                                // that label is listed and recorded.
                                                if (this.addedColumnsListBox.Items.IndexOf(field.Label) == -1)
                                                {
                                                    this.addedColumnsListBox.Items.Add(field.Label);
                                                    this.addedColumnIndices.Add(field.Index);
                                                    this.listOfFieldsSelected.Add(field);
                                                }
                                            }
                                            else
                                            {

                                                if (this.availableColumnsListBox.Items.IndexOf(field.Label) == -1)
                                                {
                                                    // Hidden fields go through AddToAvailableColumn, so
                                                    // they take their default-order slot instead of
                                                    // being appended.
                                                    this.AddToAvailableColumn(field.Label.ToString());
                                                    this.availableColumnIndices.Add(field.Index);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // OK is forced on after the refresh, whatever SetButtonVisibility decided.
                this.SetButtonVisibility();
                this.okButton.IsEnabled = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }
        /// <summary>
        /// Add to Avaliable column
        /// </summary>
        /// <param name="fieldLabel">Column name to add to avaliable column</param>
        private void AddToAvailableColumn(string fieldLabel)
        {
            // The insert position comes from GetFieldDefaultIndex, which never exceeds
            // Items.Count, so the insert stays in range.
            availableColumnsListBox.Items.Insert(GetFieldDefaultIndex(fieldLabel), fieldLabel);
        }
        /// <summary>
        /// Restoring to default fields
        /// </summary>
        private void RestoreToDefaultFields()
        {
            // Used by the restore button to rebuild both lists from the grid's defaults. Unlike
            // GetFieldsList, it walks the fields in layout order rather than by column position.
            try
            {
                if (this.addedColumnsListBox != null)
                {
                    this.addedColumnsListBox.Items.Clear();
                }
                if (this.availableColumnsListBox != null)
                {
                    this.availableColumnsListBox.Items.Clear();
                }
                this.availableColumnIndices = new List<int>();
                this.addedColumnIndices = new List<int>();
                if (this.listOfFieldsSelected == null)
                {
                    this.listOfFieldsSelected = new List<Field>();
                }
                else
                {
                    this.listOfFieldsSelected.Clear();
                }
                if (datagrid != null && datagrid.FieldLayouts != null && datagrid.FieldLayouts.Count > 0)
                {
                    for (int iFieldLayout = 0; iFieldLayout < datagrid.FieldLayouts.Count; iFieldLayout++)
                    {
                        if (datagrid.FieldLayouts[iFieldLayout].Fields != null && datagrid.FieldLayouts[iFieldLayout].Fields.Count > 0)
                        {
                            for (int iFields = 0; iFields < datagrid.FieldLayouts[iFieldLayout].Fields.Count; iFields++)
                            {
                                Field field = datagrid.FieldLayouts[iFieldLayout].Fields[iFields];
                                if (field.Label != null && !string.IsNullOrEmpty(field.Label.ToString()) && field.DataType.Name != "Guid" && field.Name != null && !IsColumnExcluded(field.Name))
                                {
                                    // If the grid names default columns, those go to the added
                                    // list and the rest go to available. If it names none, every
                                    // eligible field is shown. Example: DefaultColumns {A} with
                                    // fields A, B and C gives added [A] and available [B, C] in
                                    // default order.
                                    if (datagrid.DefaultColumns != null && datagrid.DefaultColumns.Count > 0)
                                    {
                                        if (IsColumnDefault(field.Name))
                                        {
                                            if (this.addedColumnsListBox.Items.IndexOf(field.Label) == -1)
                                            {
                                                this.addedColumnsListBox.Items.Add(field.Label);
                                                this.addedColumnIndices.Add(field.Index);
                                                this.listOfFieldsSelected.Add(field);
                                            }
                                        }
                                        else
                                        {
                                            if (this.availableColumnsListBox.Items.IndexOf(field.Label) == -1)
                                            {
                                                this.AddToAvailableColumn(field.Label.ToString());
                                                this.availableColumnIndices.Add(field.Index);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (this.addedColumnsListBox.Items.IndexOf(field.Label) == -1)
                                        {
                                            this.addedColumnsListBox.Items.Add(field.Label);
                                            this.addedColumnIndices.Add(field.Index);
                                            this.listOfFieldsSelected.Add(field);
                                        }
                                    }


                                }
                            }
                        }
                    }
                }

                this.SetButtonVisibility();
                this.okButton.IsEnabled = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }
        /// <summary>
        /// Get fields to display fro client/staff
        /// </summary>
        private void GetFieldsListForClientStaff()
        {
            // Alternative loader that puts every labelled, non-Guid field from the constructor's
            // layouts into the added list and leaves the available list empty. It neither skips
            // excluded names nor checks for duplicate labels.
            try
            {
                if (this.addedColumnsListBox != null)
                {
                    this.addedColumnsListBox.Items.Clear();
                }
                if (this.availableColumnsListBox != null)
                {
                    this.availableColumnsListBox.Items.Clear();
                }
                this.availableColumnIndices = new List<int>();
                this.addedColumnIndices = new List<int>();
                if (this.listOfFieldsSelected == null)
                {
                    this.listOfFieldsSelected = new List<Field>();
                }
                else
                {
                    this.listOfFieldsSelected.Clear();
                }
                for (int iFieldLayout = 0; iFieldLayout < this.fieldLayoutCollection.Count; iFieldLayout++)
                {
                    if (this.fieldLayoutCollection[iFieldLayout].Fields != null)
                    {
                        foreach (Field field in fieldLayoutCollection[iFieldLayout].Fields)
                        {
                            if (!string.IsNullOrEmpty(field.Label.ToString()) && field.DataType.Name != "Guid")
                            {
                                this.addedColumnsListBox.Items.Add(field.Label);
                                this.addedColumnIndices.Add(field.Index);
                                this.listOfFieldsSelected.Add(field);
                            }
                        }
                    }
                }
                this.SetButtonVisibility();
                this.okButton.IsEnabled = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Get field from name
        /// </summary>
        /// <param name="fieldLayout">FieldLayout instance</param>
        /// <param name="fieldName">Name to search</param>
        /// <returns>Infragistics field</returns>
        private Field GetFieldFromName(FieldLayout fieldLayout, string fieldName)
        {
            // Returns the first field whose Name matches, comparing ToUpperInvariant forms so case
            // is ignored. Returns null for an empty name, a null layout or a layout with no
            // fields. OK uses it to find excluded columns.
            if (!string.IsNullOrEmpty(fieldName) && fieldLayout != null && fieldLayout.Fields != null && fieldLayout.Fields.Count > 0)
            {
                for (int iFieldCount = 0; iFieldCount < fieldLayout.Fields.Count; iFieldCount++)
                {
                    if (!string.IsNullOrEmpty(fieldLayout.Fields[iFieldCount].Name) && fieldLayout.Fields[iFieldCount].Name.ToUpperInvariant() == fieldName.ToUpperInvariant())
                    {
                        return fieldLayout.Fields[iFieldCount];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get Ifragistics.Windows.DataPresenter.Field from FieldLayout
        /// </summary>
        /// <param name="fieldLayout">FieldLayout instance</param>
        /// <param name="fieldLabel">Field object</param>
        /// <returns>Infragistics field</returns>
        private Field GetFieldFromLabel(FieldLayout fieldLayout, object fieldLabel)
        {
            // Same search, by label. Both sides are converted to strings and upper-cased, so the
            // label "Name" matches a list item "NAME". The first match in the layout wins, which
            // matters when labels repeat.
            if (fieldLabel != null && !string.IsNullOrEmpty(fieldLabel.ToString()) && fieldLayout != null && fieldLayout.Fields != null && fieldLayout.Fields.Count > 0)
            {
                for (int iFieldCount = 0; iFieldCount < fieldLayout.Fields.Count; iFieldCount++)
                {
                    if (fieldLayout.Fields[iFieldCount].Label != null && fieldLayout.Fields[iFieldCount].Label.ToString().ToUpperInvariant() == fieldLabel.ToString().ToUpperInvariant())
                    {
                        return fieldLayout.Fields[iFieldCount];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Validate whether the column name is in exclude column selection list. 
        /// </summary>
        /// <param name="fieldLabel">Field label name</param>
        /// <returns>Bool</returns>
        private bool IsColumnExcluded(object fieldLabel)
        {
            // The argument is compared with each excluded field's Name, ignoring case; callers
            // pass field names despite the parameter's name. Entries with a null Name never match,
            // and a null list or a null argument gives false.
            if (this.excludeColumnSelection != null && fieldLabel != null
                && this.excludeColumnSelection.Exists(delegate(Field f)
                { if (f.Name != null) return f.Name.ToString().ToUpperInvariant().Equals(fieldLabel.ToString().ToUpperInvariant()); else return false; }))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Validate whether the column name is in DefaultColumns. 
        /// </summary>
        /// <param name="fieldName">Field name</param>
        /// <returns>Bool</returns>
        private bool IsColumnDefault(string fieldName)
        {
            // Uses the DefaultColumns collection's own Contains, so the matching rules are that
            // collection's. DefaultColumns must be non-null, and RestoreToDefaultFields checks
            // this before calling.
            if (datagrid.DefaultColumns.Contains(fieldName))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///  Validate whether the column name is in StaticColumns.
        /// </summary>
        /// <param name="fieldName">Field name</param>
        /// <returns>Bool</returns>
        private bool IsStaticColumn(string fieldName)
        {
            // Callers pass list-item text, that is, labels, so StaticColumns is checked against
            // labels. Static columns cannot leave the added list through MoveColumnNames.
            if (datagrid.StaticColumns.Contains(fieldName))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Validate whether the column name is already added. 
        /// </summary>
        /// <returns>Bool</returns>
        private bool IsColumnAlreadyAddded(object fieldLabel)
        {
            // True only when the label object is found in the added list by Items.IndexOf. False
            // for a null label or before the template is applied.
            bool isColumnAlreadyAdded = false;
            if (this.addedColumnsListBox != null && fieldLabel != null)
            {
                if (this.addedColumnsListBox.Items.IndexOf(fieldLabel) >= 0)
                    isColumnAlreadyAdded = true;
            }
            return isColumnAlreadyAdded;
        }
        /// <summary>
        /// Warning to the user for not selecting any column. 
        /// </summary>
        private void DisplayWarningForNowColumnSelection()
        {
            // The warning appears only when nothing is left to show. Focus returns to this window
            // in every case, so keyboard use continues after a button click or the message box.
            if (this.addedColumnsListBox.Items.Count == 0)
            {
                PFXMessageBoxN.Show(CommonMessages.PfxCustom287, CommonMessages.ColumnSelection, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Warning);
            }
            this.Focus();
        }
        /// <summary>
        /// Moves a column within the selected column list.
        /// </summary>
        /// <param name="moveUp">To move up/down</param>
        private void MoveUpDown(bool moveUp)
        {
            try
            {
                int currentIndex = 0;
                object currentObject;
                // The temporary list box only holds a snapshot of the selected items in list
                // order, and it is disposed when the using block ends.
                using (PFXListBox temporaryListBox = new PFXListBox())
                {
                    // Up moves are handled top-first and down moves bottom-first, so each selected
                    // item moves into a slot that no other selected item still needs. Example,
                    // moving up with [A, B, C] and B, C selected: B goes to 0, giving [B, A, C],
                    // then C goes to 1, giving [B, C, A], so B stays before C.
                    if (moveUp)
                    {
                        // preserve the original order
                        for (int addedLoc = 0; addedLoc < addedColumnsListBox.Items.Count; addedLoc++)
                        {
                            for (int selLoc = 0; selLoc < addedColumnsListBox.SelectedItems.Count; selLoc++)
                            {
                                if (string.Compare(addedColumnsListBox.Items[addedLoc].ToString().Trim().ToUpperInvariant(), addedColumnsListBox.SelectedItems[selLoc].ToString().Trim().ToUpperInvariant(), StringComparison.Ordinal) == 0)
                                {
                                    temporaryListBox.Items.Add(addedColumnsListBox.SelectedItems[selLoc]);
                                    break;
                                }
                            }
                        }
                        // Each item's position is found again by trimmed, case-insensitive text,
                        // because earlier moves in this loop shift positions.
                        for (int selectedLocation = 0; selectedLocation < temporaryListBox.Items.Count; selectedLocation++)
                        {
                            currentObject = temporaryListBox.Items[selectedLocation];
                            for (int currentPosition = 0; currentPosition < addedColumnsListBox.Items.Count; currentPosition++)
                            {
                                if (string.Compare(addedColumnsListBox.Items[currentPosition].ToString().Trim().ToUpperInvariant(), currentObject.ToString().Trim().ToUpperInvariant(), StringComparison.Ordinal) == 0)
                                {
                                    currentIndex = currentPosition; break;
                                }
                            }
                            if (currentObject != null)
                            {
                                // An item already at the top stays where it is.
                                if (currentIndex - 1 >= 0)
                                {
                                    // If the slot above holds null, the item skips past it and is
                                    // placed above the nearest non-null item further up.
                                    if (addedColumnsListBox.Items[currentIndex - 1] != null)
                                    {
                                        addedColumnsListBox.Items.RemoveAt(currentIndex);
                                        addedColumnsListBox.Items.Insert(currentIndex - 1, currentObject);
                                        // Setting SelectedIndex replaces the multi-selection with
                                        // this single item, which is why the snapshot was taken
                                        // first. Setting setDefaultSettings makes the final
                                        // refresh re-check restore.
                                        addedColumnsListBox.SelectedIndex = currentIndex - 1;
                                        setDefaultSettings = true;
                                    }
                                    else
                                    {
                                        for (int k = currentIndex - 1; k > 0; k--)
                                        {
                                            if (addedColumnsListBox.Items[k - 1] != null)
                                            {
                                                addedColumnsListBox.Items.RemoveAt(currentIndex);
                                                addedColumnsListBox.Items.Insert(k - 1, currentObject);
                                                addedColumnsListBox.SelectedIndex = k - 1;
                                                setDefaultSettings = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // preserve the original order
                        for (int addedLoc = addedColumnsListBox.Items.Count - 1; addedLoc >= 0; addedLoc--)
                        {
                            for (int selLoc = 0; selLoc < addedColumnsListBox.SelectedItems.Count; selLoc++)
                            {
                                if (string.Compare(addedColumnsListBox.Items[addedLoc].ToString().Trim().ToUpperInvariant(), addedColumnsListBox.SelectedItems[selLoc].ToString().Trim().ToUpperInvariant(), StringComparison.Ordinal) == 0)
                                {
                                    temporaryListBox.Items.Add(addedColumnsListBox.SelectedItems[selLoc]);
                                    break;
                                }
                            }
                        }
                        for (int selectedLocation = 0; selectedLocation < temporaryListBox.Items.Count; selectedLocation++)
                        {
                            currentObject = temporaryListBox.Items[selectedLocation];
                            for (int currentPosition = 0; currentPosition < addedColumnsListBox.Items.Count; currentPosition++)
                            {
                                if (string.Compare(addedColumnsListBox.Items[currentPosition].ToString().Trim().ToUpperInvariant(), currentObject.ToString().Trim().ToUpperInvariant(), StringComparison.Ordinal) == 0)
                                {
                                    currentIndex = currentPosition; break;
                                }
                            }
                            // An item moves down only when another item follows it, so the last
                            // item stays where it is.
                            if (currentIndex + 1 < addedColumnsListBox.Items.Count && currentIndex != -1 && addedColumnsListBox.Items.Count != currentIndex)
                            {
                                if (addedColumnsListBox.Items[currentIndex + 1] != null)
                                {
                                    addedColumnsListBox.Items.RemoveAt(currentIndex);
                                    addedColumnsListBox.Items.Insert(currentIndex + 1, currentObject);
                                    addedColumnsListBox.SelectedIndex = currentIndex + 1;
                                    setDefaultSettings = true;
                                }
                                else
                                {
                                    // If the next slot holds null, the item is placed further
                                    // down, past the null entries, below the nearest non-null
                                    // item.
                                    for (int j = currentIndex + 1; j + 1 < addedColumnsListBox.Items.Count; j++)
                                    {
                                        if (addedColumnsListBox.Items[j + 1] != null)
                                        {
                                            addedColumnsListBox.Items.RemoveAt(currentIndex);
                                            addedColumnsListBox.Items.Insert(j + 1, currentObject);
                                            addedColumnsListBox.SelectedIndex = j + 1;
                                            setDefaultSettings = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The buttons are refreshed once after all moves, and the list scrolls so that
                    // the last moved item, now the selected one, is visible.
                    this.SetButtonVisibility();
                    addedColumnsListBox.ScrollIntoView(addedColumnsListBox.SelectedItem);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }
        /// <summary>
        /// Moves the column names from the available columns listbox to 
        /// the added columns listbox vice versa.
        /// </summary>
        /// <param name="listBoxTobeAddedFrom">The list box column name is taken from</param>
        /// <param name="listBoxTobeAddedTo">The list box column name is placed in</param>
        /// <param name="isMoveAll">If all the names are to be moved</param>
        private void MoveColumnNames(PFXListBox listBoxTobeAddedFrom, PFXListBox listBoxTobeAddedTo,
            bool isMoveAll)
        {
            try
            {
                // Set first, so that the SetButtonVisibility call at the end re-evaluates the
                // restore button.
                setDefaultSettings = true;
                List<String> itemsAdded = new List<string>();
                // A reference comparison decides the direction. Only moves out of the added list
                // check static columns and use the default-order insert into the available list;
                // moves into the added list append at the end.
                bool isAddedCollection = listBoxTobeAddedFrom.Equals(addedColumnsListBox);
                if (!isMoveAll)
                {
                    if (listBoxTobeAddedFrom.SelectedItems != null && listBoxTobeAddedFrom.SelectedItems.Count != 0)
                    {
                        for (int i = 0; i < listBoxTobeAddedFrom.SelectedItems.Count; i++)
                        {
                            // Each static column in the selection gets its own warning and stays
                            // in the added list. The other selected items still move.
                            if (isAddedCollection && IsStaticColumn(listBoxTobeAddedFrom.SelectedItems[i].ToString()))
                            {
                                PFXMessageBoxN.Show(string.Format(CommonMessages.PfxCustom334, listBoxTobeAddedFrom.SelectedItems[i].ToString()), CommonMessages.ColumnSelection, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Warning);
                            }
                            else
                            {
                                // Items already present in the target are not moved and stay in
                                // the source as well, because only recorded labels are removed
                                // afterwards.
                                if (listBoxTobeAddedTo.Items.IndexOf(listBoxTobeAddedFrom.SelectedItems[i]) == -1)
                                {
                                    if (isAddedCollection)
                                    {
                                        AddToAvailableColumn(listBoxTobeAddedFrom.SelectedItems[i].ToString());
                                    }
                                    else
                                    {
                                        listBoxTobeAddedTo.Items.Add(listBoxTobeAddedFrom.SelectedItems[i]);
                                    }
                                    // Removal waits until after the loop, because removing from
                                    // the source while walking SelectedItems or Items would shift
                                    // the positions being read. Items are removed by their label
                                    // text.
                                    itemsAdded.Add(listBoxTobeAddedFrom.SelectedItems[i].ToString());
                                }
                            }

                        }
                    }
                }
                else
                {
                    if (listBoxTobeAddedFrom.Items != null)
                    {
                        for (int i = 0; i < listBoxTobeAddedFrom.Items.Count; i++)
                        {
                            // Move-all skips static columns silently, without a warning, and also
                            // skips null items.
                            if (!(isAddedCollection && IsStaticColumn(listBoxTobeAddedFrom.Items[i].ToString())))
                            {
                                if (listBoxTobeAddedTo.Items.IndexOf(listBoxTobeAddedFrom.Items[i]) == -1 && listBoxTobeAddedFrom.Items[i] != null)
                                {
                                    if (isAddedCollection)
                                    {
                                        AddToAvailableColumn(listBoxTobeAddedFrom.Items[i].ToString());
                                    }
                                    else
                                    {
                                        listBoxTobeAddedTo.Items.Add(listBoxTobeAddedFrom.Items[i]);
                                    }
                                    itemsAdded.Add(listBoxTobeAddedFrom.Items[i].ToString());
                                }
                            }
                        }
                    }
                }
                if (itemsAdded.Count != 0)
                {
                    for (int i = 0; i < itemsAdded.Count; i++)
                    {
                        // Example: moving [A, B] right when the added list already holds B. A is
                        // appended and recorded, but B is not, so only A is removed from the
                        // available list and B stays there.
                        listBoxTobeAddedFrom.Items.Remove(itemsAdded[i]);
                    }
                }
                this.SetButtonVisibility();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }
        /// <summary>
        /// Get Parent Field
        /// </summary>
        /// <param name="fieldLayoutObject">FieldLayout object</param>
        /// <returns>Field</returns>
        private Field getParentField(FieldLayout fieldLayoutObject)
        {
            // Used by OK so that showing or hiding a field in a child layout also shows or hides
            // the expandable field of the root layout. Returns null for the root layout itself;
            // otherwise it returns the first field in the root layout with IsExpandableResolved,
            // or null if there is none.
            Field infField = null;

            // Reads DataPresenter from the layout, so the layout must belong to a data presenter.
            FieldLayout fLayout = fieldLayoutObject.DataPresenter.DefaultFieldLayout;
            if (!fieldLayoutObject.Equals(fieldLayoutObject.DataPresenter.DefaultFieldLayout))
            {
                foreach (Field field in fLayout.Fields)
                {
                    if (field.IsExpandableResolved)
                    {
                        infField = field;
                        break;
                    }
                }
            }
            return infField;
        }

        #region Utility methods
        /// <summary>
        /// Walks up the visual tree from the drop target until it reaches the enclosing PFXListBox,
        /// or null at the top. Despite its name, it returns the list box, not the item.
        /// </summary>
        private DependencyObject GetListBoxItem(DependencyObject obj)
        {
            if ((obj is PFXListBox) || obj == null)
            {
                return obj;
            }
            else
            {
                DependencyObject parent = VisualTreeHelper.GetParent(obj);
                return GetListBoxItem(parent);
            }
        }
        #endregion
        #endregion

        #region Events
        /// <summary>
        /// Event triggers when windows loaded full motions
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Routased event args</param>
        void PFXColumnSelector_Loaded(object sender, RoutedEventArgs e)
        {
            // Switching SizeToContent off after the first layout keeps the window at the size it
            // first measured, instead of resizing whenever the list contents change.
            this.SizeToContent = SizeToContent.Manual;
        }

        /// <summary>
        /// Keydown evnet handler for PFXColumnSelector
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">KeyEventArgs</param>
        private void PFXColumnSelector_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens help, and Handled stops further processing of the key.
            if (e.Key == Key.F1)
            {
                this.ShowHelp(PFXColumnSelector.COLUMN_SELECTION);
                e.Handled = true;
            }
            // While Alt is held, WPF reports Key.System in Key and the real key in SystemKey.
            // Alt+F focuses the available list and Alt+M the added list, each selecting the first
            // item when nothing is selected, so the move buttons have something to act on.
            if (Keyboard.Modifiers == ModifierKeys.Alt)
            {
                switch (e.SystemKey)
                {
                    case Key.F:
                        if (availableColumnsListBox.SelectedIndex < 0)
                        {
                            availableColumnsListBox.SelectedIndex = 0;
                        }
                        availableColumnsListBox.Focus();
                        break;
                    case Key.M:
                        if (addedColumnsListBox.SelectedIndex < 0)
                        {
                            addedColumnsListBox.SelectedIndex = 0;
                        }
                        addedColumnsListBox.Focus();
                        break;
                }
            }
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector addedColumnsListBox SelectionChanged
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        void addedColumnsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every selection change refreshes the buttons, and AllowDrop is switched off on the
            // list each time.
            this.SetButtonVisibility();
            this.addedColumnsListBox.AllowDrop = false;
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector addedColumnsListBox MouseDoubleClick
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">MouseButtonEventArgs</param>
        void addedColumnsListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double clicks on the scroll bar or on empty list space are ignored. This is done by
            // comparing the string form of the original source with those two type names.
            if (e.OriginalSource.ToString() != "Microsoft.Windows.Themes.ScrollChrome" && e.OriginalSource.ToString() != "System.Windows.Controls.Grid")
            {
                // Invoking the button through its automation peer runs its Click handler, so a
                // double click acts exactly like pressing move left, including the static-column
                // warning and the empty-list check. Nothing happens while the button is disabled.
                ButtonAutomationPeer peer = new ButtonAutomationPeer(moveLeftButton);
                if (!peer.Owner.IsEnabled)
                {
                    return;
                }
                IInvokeProvider invokeProv = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                invokeProv.Invoke();
            }
        }

        /// <summary>
        /// Event invokes when PFXColumnSelector availableColumnsListBox MouseDoubleClick
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">MouseButtonEventArgs</param>
        void availableColumnsListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Same filter as on the added list, but a double click here acts like pressing move
            // right.
            if (e.OriginalSource.ToString() != "Microsoft.Windows.Themes.ScrollChrome" && e.OriginalSource.ToString() != "System.Windows.Controls.Grid")
            {
                ButtonAutomationPeer peer = new ButtonAutomationPeer(moveRightButton);
                if (!peer.Owner.IsEnabled)
                {
                    return;
                }
                IInvokeProvider invokeProv = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                invokeProv.Invoke();
            }
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector availableColumnsListBox SelectionChanged
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        void availableColumnsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same refresh as for the added list: buttons are recomputed and AllowDrop is switched
            // off.
            this.SetButtonVisibility();
            this.availableColumnsListBox.AllowDrop = false;
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector addedColumnsListBox PreviewMouseLeftButtonDown
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">MouseButtonEventArgs</param>
        void addedColumnsListBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Switches off AllowDrop on the added list. Dispose detaches this handler.
            this.addedColumnsListBox.AllowDrop = false;
        }

        /// <summary>
        /// Event invokes when PFXColumnSelector availableColumnsListBox Drop
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">DragEventArgs</param>
        void availableColumnsListBox_Drop(object sender, DragEventArgs e)
        {
            // Drop on the available list: the items selected in the added list are moved into the
            // list box under the drop point.
            int tempIndex = -1;
            PFXListBox target = (PFXListBox)this.GetListBoxItem(e.OriginalSource as DependencyObject);
            // When the drop lands on an item's text, the first item with exactly that text gives
            // the insert position; otherwise the items are appended.
            if (e.OriginalSource is TextBlock)
            {
                string tempValue = ((TextBlock)e.OriginalSource).Text;
                for (int tempCnt = 0; tempCnt < target.Items.Count; tempCnt++)
                {
                    if (target.Items[tempCnt].ToString().Equals(tempValue))
                    {
                        tempIndex = tempCnt;
                    }
                    if (tempIndex != -1)
                        break;
                }
            }
            if (this.addedColumnsListBox.SelectedItems != null)
            {
                for (int i = 0; i < this.addedColumnsListBox.SelectedItems.Count; i++)
                {
                    if (tempIndex != -1)
                    {
                        // tempIndex advances so that several dropped items keep their order.
                        // Example: dropping A and B on the item at 2 puts A at 2 and B at 3.
                        target.Items.Insert(tempIndex, this.addedColumnsListBox.SelectedItems[i]);
                        tempIndex++;
                    }
                    else target.Items.Add(this.addedColumnsListBox.SelectedItems[i]);

                }
                // Every added-list item now present in the target is then removed from the added
                // list. These inserts bypass AddToAvailableColumn, so neither default order nor
                // the static-column check applies.
                for (int i = 0; i < target.Items.Count; i++)
                {
                    if (this.addedColumnsListBox.Items.Contains(target.Items[i]))
                    {
                        this.addedColumnsListBox.Items.Remove(target.Items[i]);
                    }
                }
                this.addedColumnsListBox.SelectedItems.Clear();
            }
            // EnableRestoreButton is called directly here; SetButtonVisibility does not run, so
            // the move buttons keep their previous state.
            EnableRestoreButton();
        }

        /// <summary>
        /// Event invokes when PFXColumnSelector availableColumnsListBox PreviewMouseLeftButtonDown
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">MouseButtonEventArgs</param>
        void availableColumnsListBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Switches off AllowDrop on the available list. Dispose detaches this handler.
            this.availableColumnsListBox.AllowDrop = false;
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector addedColumnsListBox Drop
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">DragEventArgs</param>
        void addedColumnsListBox_Drop(object sender, DragEventArgs e)
        {
            // Mirror of the drop above for the added list: selected available items move in. The
            // insert position is searched in the added list, while the items go into target.
            int tempIndex = -1;
            PFXListBox target = (PFXListBox)this.GetListBoxItem(e.OriginalSource as DependencyObject);
            if (e.OriginalSource is TextBlock)
            {
                string tempValue = ((TextBlock)e.OriginalSource).Text;
                for (int tempCnt = 0; tempCnt < this.addedColumnsListBox.Items.Count; tempCnt++)
                {
                    if (this.addedColumnsListBox.Items[tempCnt].ToString().Equals(tempValue))
                    {
                        tempIndex = tempCnt;
                    }
                    if (tempIndex != -1)
                        break;
                }
            }
            if (this.availableColumnsListBox.SelectedItems != null)
            {
                for (int i = 0; i < this.availableColumnsListBox.SelectedItems.Count; i++)
                {
                    if (tempIndex != -1)
                    {
                        target.Items.Insert(tempIndex, this.availableColumnsListBox.SelectedItems[i]);
                        tempIndex++;
                    }
                    else target.Items.Add(this.availableColumnsListBox.SelectedItems[i]);

                }
                for (int i = 0; i < target.Items.Count; i++)
                {
                    if (this.availableColumnsListBox.Items.Contains(target.Items[i]))
                    {
                        this.availableColumnsListBox.Items.Remove(target.Items[i]);
                    }
                }
                this.availableColumnsListBox.SelectedItems.Clear();
            }
            EnableRestoreButton();
        }

        /// <summary>
        /// Event invokes when PFXColumnSelector okButton Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        void okButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // All write-back to Infragistics fields happens here, and only on the grid path.
                if (this.datagrid != null && this.datagrid.FieldLayouts != null)
                {
                    // This array holds one next-column counter per layout and is indexed by
                    // position in datagrid.FieldLayouts. Each placed field takes the counter's
                    // value and then advances it, so shown columns get positions 0, 1, 2 and so
                    // on, in list order.
                    int[] indexList = new int[this.datagrid.FieldLayouts.Count];
                    // Rebuilt from scratch, so it lists only what this OK places on screen, in
                    // placement order.
                    listOfFieldsSelected.Clear();

                    // Excluded columns that are currently visible are placed first and take
                    // positions 0, 1 and so on in their layouts. Each excluded name is placed in
                    // the first layout where it is found visible, and its visibility is left
                    // unchanged.
                    if (excludeColumnSelection != null && excludeColumnSelection.Count > 0)
                    {
                        for (int iIndex = 0; iIndex < excludeColumnSelection.Count; iIndex++)
                        {
                            for (int i = 0; i < this.datagrid.FieldLayouts.Count; i++)
                            {
                                Field field = GetFieldFromName(this.datagrid.FieldLayouts[i], excludeColumnSelection[iIndex].Name);
                                if (field != null && field.Visibility == Visibility.Visible)
                                {
                                    field.ActualPosition = new FieldPosition(indexList[i], field.ActualPosition.Row, field.ActualPosition.ColumnSpan, field.ActualPosition.RowSpan);
                                    Field parentField = getParentField(field.Owner);
                                    if (parentField != null)// incase of addresses field layout
                                    {
                                        parentField.Visibility = Visibility.Visible;
                                    }
                                    listOfFieldsSelected.Add(field);
                                    indexList[i]++;
                                    break;
                                }
                            }
                        }
                    }
                    // The added list is placed next, in list order. Example: one layout, a visible
                    // excluded X and added [A, B]: X gets column 0, A gets 1 and B gets 2, leaving
                    // indexList[0] at 3.
                    if (this.addedColumnsListBox.Items.Count > 0)
                    {
                        for (int i = 0; i < this.addedColumnsListBox.Items.Count; i++)
                        {
                            for (int j = 0; j < this.datagrid.FieldLayouts.Count; j++)
                            {
                                // The first layout with a field whose label matches is used, and
                                // the break stops the same label from also being placed in later
                                // layouts.
                                Field field = GetFieldFromLabel(this.datagrid.FieldLayouts[j], this.addedColumnsListBox.Items[i]);


                                if (field != null && field.Label != null && !string.IsNullOrEmpty(field.Label.ToString()) && field.DataType.Name != "Guid" && !IsColumnExcluded(field.Name))
                                {
                                    // IsPrimary is cleared on each field placed here.
                                    if (field.IsPrimary)
                                    {
                                        field.IsPrimary = false;
                                    }
                                    field.Visibility = Visibility.Visible;
                                    field.ActualPosition = new FieldPosition(indexList[j], field.ActualPosition.Row, field.ActualPosition.ColumnSpan, field.ActualPosition.RowSpan);
                                    // For a field in a child layout, the expandable root field is
                                    // shown too, so the nested columns can be reached.
                                    Field parentField = getParentField(field.Owner);
                                    if (parentField != null)// incase of addresses field layout
                                    {
                                        parentField.Visibility = Visibility.Visible;
                                    }
                                    listOfFieldsSelected.Add(field);
                                    indexList[j]++;
                                    break;
                                }


                            }
                        }
                    }
                    // Everything still in the available list is hidden, using the first layout
                    // whose field label matches.
                    if (this.availableColumnsListBox.Items.Count != 0)
                    {

                        for (int x = 0; x < this.availableColumnsListBox.Items.Count; x++)
                        {
                            for (int i = 0; i < this.datagrid.FieldLayouts.Count; i++)
                            {
                                Field field = GetFieldFromLabel(this.datagrid.FieldLayouts[i], this.availableColumnsListBox.Items[x]);

                                if (field != null)
                                {
                                    field.Visibility = Visibility.Hidden;

                                    // A hidden grouped field is also removed from that layout's
                                    // SortedFields, so its group-by entry goes away along with the
                                    // column.
                                    if (field.IsGroupBy)//removing the group by from sortfields
                                    {
                                        this.datagrid.FieldLayouts[i].SortedFields.RemoveAt(this.datagrid.FieldLayouts[i].SortedFields.IndexOf(field));
                                    }
                                    Field parentField = getParentField(field.Owner);

                                    if (parentField != null)// incase of addresses field layout
                                    {
                                        if (parentField.IsGroupBy)//removing the group by from sortfields
                                        {
                                            // The parent's entry is removed from the SortedFields
                                            // of the same layout index i.
                                            this.datagrid.FieldLayouts[i].SortedFields.RemoveAt(this.datagrid.FieldLayouts[i].SortedFields.IndexOf(parentField));
                                        }

                                        parentField.Visibility = Visibility.Hidden;
                                    }
                                    break;
                                }



                            }
                        }
                    }
                }

                    // The rest of this handler still runs after Close.
                    this.Close();
                    if (this.datagrid != null)
                    {
                        // Subscribers receive the fields in placement order. Fault records are
                        // saved by record index before the data source is reset, and resetting it
                        // to null and back makes the grid bind again with the new field layout.
                        this.datagrid.RaiseColumnSelectionChangedEvent(this.datagrid, new ColumnSelectionChangedEventArgs(listOfFieldsSelected));
                        List<KeyValuePair<int, string>> existingFieldRecord = GetFaultRecords();
                        IEnumerable dataSource = this.datagrid.DataSource;
                        this.datagrid.DataSource = null;
                        this.datagrid.DataSource = dataSource;
                        // If the grid reports errors after rebinding, they are cleared, and the
                        // saved messages are applied again to the records with the same indices.
                        if(datagrid.HasError)
                        {
                            ClearInplaceErrorOnGrid();
                            if (existingFieldRecord != null)
                                ShowInplaceError(existingFieldRecord);

                        }

                    }
                    if (this.dataPresenter != null)
                    {
                        // The presenter path only raises the event and rebinds. No field
                        // visibility or position was changed above for it.
                        this.dataPresenter.RaiseColumnSelectionChangedEvent(this.dataPresenter, new ColumnSelectionChangedEventArgs(listOfFieldsSelected));

                        if (this.dataPresenter.DataSource != null)
                        {
                            IEnumerable dataSource = this.dataPresenter.DataSource;
                            this.dataPresenter.DataSource = null;
                            this.dataPresenter.DataSource = dataSource;
                        }
                    }
                    else
                    {
                        // Reached on the grid path, where it shows the empty-selection warning if
                        // the added list is empty, after the window has already closed.
                        this.DisplayWarningForNowColumnSelection();
                    }
            }
            catch (ArgumentOutOfRangeException aex)
            {
                // An out-of-range index anywhere above is logged and swallowed, leaving fields in
                // whatever state they had reached. Any other exception is logged and rethrown.
                Console.WriteLine(aex.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Clear inplace error on grid.
        /// </summary>
        public void ClearInplaceErrorOnGrid()
        {
            // Public helper that reads datagrid directly, so it works only on the grid path.
            if (this.datagrid.HasError)
            {
                this.datagrid.ClearInplaceError();
            }
        }

        /// <summary>
        /// GetFaultRecords.
        /// </summary>
        /// <returns>List of Fault Msgs</returns>
        private List<KeyValuePair<int, string>> GetFaultRecords()
        {
            // Always returns a list, which is empty when the grid has no fault records. Each entry
            // pairs the record's Index with its message, so ShowInplaceError can find the matching
            // record after rebinding.
            List<KeyValuePair<int, string>> faultRecordList = new List<KeyValuePair<int, string>>();
            if (this.datagrid.FaultRecordsCollection != null && this.datagrid.FaultRecordsCollection.Count > 0)
            {
                foreach (FaultRecords fr in this.datagrid.FaultRecordsCollection)
                {
                    faultRecordList.Add(new KeyValuePair<int, string>(fr.ErrorRecord.Index, fr.FaultMessage));
                }

            }
            return faultRecordList;
        }

        /// <summary>
        /// Show inplace error
        /// </summary>
        /// <param name="faultRecordList">Fault record list.</param>
        /// <returns>Bool</returns>
        private bool ShowInplaceError(List<KeyValuePair<int, string>> faultRecordList)
        {
            // Each saved index is matched to the first entry in datagrid.Records with the same
            // Index and wrapped in a new FaultRecords. Indices with no match are dropped. The
            // method returns true only when the grid reports no error afterwards.
            if (faultRecordList != null && faultRecordList.Count > 0)
            {
                List<FaultRecords> existingFieldRecords = new List<FaultRecords>();

                foreach (KeyValuePair<int, string> faultRecord in faultRecordList)
                {
                    for (int i = 0; i < this.datagrid.Records.Count; i++)
                    {
                        if (this.datagrid.Records[i].Index == faultRecord.Key)
                        {
                            FaultRecords newFaultRecord = new FaultRecords(this.datagrid.Records[i], faultRecord.Value);
                            existingFieldRecords.Add(newFaultRecord);
                            break;
                        }
                    }
                }
                if (existingFieldRecords.Count > 0)
                {
                    this.datagrid.ShowInplaceError(existingFieldRecords);
                }
            }
            if (this.datagrid.HasError)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// GetFieldIndex.
        /// </summary>
        /// <param name="fieldName">Field name.</param>
        /// <param name="fieldLayout">FieldLayout.</param>
        /// <returns>Field Index</returns>
        private int GetFieldIndex(string fieldName, FieldLayout fieldLayout)
        {
            // Returns the position of the first field whose Name matches ignoring case, or -1 if
            // none does.
            for (int i = 0; i < fieldLayout.Fields.Count; i++)
            {
                if (fieldLayout.Fields[i].Name.ToUpperInvariant() == fieldName.ToUpperInvariant())
                {
                    return i;
                }
            }
            return -1;
        }


        /// <summary>
        /// Event invokes when PFXColumnSelector restoreDefaultButton Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        void restoreDefaultButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Rebuilds the lists from the defaults and turns restore off until a later change
                // enables it again. Out-of-range errors are logged and swallowed, as on OK.
                this.RestoreToDefaultFields();
                this.restoreDefaultButton.IsEnabled = false;
            }
            catch (ArgumentOutOfRangeException aex)
            {
                Console.WriteLine(aex.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector moveUpButton Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        void moveUpButton_Click(object sender, RoutedEventArgs e)
        {
            // Both reorder handlers go through MoveUpDown, which handles the whole selection.
            this.MoveUpDown(true);
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector moveRightButton Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        void moveRightButton_Click(object sender, RoutedEventArgs e)
        {
            // Each move handler runs MoveColumnNames and then the empty-selection check, so moving
            // the last column out of the added list warns at once.
            this.MoveColumnNames(this.availableColumnsListBox, this.addedColumnsListBox, false);
            DisplayWarningForNowColumnSelection();
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector moveLeftButton Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        void moveLeftButton_Click(object sender, RoutedEventArgs e)
        {
            this.MoveColumnNames(this.addedColumnsListBox, this.availableColumnsListBox, false);
            DisplayWarningForNowColumnSelection();
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector moveDownButton Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        void moveDownButton_Click(object sender, RoutedEventArgs e)
        {
            this.MoveUpDown(false);
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector moveAllRightButton Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        void moveAllRightButton_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before the move, so the button refresh inside MoveColumnNames
            // already keeps restore enabled once the available list is empty.
            this.IsmoveAllRightButtonClicked = true;
            this.MoveColumnNames(this.availableColumnsListBox, this.addedColumnsListBox, true);
            DisplayWarningForNowColumnSelection();
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector moveAllLeftButton Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        void moveAllLeftButton_Click(object sender, RoutedEventArgs e)
        {
            this.MoveColumnNames(this.addedColumnsListBox, this.availableColumnsListBox, true);
            DisplayWarningForNowColumnSelection();
        }
        /// <summary>
        /// Event invokes when PFXColumnSelector cancelButton Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel closes without writing anything back. ShowDialog then returns whatever
            // listOfFieldsSelected held from loading or restore.
            this.Close();
        }

        /// <summary>
        /// Event invokes when PFXColumnSelector helpButton Click
        /// </summary>
        void helpButton_Click(object sender, RoutedEventArgs e)
        {
            ShowHelp(PFXColumnSelector.COLUMN_SELECTION);
        }

        /// <summary>
        /// Online help functionality
        /// </summary>
        /// <param name="contextID">Context ID to be opened for help</param>
        public void ShowHelp(string contextID)
        {
            // The base comes from the HelpBaseURL app setting plus a fixed suffix. With a
            // non-blank context ID, the base ends in "#" and the trimmed ID is set separately,
            // then HelpBrowser opens the help.
            StringBuilder BrowserURL = new StringBuilder();
            HelpBrowser helpBrowser = new HelpBrowser();

            try
            {
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["HelpBaseURL"].ToString()))
                {
                    BrowserURL.Append(ConfigurationManager.AppSettings["HelpBaseURL"].ToString());
                    BrowserURL.Append("FAM");
                }

                // Example: a blank setting with a non-blank context ID gives a BaseURL of just
                // "#", and a blank ID leaves the BaseURL empty.
                if (!string.IsNullOrEmpty(contextID.Trim()))
                {
                    helpBrowser.BaseURL = BrowserURL.ToString() + "#";
                }
                else
                {
                    helpBrowser.BaseURL = BrowserURL.ToString();
                }
                helpBrowser.SearchString = string.Empty;
                helpBrowser.ID = contextID.Trim();

                helpBrowser.OpenHelp();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public void Dispose()
        {
            // Detaches the template handlers, disposes the parts and drops references. It does not
            // close the window.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each part is unsubscribed, disposed and set to null. The null checks let Dispose
                // run more than once, or before the template is applied.
                if (moveAllLeftButton != null)
                {
                    this.moveAllLeftButton.Click -= new RoutedEventHandler(this.moveAllLeftButton_Click);
                    moveAllLeftButton.Dispose();
                    moveAllLeftButton = null;
                }
                if (moveAllRightButton != null)
                {
                    this.moveAllRightButton.Click -= new RoutedEventHandler(this.moveAllRightButton_Click);
                    moveAllRightButton.Dispose();
                    moveAllRightButton = null;
                }
                if (moveDownButton != null)
                {
                    this.moveDownButton.Click -= new RoutedEventHandler(this.moveDownButton_Click);
                    moveDownButton.Dispose();
                    moveDownButton = null;
                }
                if (moveRightButton != null)
                {
                    this.moveRightButton.Click -= new RoutedEventHandler(this.moveRightButton_Click);
                    moveRightButton.Dispose();
                    moveRightButton = null;
                }
                if (moveLeftButton != null)
                {
                    this.moveLeftButton.Click -= new RoutedEventHandler(this.moveLeftButton_Click);
                    moveLeftButton.Dispose();
                    moveLeftButton = null;
                }
                if (moveUpButton != null)
                {
                    this.moveUpButton.Click -= new RoutedEventHandler(this.moveUpButton_Click);
                    moveUpButton.Dispose();
                    moveUpButton = null;
                }
                if (restoreDefaultButton != null)
                {
                    this.restoreDefaultButton.Click -= new RoutedEventHandler(this.restoreDefaultButton_Click);
                    restoreDefaultButton.Dispose();
                    restoreDefaultButton = null;
                }
                if (okButton != null)
                {
                    this.okButton.Click -= new RoutedEventHandler(this.okButton_Click);
                    okButton.Dispose();
                    okButton = null;
                }
                if (cancelButton != null)
                {
                    this.cancelButton.Click -= new RoutedEventHandler(this.cancelButton_Click);
                    cancelButton.Dispose();
                    cancelButton = null;
                }
                if (availableColumnsListBox != null)
                {
                    this.availableColumnsListBox.SelectionChanged -= new SelectionChangedEventHandler(this.availableColumnsListBox_SelectionChanged);
                    this.availableColumnsListBox.MouseDoubleClick -= new MouseButtonEventHandler(this.availableColumnsListBox_MouseDoubleClick);
                    this.availableColumnsListBox.Drop -= this.availableColumnsListBox_Drop;
                    this.availableColumnsListBox.PreviewMouseLeftButtonDown -= this.availableColumnsListBox_PreviewMouseLeftButtonDown;
                    availableColumnsListBox.Dispose();
                    availableColumnsListBox = null;
                }
                if (addedColumnsListBox != null)
                {
                    this.addedColumnsListBox.SelectionChanged -= new SelectionChangedEventHandler(this.addedColumnsListBox_SelectionChanged);
                    this.addedColumnsListBox.MouseDoubleClick -= new MouseButtonEventHandler(this.addedColumnsListBox_MouseDoubleClick);
                    this.addedColumnsListBox.SelectionMode = SelectionMode.Extended;
                    this.addedColumnsListBox.PreviewMouseLeftButtonDown -= this.addedColumnsListBox_PreviewMouseLeftButtonDown;
                    this.addedColumnsListBox.Drop -= this.addedColumnsListBox_Drop;
                    addedColumnsListBox.Dispose();
                    addedColumnsListBox = null;
                }
                if (helpButton != null)
                {
                    this.helpButton.Click -= this.helpButton_Click;
                    helpButton.Dispose();
                    helpButton = null;
                }

                // Only references are dropped here; the grid and presenter themselves are not
                // disposed. listOfFieldsSelected is not cleared, so the list returned by
                // ShowDialog keeps its contents.
                if (availableColumnIndices != null)
                {
                    availableColumnIndices = null;
                }
                if (addedColumnIndices != null)
                {
                    addedColumnIndices = null;
                }
                if (fieldLayoutCollection != null)
                {
                    fieldLayoutCollection = null;
                }
                if (datagrid != null)
                {
                    datagrid = null;
                }
                if (dataPresenter != null)
                {
                    dataPresenter = null;
                }
                if (defaultFields != null)
                {
                    defaultFields = null;
                }
                if (excludeColumnSelection != null)
                {
                    excludeColumnSelection = null;
                }
                if (dataGridFiledCollection != null)
                {
                    dataGridFiledCollection = null;
                }
            }
        }
        #endregion
    }
}
