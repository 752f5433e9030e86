using System.Collections.Generic;
using System.Xml.Linq;
using Aml.Editor.ViewModels.PropertyEditor;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// The header pane: the editor of an object's header (name, ID, description, version,
    /// revisions); without an object it shows nothing until one is selected.
    /// </summary>
    public class CAEXHeaderEditorViewModel : PropertyEditorViewModel
    {
        public CAEXHeaderEditorViewModel(MainViewModel mainViewModel) : base(mainViewModel)
        {
            Name = "Header";
        }

        public CAEXHeaderEditorViewModel(MainViewModel mainViewModel, CAEXBasicObject caexObject) : this(mainViewModel)
        {
            var expansions = new HashSet<(XElement, string)>();
            PropertyEditor = caexObject is CAEXObject
                ? new CAEXObjectHeaderEditor(caexObject, expansions)
                : new CAEXHeaderEditor(caexObject, expansions);
        }
    }
}
