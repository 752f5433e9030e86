// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides: a layout's own field and layout settings, and its field items (the fields, in order).
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;

namespace Infragistics.Windows.DataPresenter
{
    [ContentProperty("Fields")]
    public partial class FieldLayout
    {
        private FieldSettings _fieldSettings;
        private FieldLayoutSettings _settings;

        public FieldSettings FieldSettings
        {
            get { return _fieldSettings ?? (_fieldSettings = new FieldSettings()); }
            set { _fieldSettings = value; }
        }

        public FieldLayoutSettings Settings
        {
            get { return _settings ?? (_settings = new FieldLayoutSettings()); }
            set { _settings = value; }
        }

        /// <summary>The layout's fields as field items, in order.</summary>
        public IEnumerable<FieldItem> FieldItems
        {
            get { return Fields.Cast<FieldItem>(); }
        }
    }
}
