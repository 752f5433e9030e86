/*
 * Represents one paste choice: its name, an editable target name, uniqueness flags, hint text and
 * an optional nested options dialog. Selection works through the Dialog back-reference, which
 * IsSelected uses to keep a sole option selected and to announce the dialog's SelectedItem. Some
 * setters drive others: HasEditableName and OptionalDialog switch HasAdditionalOptions, and
 * AdditionalInformation also raises HasAdditionalInformation.
 */
using System.Linq;
using Aml.Editor.MVVMBase;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class PasteOptionViewModel : ViewModelBase
    {
        private string _additionalInformation;
        private string _defaultName;
        private bool _dontChange;
        private string _editedName;
        private bool _hasAdditionalOptions;
        private bool _hasEditableName;
        private bool _isEnabled;
        private bool _isOptionalUnique;
        private bool _isSelected;
        /// <summary>
        /// New options default to making the pasted name unique.
        /// </summary>
        private bool _makeUnique = true;
        private string _name;
        private DialogViewModel _optionalDialog;

        public PasteOptionViewModel() { IsEnabled = true; }

        /// <summary>
        /// OptionalDialog and Dialog are shared with the original and DefaultName is not carried
        /// over; IsSelected is set before Dialog, so the Dialog-based selection guards do not apply
        /// during the copy.
        /// </summary>
        public PasteOptionViewModel Copy() => new()
        {
            EditedName = EditedName,
            IsEnabled = IsEnabled,
            HasEditableName = HasEditableName,
            AdditionalInformation = AdditionalInformation,
            HasAdditionalOptions = HasAdditionalOptions,
            IsSelected = IsSelected,
            OptionalDialog = OptionalDialog,
            IsOptionalUnique = IsOptionalUnique,
            MakeUnique = MakeUnique,
            Name = Name,
            Dialog = Dialog
        };

        public string AdditionalInformation
        {
            get { return _additionalInformation; }
            set
            {
                if (_additionalInformation == value)
                    return;
                _additionalInformation = value;
                RaisePropertyChanged("AdditionalInformation");
                RaisePropertyChanged("HasAdditionalInformation");
            }
        }

        public string DefaultName
        {
            get { return _defaultName; }
            set
            {
                _defaultName = value;
                // Seeds EditedName only while no name has been entered; DefaultName itself raises
                // no change notification.
                if (string.IsNullOrEmpty(EditedName)) EditedName = DefaultName;
            }
        }

        public string EditedName
        {
            get { return _editedName; }
            set { Set(ref _editedName, value, "EditedName"); }
        }

        public bool HasAdditionalInformation => !string.IsNullOrEmpty(AdditionalInformation);

        public bool HasAdditionalOptions
        {
            get { return _hasAdditionalOptions; }
            set { Set(ref _hasAdditionalOptions, value, "HasAdditionalOptions"); }
        }

        public bool HasEditableName
        {
            get { return _hasEditableName; }
            set
            {
                if (_hasEditableName == value)
                    return;
                _hasEditableName = value;
                // An editable name counts as an additional option, so HasAdditionalOptions follows
                // this flag both ways.
                HasAdditionalOptions = _hasEditableName;
                RaisePropertyChanged("HasEditableName");
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { Set(ref _isEnabled, value, "IsEnabled"); }
        }

        public bool IsOptionalUnique
        {
            get { return _isOptionalUnique; }
            set { Set(ref _isOptionalUnique, value, "IsOptionalUnique"); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                    return;
                // The only option in a dialog cannot be deselected.
                if (Dialog?.PasteOptions.Count == 1 && !value)
                    return;
                // _dontChange is true only while the IsSelected notification below is raised, so a
                // deselect that re-enters during that notification is ignored.
                if (!value && _dontChange)
                    return;
                _isSelected = value;
                // SelectedItem is announced only when exactly one option is selected after this
                // change; e.g. selecting a second option while the first is still selected leaves
                // two and raises nothing.
                if (Dialog != null && (Dialog.PasteOptions.ToList().FindAll(o => o.IsSelected)).Count == 1)
                    Dialog.RaisePropertyChanged("SelectedItem");
                _dontChange = true;
                RaisePropertyChanged("IsSelected");
                _dontChange = false;
            }
        }

        public bool MakeUnique
        {
            get { return _makeUnique; }
            set { Set(ref _makeUnique, value, "MakeUnique"); }
        }

        public string Name
        {
            get { return _name; }
            set { Set(ref _name, value, "Name"); }
        }

        public DialogViewModel OptionalDialog
        {
            get { return _optionalDialog; }
            set
            {
                if (_optionalDialog == value)
                    return;
                _optionalDialog = value;
                // Any change, even to null, sets HasAdditionalOptions to true; this setter never
                // clears it.
                HasAdditionalOptions = true;
                RaisePropertyChanged("OptionalDialog");
            }
        }

        public PasteDialogViewModel Dialog { get; internal set; }
    }
}
