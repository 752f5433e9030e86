/*
 * Hosts the paste dialog, holding the candidate paste options, the source and target nodes, and a
 * PasteApplied event raised with false on OK and true on Apply. Each option gets a back-reference
 * to this dialog in Dialog, which the option uses for its selection rules; OK, Cancel and Close
 * clear those references. UpdateDialog lets an existing dialog take over another dialog's options
 * and target for a new paste and drops all PasteApplied subscribers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Aml.Toolkit.ViewModel;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class PasteDialogViewModel : DialogViewModel
    {
        private ObservableCollection<PasteOptionViewModel> _pasteOptions;

        public PasteDialogViewModel(AMLNodeViewModel targetNode, IEnumerable<PasteOptionViewModel> options)
        {
            Title = "Paste";
            HasCancelButton = false;
            HasOkButton = true;
            HasCloseButton = true;
            HasApplyButton = true;

            TargetNode = targetNode;

            PasteOptions =
                new ObservableCollection<PasteOptionViewModel>(options);
            PasteOptions.ToList().ForEach(option => { option.Dialog = this; });
            // Dialog is assigned first because IsSelected reads it; a lone option is preselected
            // and then refuses to be deselected.
            if (PasteOptions.Count == 1)
                PasteOptions[0].IsSelected = true;
        }

        public string PasteLabel => $"Paste '{SourceNode?.Name}' on '{TargetNode?.Name}'";

        public ObservableCollection<PasteOptionViewModel> PasteOptions
        {
            get { return _pasteOptions; }
            set { Set(ref _pasteOptions, value, "PasteOptions"); }
        }

        public PasteOptionViewModel SelectedItem
        {
            // Returns the first selected option, or null when none is selected.
            get { return PasteOptions.FirstOrDefault(o => o.IsSelected); }
        }

        public AMLNodeViewModel SourceNode { get; internal set; }

        public AMLNodeViewModel TargetNode { get; private set; }
        public string AllowedAction { get; internal set; }


        public event EventHandler<bool> PasteApplied;

        protected override void CancelCommandExecute(object parameter)
        {
            PasteOptions.ToList().ForEach(option => { option.Dialog = null; });
            base.CancelCommandExecute(parameter);
        }

        protected override void CloseCommandExecute(object parameter)
        {
            PasteOptions.ToList().ForEach(option => { option.Dialog = null; });
            base.CloseCommandExecute(parameter);
        }

        protected override void OkCommandExecute(object parameter)
        {
            Result = DialogResult.OK;
            // false marks an OK; ApplyCommandExecute passes true.
            PasteApplied?.Invoke(this, false);
            PasteOptions.ToList().ForEach(option => { option.Dialog = null; });
            base.OkCommandExecute(parameter);
        }

        protected override void ApplyCommandExecute(object parameter)
        {
            base.ApplyCommandExecute(parameter);
            PasteApplied?.Invoke(this, true);
            // Result is reset to None after Apply, whereas OK leaves it at OK.
            Result = DialogResult.None;
        }

        internal void UpdateDialog(PasteDialogViewModel dialog, PasteOptionViewModel selectedOption)
        {
            if (dialog == null)
                return;
            if (selectedOption == null)
                selectedOption = PasteOptions.FirstOrDefault(o => o.IsSelected);

            // Adopts the other dialog's options, keeping the earlier selection by matching option
            // names; with no earlier selection, the incoming IsSelected flags stay as they are.
            PasteOptions.Clear();
            foreach (PasteOptionViewModel option in dialog.PasteOptions)
            {
                if (selectedOption != null)
                    option.IsSelected = option.Name == selectedOption?.Name;
                PasteOptions.Add(option);
                option.Dialog = this;
                TargetNode = dialog.TargetNode;
            }

            RaisePropertyChanged("PasteLabel");

            if (PasteApplied == null)
                return;
            // Every subscriber is removed, so handlers attached for an earlier paste are not
            // called for this one.
            foreach (Delegate del in PasteApplied.GetInvocationList())
                PasteApplied -= (EventHandler<bool>)del;
        }
    }
}
