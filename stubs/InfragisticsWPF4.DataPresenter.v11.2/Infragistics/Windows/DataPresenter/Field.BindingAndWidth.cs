// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. What callers set on a field beyond its data (binding, settings, width, fixing) and the
// widths a grid would resolve; nothing is drawn, so a resolved width is the width set (else the settings').
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace Infragistics.Windows.DataPresenter
{
    public abstract partial class FieldItem
    {
        public bool? AllowResize { get; set; }

        public TextAlignment? LabelTextAlignment { get; set; }
    }

    public partial class Field : INotifyPropertyChanged
    {
        private FieldSettings _settings;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The binding that gives the cell values when BindingType is UseAlternateBinding.</summary>
        public BindingBase AlternateBinding { get; set; }

        public BindingType BindingType { get; set; }

        public FieldSettings Settings
        {
            get { return _settings ?? (_settings = new FieldSettings()); }
            set { _settings = value; }
        }

        public FixedFieldLocation FixedLocation { get; set; }

        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        public double CellWidthResolved
        {
            get { return ResolvedWidth(); }
        }

        public double LabelWidthResolved
        {
            get { return ResolvedWidth(); }
        }

        private double ResolvedWidth()
        {
            FieldLength? width = Width ?? (_settings == null ? null : _settings.Width);
            return width.HasValue && width.Value.UnitType == FieldLengthUnitType.Pixel ? width.Value.Value : double.NaN;
        }

        /// <summary>Would size the field to its content; with nothing drawn the width stays.</summary>
        public void PerformAutoSize(FieldAutoSizeOptions options, FieldAutoSizeScope scope)
        {
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(e.Property.Name));
            if (e.Property == WidthProperty)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CellWidthResolved"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("LabelWidthResolved"));
            }
        }
    }

    [Flags]
    public enum FieldAutoSizeOptions
    {
        None = 0,
        Label = 1,
        DataCells = 2,
        Summaries = 4,
        All = Label | DataCells | Summaries
    }

    public enum FieldAutoSizeScope
    {
        Default,
        RecordsInView,
        ViewableRecords,
        AllRecords
    }
}
