/*
 * Edits an ExternalReference in the property editor through its Alias and Path, both read from and
 * written to the wrapped object. Assigning the "#MERGE#" marker to Path does not store it. It
 * merges the external file through the main view model.
 */
namespace Aml.Editor.ViewModels.PropertyEditor
{
    using System.ComponentModel;
    using Aml.Engine.CAEX;
    using Infragistics.Controls.Editors;

    public class CAEXExternalReferenceEditor : CAEXPropertyEditor
    {
        /// <summary>
        /// Null if the edited object is not an ExternalReferenceType. Alias and Path both depend on
        /// this cast.
        /// </summary>
        private ExternalReferenceType Caex => this.CAEXObject as ExternalReferenceType;

        /// <summary>
        /// Needs no setup: all values are read live from the CAEX object.
        /// </summary>
        protected override void Init()
        {
        }

        public override string ToString()
        {
            return "External reference";
        }

        public CAEXExternalReferenceEditor()
        {
        }

        public CAEXExternalReferenceEditor(PropertyEditorUpdater updater, ExternalReferenceType caex)
            : base(updater, caex)
        {
        }

        [PropertySortOrder(1)]
        [Description("Describes the alias name of an external CAEX file to enable referencing elements of the external CAEX file.")]
        public string Alias
        {
            get => this.Caex.Alias;
            set => this.Caex.Alias = value;
        }

        [PropertySortOrder(2)]
        [DefaultValue("#MERGE#")]
        [Description("Describes the path of the external CAEX file. Absolute and relative paths are allowed. The displayed option button allows to merge the external file into the current document. If the external file is part of the current opened AutomationML container, the path is a package part URI.")]
        public string Path
        {
            get => this.Caex.Path;
            set
            {
                // The marker equals the DefaultValue above. When Path is assigned this value, the
                // merge runs and the reference views are then refreshed, in that order, so they
                // show the merged state. The path itself is left unchanged.
                if (value == "#MERGE#")
                {
                    // trigger merge external
                    MainViewModel.Instance.MergeExternal(this.Caex);
                    MainViewModel.UpdateReferenceViews();
                }
                else
                {
                    this.Caex.Path = value;
                }
            }
        }
    }
}
