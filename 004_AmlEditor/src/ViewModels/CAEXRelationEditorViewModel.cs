using Aml.Editor.ViewModels.PropertyEditor;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// The relations pane: a CAEXRelationEditor of the shown object (links, inheritance,
    /// instances, mirrors).
    /// </summary>
    public class CAEXRelationEditorViewModel : PropertyEditorViewModel
    {
        public CAEXRelationEditorViewModel(MainViewModel mainViewModel) : base(mainViewModel)
        {
            Name = "Relations";
        }

        /// <summary>
        /// The shown relations belong to the previous document and are dropped.
        /// </summary>
        public override void ReInit()
        {
            PropertyEditor = null;
        }
    }

    /// <summary>
    /// The internal links pane, one for the main window.
    /// </summary>
    public class CAEXInternalLinkEditorViewModel : CAEXRelationEditorViewModel
    {
        public CAEXInternalLinkEditorViewModel(MainViewModel mainViewModel) : base(mainViewModel)
        {
            Name = "InternalLinks";
        }
    }
}
