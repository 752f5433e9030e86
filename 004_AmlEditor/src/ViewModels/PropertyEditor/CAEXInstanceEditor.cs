/*
 * Shows a CAEX instance in the property view and overrides Init so that it does nothing. Its
 * display text is the object's own name, or its CAEX parent's name when it is a wrapper.
 */
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    public class CAEXInstanceEditor : CAEXPropertyEditor
    {
        private CAEXBasicObject Caex
        {
            get { return CAEXObject as CAEXBasicObject; }
        }

        protected override void Init()
        {
            ;
        }

        public override string ToString()
        {
            // A CAEXObject shows its own Name; any other object is cast to CAEXWrapper and shows
            // its parent's Name.
            return Caex is CAEXObject ? ((CAEXObject)Caex).Name : ((CAEXObject)((CAEXWrapper)Caex).CAEXParent).Name;
        }

        public CAEXInstanceEditor(PropertyEditorUpdater updater, CAEXBasicObject caex) : base(updater, caex)
        {
        }

        public CAEXInstanceEditor()
        {
        }
    }


}
