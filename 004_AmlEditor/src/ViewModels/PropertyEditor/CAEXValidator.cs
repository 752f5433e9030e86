/*
 * Holds the results of a CAEX document validation as one sequence per category, for display in a
 * property grid. CreateValidationResults splits a flat result list into these categories through
 * the ValidationResults helpers and sets CanRepair. ClearValidationResults swaps every sequence
 * for an empty one. Both methods replace the sequence objects rather than change them, and both
 * end with Refresh so bindings pick up the new instances. RepairAll asks most of the sequences to
 * fix their entries inside one editor transaction.
 */
using Aml.Engine.Services;
using Aml.Engine.Xml.Extensions;
using Infragistics.Controls.Editors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Aml.Editor.ViewModels.PropertyEditor
{
  [CategorySortOrder("Validation", 10)]
  public class CAEXValidator : CAEXPropertyEditor
  {
    /// <summary>
    /// The expansions set, where each entry pairs an element with a replace value, goes to the
    /// PropertyEditorUpdater that is handed to the base editor.
    /// </summary>
    public CAEXValidator(Aml.Engine.CAEX.CAEXFileType caex,
                         HashSet<(XElement element, string replaceValue)> expansions) : base(new PropertyEditorUpdater(expansions), caex)
    {
    }

    [PropertySortOrder(60)]
    [DisplayName("Alias reference validation")]
    [Category("Validation")]
    [TypeConverter(typeof(ValidationResultSequenceConverter))]
    [Description("Collection of all validation issues regarding the use of alias names in object references.")]
    public ValidationResultSequenceEditor AliasReferenceResults { get; private set; } 

    /// <summary>
    /// True when at least one result of the last CreateValidationResults call offers a repair
    /// option; ClearValidationResults resets it to false.
    /// </summary>
    [Browsable(false)]
    public bool CanRepair { get; internal set; } 

    [PropertySortOrder(30)]
    [DisplayName("Class path validation")]
    [Category("Validation")]
    [TypeConverter(typeof(ValidationResultSequenceConverter))]
    [Description("Collection of all validation issues regarding names of CAEX objects which may cause ambiguous paths.")]
    public ValidationResultSequenceEditor ClassPathResults { get; private set; }

    [PropertySortOrder(70)]
    [DisplayName("External reference validation")]
    [Category("Validation")]
    [TypeConverter(typeof(ValidationResultSequenceConverter))]
    [Description("Collection of all validation issues regarding to not locatable external references.")]
    public ValidationResultSequenceEditor FileReferenceResults { get; private set; }

    [PropertySortOrder(40)]
    [DisplayName("ID reference validation")]
    [Category("Validation")]
    [TypeConverter(typeof(ValidationResultSequenceConverter))]
    [Description("Collection of all validation issues regarding references of IDs of CAEX objects.")]
    public ValidationResultSequenceEditor IDReferenceResults { get; private set; }

    [PropertySortOrder(34)]
    [DisplayName("Name validation")]
    [Category("Validation")]
    [TypeConverter(typeof(ValidationResultSequenceConverter))]
    [Description("Collection of all validation issues regarding Names of CAEX objects.")]
    public ValidationResultSequenceEditor NameResults { get; private set; }

    [PropertySortOrder(20)]
    [DisplayName("ID validation")]
    [Category("Validation")]
    [Description("Collection of all validation issues regarding the definition of IDs for CAEX objects.")]
    [TypeConverter(typeof(ValidationResultSequenceConverter))]
    public ValidationResultSequenceEditor IDResults { get; private set; }

    [PropertySortOrder(10)]
    [DisplayName("Meta data validation")]
    [Category("Validation")]
    [TypeConverter(typeof(ValidationResultSequenceConverter))]
    [Description("Collection of all validation issues regarding the definition of meta information in a CAEX file.")]
    public ValidationResultSequenceEditor MetaResults { get; private set; }

    [PropertySortOrder(50)]
    [DisplayName("Path reference validation")]
    [Category("Validation")]
    [TypeConverter(typeof(ValidationResultSequenceConverter))]
    [Description("Collection of all validation issues regarding the references of CAEX objects using the object's CAEX path.")]
    public ValidationResultSequenceEditor PathReferenceResults { get; private set; }

    [PropertySortOrder(52)]
    [DisplayName("Name reference validation")]
    [Category("Validation")]
    [TypeConverter(typeof(ValidationResultSequenceConverter))]
    [Description("Collection of all validation issues regarding the references of CAEX objects using the object's Name. The Current implementation only checks name references from mapping objects.")]
    public ValidationResultSequenceEditor NameReferenceResults { get; private set; }

    /// <summary>
    /// Each sequence gets a new empty instance instead of being cleared, so Refresh is needed for
    /// bound views to see the change.
    /// </summary>
    internal void ClearValidationResults()
    {
      MetaResults = new ValidationResultSequenceEditor(this, Enumerable.Empty<ValidationResultElement>());
      IDResults = new ValidationResultSequenceEditor(this, Enumerable.Empty<ValidationResultElement>());
      ClassPathResults = new ValidationResultSequenceEditor(this, Enumerable.Empty<ValidationResultElement>());
      IDReferenceResults = new ValidationResultSequenceEditor(this, Enumerable.Empty<ValidationResultElement>());
      NameResults = new ValidationResultSequenceEditor(this, Enumerable.Empty<ValidationResultElement>());
      PathReferenceResults = new ValidationResultSequenceEditor(this, Enumerable.Empty<ValidationResultElement>());
      AliasReferenceResults = new ValidationResultSequenceEditor(this, Enumerable.Empty<ValidationResultElement>());
      FileReferenceResults = new ValidationResultSequenceEditor(this, Enumerable.Empty<ValidationResultElement>());
      NameReferenceResults = new ValidationResultSequenceEditor(this, Enumerable.Empty<ValidationResultElement>());
      CanRepair = false; 

      Refresh();
    }

    /// <summary>
    /// allResults must not be null; an empty list sets CanRepair to false.
    /// </summary>
    internal void CreateValidationResults(List<ValidationElement> allResults)
    {
      // Computed over the whole list before it is split into categories.
      CanRepair = allResults.Any(r => r.AvailableRepairOptions != ValidationRepairOptions.None); 

      MetaResults = 
        new ValidationResultSequenceEditor(this, ValidationResults.MetaDataValidationResults(allResults).Select(s => new ValidationResultElement(s)));

      IDResults = 
        new ValidationResultSequenceEditor(this, ValidationResults.IDValidationResults(allResults).Select(s => new ValidationResultElement(s)));

      ClassPathResults = 
        new ValidationResultSequenceEditor(this, ValidationResults.ClassPathValidationResults(allResults).Select(s => new ValidationResultElement(s)));

      IDReferenceResults = 
        new ValidationResultSequenceEditor(this, ValidationResults.IDReferenceValidationResults(allResults).Select(s => new ValidationResultElement(s)));

      NameResults = 
        new ValidationResultSequenceEditor(this, ValidationResults.NameValidationResults(allResults).Select(s => new ValidationResultElement(s)));

      PathReferenceResults = 
        new ValidationResultSequenceEditor(this, ValidationResults.PathReferenceValidationResults(allResults).Select(s => new ValidationResultElement(s)));

      AliasReferenceResults = 
        new ValidationResultSequenceEditor(this, ValidationResults.AliasReferenceValidationResults(allResults).Select(s => new ValidationResultElement(s)));

      FileReferenceResults =
        new ValidationResultSequenceEditor(this, ValidationResults.ExternalReferenceValidationResults(allResults).Select(s => new ValidationResultElement(s)));

      // Distinct drops repeated entries from this category only, using the default equality of the
      // returned results; the other categories keep any duplicates.
      NameReferenceResults =
        new ValidationResultSequenceEditor(this, ValidationResults.NameReferenceValidationResults(allResults).Distinct().Select(s => new ValidationResultElement(s)));

      Refresh();
    }

    /// <summary>
    /// Turns a result sequence into the one-line summary shown in the grid cell. Example: 2
    /// invalid, 1 warning and 0 repaired give "2 invalid 1 warning ", with a trailing space. A null
    /// or empty sequence gives "nothing invalid".
    /// </summary>
    public class ValidationResultSequenceConverter : TypeConverter
    {
      public override object ConvertTo(ITypeDescriptorContext context,
                                       CultureInfo culture,
                                       object value,
                                       Type destinationType)
      {
        ValidationResultSequenceEditor result = value as ValidationResultSequenceEditor;
        // A non-empty sequence whose invalid, warning and repaired counts are all zero yields an
        // empty string.
        if (result == null || result.Count == 0)
          return "nothing invalid";

        StringBuilder sb = new StringBuilder(); 

        if (result.InvalidCount > 0)
          sb.Append($"{result.InvalidCount} invalid ");

        // Warnings get singular or plural wording; the invalid and repaired labels do not change
        // with the count.
        if (result.WarningCount > 1)
          sb.Append($"{result.WarningCount} warnings ");
        else if (result.WarningCount > 0)
          sb.Append($"{result.WarningCount} warning ");

        if (result.RepairedCount > 0)
          sb.Append($"{result.RepairedCount} repaired ");

        return sb.ToString(); 
      }
    }

    /// <summary>
    /// Empty override; the result properties of this class are set only by ClearValidationResults
    /// and CreateValidationResults.
    /// </summary>
    protected override void Init()
    {
      //Do nothing here 
    }

    /// <summary>
    /// Every result sequence is in this list, so a grid bound to any of them is told about a new sequence.
    /// </summary>
    internal void Refresh()
    {
      // These strings must match the property names exactly, because the notification is raised by
      // name.
      RaisePropertyChanged("CanRepair"); 
      RaisePropertyChanged("MetaResults");
      RaisePropertyChanged("IDResults");
      RaisePropertyChanged("ClassPathResults");
      RaisePropertyChanged("IDReferenceResults");
      RaisePropertyChanged("NameResults");
      RaisePropertyChanged("PathReferenceResults");
      RaisePropertyChanged("NameReferenceResults");
      RaisePropertyChanged("AliasReferenceResults");
      RaisePropertyChanged("FileReferenceResults");
    }

    /// <summary>
    /// All repairs run inside one transaction named Repair all invalid objects. NameResults and
    /// FileReferenceResults are not asked to repair.
    /// </summary>
    internal void RepairAll()
    {
      MainViewModel.BeginTransaction("Repair all invalid objects"); 

      ClassPathResults?.RepairAll();
      IDReferenceResults?.RepairAll();
      IDResults?.RepairAll();
      MetaResults?.RepairAll();
      // These three are called without a null check, so ClearValidationResults or
      // CreateValidationResults must have run first.
      PathReferenceResults.RepairAll(); 
      AliasReferenceResults.RepairAll();
      NameReferenceResults.RepairAll(); 

      MainViewModel.EndTransaction();
    }
  }
}
