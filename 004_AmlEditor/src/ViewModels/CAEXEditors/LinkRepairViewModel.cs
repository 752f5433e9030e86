/*
 * Wraps a CAEXInternalLinkRepairEditor built from the given system unit classes as a named
 * property editor with no field chooser. ReInit drops the editor, after which CAEXRelationEditor
 * returns null.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Aml.Editor.ViewModels.PropertyEditor;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class LinkRepairViewModel : PropertyEditorViewModel
    {
        public LinkRepairViewModel(List<Aml.Engine.CAEX.SystemUnitClassType> systemUnitClasses, MainViewModel instance) : base(instance)
        {
            Name = "InternalLink relations";
            PropertyEditor = new CAEXInternalLinkRepairEditor(systemUnitClasses, new HashSet<(XElement, string)>());
        }

        public override void ReInit()
        {
            PropertyEditor = null;
        }

        public CAEXInternalLinkRepairEditor CAEXRelationEditor => PropertyEditor as CAEXInternalLinkRepairEditor;

        public override bool HasFieldChooser => false;
    }
}
