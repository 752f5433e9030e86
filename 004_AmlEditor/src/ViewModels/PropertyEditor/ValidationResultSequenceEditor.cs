using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aml.Editor.MVVMBase;
using Aml.Engine.Services;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// One finding of the consistency check as a row of the validation grid.
    /// </summary>
    public class ValidationResultElement : ViewModelBase
    {
        public ValidationResultElement(ValidationElement validationElement)
        {
            ValidationElement = validationElement;
        }

        public ValidationElement ValidationElement { get; }

        /// <summary>The XML element that the finding is about.</summary>
        public XElement Element => ValidationElement.Element;

        public string ValidationInformation => ValidationElement.ValidationInformation;

        public string LongDescription => ValidationElement.LongDescription;

        public ValidationResultType Result => ValidationElement.Result;

        public bool CanRepair => ValidationElement.AvailableRepairOptions != ValidationRepairOptions.None;

        /// <summary>Carries out the finding's repair.</summary>
        public bool Repair()
        {
            if (!ValidationElement.Repair())
                return false;
            RaisePropertyChanged(nameof(Result));
            RaisePropertyChanged(nameof(CanRepair));
            return true;
        }

        public override string ToString() => $"{Result}: {ValidationInformation}";
    }

    /// <summary>
    /// The findings of one category of the consistency check, with their counts by state.
    /// </summary>
    public class ValidationResultSequenceEditor : CAEXCollectionBase<ValidationResultElement>
    {
        public ValidationResultSequenceEditor(CAEXValidator owner, IEnumerable<ValidationResultElement> results)
            : base(null, results)
        {
            Validator = owner;
        }

        public CAEXValidator Validator { get; }

        public override string Name => "Validation results";

        public int InvalidCount => this.Count(r => r.Result == ValidationResultType.Invalid);

        public int WarningCount => this.Count(r => r.Result == ValidationResultType.Warning);

        public int RepairedCount => this.Count(r => r.Result == ValidationResultType.Repaired);

        /// <summary>Repairs every finding that offers a repair.</summary>
        public void RepairAll()
        {
            foreach (var result in this.Where(r => r.CanRepair).ToList())
            {
                result.Repair();
            }

            UpdateItem();
        }

        public override void UpdateItem()
        {
            UpdateCollection();
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(InvalidCount)));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(RepairedCount)));
        }
    }
}
