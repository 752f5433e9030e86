/*
 * Row for one attribute or external interface offered during a paste, with Add and Copy checkboxes
 * and an "Exists" marker when the target already has an item of that name.
 */
using Aml.Editor.MVVMBase;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class PasteObjectViewModel : ViewModelBase
    {
        private bool _add;
        private bool _copy;

        public PasteObjectViewModel(CAEXObject caex, bool exists)
        {
            CAEXObject = caex;
            // Exists stays null when the item is new.
            if (exists) Exists = "Exists";
        }

        public bool Add
        {
            get { return _add; }
            set { Set(ref _add, value, "Add"); }
        }

        public CAEXObject CAEXObject { get; }

        public bool CanCopy { get; set; }

        public bool Copy
        {
            get { return _copy; }
            set { Set(ref _copy, value, "Copy"); }
        }

        public string Exists { get; }

        public string Name => CAEXObject.Name;
    }
}
