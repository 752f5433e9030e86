using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aml.Editor.MVVMBase;
using Aml.Engine.CAEX;
using Aml.Engine.Services;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// One finding of the consistency check as a row of the validation grid, with the repair it
    /// offers: a new ID, or the removal of the reference that can't be resolved (a link, or the
    /// class paths of the element that name no class).
    /// </summary>
    public class ValidationResultElement : ViewModelBase
    {
        private bool _isRepaired;

        public ValidationResultElement(ValidationElement validationElement)
        {
            ValidationElement = validationElement;
        }

        public ValidationElement ValidationElement { get; }

        /// <summary>The XML element that the finding is about.</summary>
        public XElement Element => ValidationElement.Element;

        public string ValidationInformation => ValidationElement.Message;

        public string LongDescription => $"{Element.Name.LocalName} '{(string)Element.Attribute("Name")}': {ValidationElement.Message}";

        /// <summary>A missing external file or missing meta data is a warning; the other findings make the document invalid.</summary>
        public bool IsWarning => ValidationElement.Kind == ValidationKind.ExternalReference || ValidationElement.Kind == ValidationKind.MetaData;

        public bool IsRepaired
        {
            get => _isRepaired;
            private set => Set(ref _isRepaired, value, nameof(IsRepaired));
        }

        public bool CanRepair => !IsRepaired && ValidationElement.AvailableRepairOptions != ValidationRepairOptions.None;

        /// <summary>Carries out the finding's repair.</summary>
        public bool Repair()
        {
            if (!CanRepair)
                return false;

            if (ValidationElement.AvailableRepairOptions.HasFlag(ValidationRepairOptions.NewID))
            {
                Element.SetAttributeValue("ID", Guid.NewGuid().ToString());
            }
            else if (Element.Name.LocalName == "InternalLink")
            {
                Element.Remove();
            }
            else
            {
                var document = Element.Document?.Annotation<CAEXDocument>();
                foreach (var path in Element.Attributes().Where(a => a.Name.LocalName.StartsWith("Ref") && a.Name.LocalName.EndsWith("Path")
                                                                     && !a.Value.Contains("@") && document?.FindByPath(a.Value) == null).ToList())
                {
                    path.Remove();
                }
            }

            IsRepaired = true;
            RaisePropertyChanged(nameof(CanRepair));
            return true;
        }

        public override string ToString() => (IsRepaired ? "repaired: " : "") + ValidationInformation;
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

        public int InvalidCount => this.Count(r => !r.IsRepaired && !r.IsWarning);

        public int WarningCount => this.Count(r => !r.IsRepaired && r.IsWarning);

        public int RepairedCount => this.Count(r => r.IsRepaired);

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
