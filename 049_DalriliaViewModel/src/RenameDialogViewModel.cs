using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Rename dialog; OK needs non-empty text that differs from the current name.
    /// </summary>
    public class RenameDialogViewModel : TextInputDialogViewModel
    {
        public override string EnglishName
        {
            get { return "Rename Forecast"; }
        }

        public override bool CanOk
        {
            get { return Input != null && Input != "" && Input != Node.Name; }
        }

        public override string InputLabel
        {
            get { return "Forecast Name"; }
        }

        public override string DefaultValue
        {
            get { return Node.Name; }
        }

        public virtual Node Node
        {
            get { return (Node)ModelObject; }
        }

        public RenameDialogViewModel(Node node, System.Action<object> okAction = null, System.Action<object> cancelAction = null)
            : base(node, okAction, cancelAction)
        {
        }

        protected override void OnClosingOk()
        {
            // When the name is already taken by a sibling the user may take the offered unique
            // name; otherwise the user is told and the same dialog is shown again.
            string uniqueNode = DialogFactory.GetUniqueName(Node, Input);
            if (Node.IsUniqueSiblingName(uniqueNode))
            {
                Input = uniqueNode;
                base.OnClosingOk();
            }
            else
            {
                DialogFactory.ShowMessageBoxOk("'" + Input + "' is already in use, please enter another one.");
                DialogFactory.ShowDialog(this);
            }
        }
    }
}
