using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Commands;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// The base of the property grid's editors of a CAEX object: it follows the changes of the
    /// object's XML and reports input errors per property.
    /// </summary>
    public abstract class CAEXPropertyEditor : ExpandableViewModel, IDataErrorInfo, IDisposable
    {
        private ICAEXWrapper _caexObject;

        protected CAEXPropertyEditor()
        {
        }

        protected CAEXPropertyEditor(PropertyEditorUpdater updater, ICAEXWrapper caex)
        {
            Updater = updater;
            CAEXObject = caex;
        }

        /// <summary>
        /// The edited object.
        /// </summary>
        [Browsable(false)]
        public virtual ICAEXWrapper CAEXObject
        {
            get => _caexObject;
            set
            {
                if (_caexObject?.Node != null)
                {
                    _caexObject.Node.Changed -= CaexNodeChanged;
                }

                _caexObject = value;
                if (_caexObject?.Node != null)
                {
                    _caexObject.Node.Changed += CaexNodeChanged;
                }
            }
        }

        [Browsable(false)]
        internal virtual PropertyEditorUpdater Updater { get; set; }

        /// <summary>
        /// The error of a property; null or empty when there is none.
        /// </summary>
        public virtual string this[string columnName] => null;

        [Browsable(false)]
        public virtual string Error => null;

        /// <summary>
        /// Whether the grid shows the property.
        /// </summary>
        internal virtual bool IsVisible(string propertyName) => true;

        /// <summary>
        /// Builds what the editor shows beside the object's own values.
        /// </summary>
        protected virtual void Init()
        {
        }

        /// <summary>
        /// Called when the object's XML changed; the grid reads every property again.
        /// </summary>
        protected virtual void CaexCommand_CAEXElementChangingEvent(object sender, CAEXElementChangeEventArgs e)
        {
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// The error of a new name of the object: a name is required and must be unique among the
        /// object's siblings of the same kind.
        /// </summary>
        protected static string ValidateName(CAEXObject caex, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "A name is required.";
            }

            var siblings = caex.Node.Parent?.Elements(caex.Node.Name).Where(e => e != caex.Node && (string)e.Attribute("Name") == name);
            return siblings?.Any() == true ? $"The name '{name}' is already used by another {caex.TagName}." : "";
        }

        /// <summary>
        /// Stops following the object's changes.
        /// </summary>
        public virtual void Dispose()
        {
            CAEXObject = null;
        }

        private void CaexNodeChanged(object sender, XObjectChangeEventArgs e)
        {
            var element = sender as XElement ?? (sender as XObject)?.Parent;
            var mode = e.ObjectChange == XObjectChange.Add ? ChangeModes.Appended
                : e.ObjectChange == XObjectChange.Remove ? ChangeModes.Deleted
                : ChangeModes.VariableChange;
            CaexCommand_CAEXElementChangingEvent(this, new CAEXElementChangeEventArgs(element, mode));
        }
    }
}
