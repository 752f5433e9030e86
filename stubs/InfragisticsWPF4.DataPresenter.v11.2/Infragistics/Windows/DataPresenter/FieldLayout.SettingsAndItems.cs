// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides: a layout's own field and layout settings, and its field items (the fields, then the groups callers add).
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

        private FieldItemCollection _fieldItems;

        /// <summary>The layout's field items in order: its fields when first asked, then what callers add, insert or remove (055 groups its result columns).</summary>
        public FieldItemCollection FieldItems
        {
            get
            {
                if (_fieldItems == null)
                {
                    _fieldItems = new FieldItemCollection(null);
                    foreach (Field layoutField in Fields) _fieldItems.Add(layoutField);
                }
                return _fieldItems;
            }
        }
    }
}
