/*
 * Shows a CAEX class reference in the property view. It is listed by the object's Name, exposes
 * its CAEX path as a hidden Path property, and overrides Init so that it does nothing.
 */
using System.ComponentModel;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    public class CAEXClassReferenceEditor : CAEXPropertyEditor
    {
        /// <summary>
        /// Get the path of the CAEX object
        /// </summary>
        [Browsable(false)]
        public string Path
        {
            get { return Caex.CAEXPath(); }
        }

        /// <summary>
        /// Gets the CAEX object
        /// </summary>
        private CAEXObject Caex
        {
            get { return CAEXObject as CAEXObject; }
        }

        public override string ToString()
        {
            return Caex.Name;
        }

        /// <summary>
        /// Empty override; no setup runs for this editor.
        /// </summary>
        protected override void Init()
        {
            ;
        }

        public CAEXClassReferenceEditor(PropertyEditorUpdater updater, CAEXObject caex) : base(updater, caex)
        {
        }

        public CAEXClassReferenceEditor()
        {
        }
    }
}
