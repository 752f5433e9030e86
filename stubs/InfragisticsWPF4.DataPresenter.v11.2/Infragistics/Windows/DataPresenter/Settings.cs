// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. Field and layout settings, as set from XAML or code; the grid that reads them draws nothing.
using System;
using System.Collections;
using System.Windows;

namespace Infragistics.Windows.DataPresenter
{
    public partial class FieldSettings : DependencyObject
    {
        public bool? AllowEdit { get; set; }

        public Style CellValuePresenterStyle { get; set; }

        public Style LabelPresenterStyle { get; set; }

        public Style EditorStyle { get; set; }

        public Type EditorType { get; set; }

        public Type EditAsType { get; set; }

        public IComparer SortComparer { get; set; }

        public CellClickAction CellClickAction { get; set; }

        public static readonly DependencyProperty LabelWidthProperty = DependencyProperty.Register(
            "LabelWidth", typeof(double), typeof(FieldSettings), new PropertyMetadata(double.NaN));

        public double LabelWidth
        {
            get { return (double)GetValue(LabelWidthProperty); }
            set { SetValue(LabelWidthProperty, value); }
        }

        public bool? AllowResize { get; set; }

        public FieldAutoSizeOptions? AutoSizeOptions { get; set; }

        public LabelClickAction LabelClickAction { get; set; }

        public TextAlignment? LabelTextAlignment { get; set; }

        public FieldLength? Width { get; set; }

        public double LabelMinWidth { get; set; }
    }

    public enum LabelClickAction
    {
        Default,
        Nothing,
        SelectField,
        SortByOneFieldOnly,
        SortByMultipleFields
    }

    public enum RecordSelectorLocation
    {
        Default,
        None,
        LeftOfCellArea,
        RightOfCellArea
    }

    public enum ExpansionIndicatorDisplayMode
    {
        Default,
        Always,
        Never,
        CheckOnExpand,
        CheckOnDisplay
    }

    public partial class FieldLayoutSettings : DependencyObject
    {
        public bool? AllowAddNew { get; set; }

        public bool? AllowDelete { get; set; }

        public bool? AutoGenerateFields { get; set; }

        public SelectionType SelectionTypeRecord { get; set; }

        public RecordSelectorLocation RecordSelectorLocation { get; set; }

        public ExpansionIndicatorDisplayMode ExpansionIndicatorDisplayMode { get; set; }
    }

    public enum CellClickAction
    {
        Default,
        EnterEditModeIfAllowed,
        SelectCell,
        SelectRecord
    }

    public enum SelectionType
    {
        Default,
        None,
        Single,
        Extended,
        Range
    }

    public enum BindingType
    {
        Unset,
        UseAlternateBinding,
        UseNameBinding,
        Unbound,
        Virtual
    }

    public enum FixedFieldLocation
    {
        Scrollable,
        NotFixed = Scrollable,
        FixedToNearSide,
        FixedToFarSide
    }
}
