// Stand-in for the Infragistics WPF v11.2 editors (Infragistics.Windows.Editors), which no served package
// provides: the element that hosts a value editor (a grid's cell presenter derives from it).
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
    public class ValuePresenter : ContentControl
    {
        private ValueEditor _editor;

        /// <summary>The hosted editor; the editor's Host is this presenter.</summary>
        public ValueEditor Editor
        {
            get { return _editor; }
            set
            {
                if (_editor != null) _editor.Host = null;
                _editor = value;
                if (value != null) value.Host = this;
            }
        }
    }
}
