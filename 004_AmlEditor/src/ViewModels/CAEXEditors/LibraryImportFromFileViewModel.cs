/*
 * Lets the user pick libraries and instance hierarchies from a CAEX source document and copy them
 * into a target document. A constructor loads the source from a file path or stream, then
 * PopulateCollection wraps each top-level library in a selection item and records whether a
 * library of the same name already exists in the target. The user's choices are applied in
 * OkCommandExecute, which can first transform the source to the target schema and then imports,
 * and optionally replaces, one category after another. ImportLibraries runs the same import
 * without a button press.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Aml.Editor.Resources;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Editor.Util;
using System.Windows;
using System.Runtime.CompilerServices;
using Aml.Editor.Plugin.Contract;
using Aml.Engine.Services;
using System.IO;

namespace Aml.Editor.ViewModels.CAEXEditors
{
  /// <summary>
  /// Dialog state shared by the constructors, PopulateCollection and OkCommandExecute; the import
  /// only runs after a constructor has filled ImportedLibraries.
  /// </summary>
  public class LibraryImportFromFileViewModel : DialogViewModel
  {
    /// <summary>
    /// Holds one selection item per source library; the user's Select, Merge, Transform and
    /// DeleteExisting choices live on these items.
    /// </summary>
    protected CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel> _importedLibraries;
    protected string _sourceFileName;
    protected string _sourceFilePath;
    /// <summary>
    /// Stays null if the file is missing, cannot be loaded or fails validation; the collection is
    /// then left empty.
    /// </summary>
    internal CAEXDocument SourceDocument;
    /// <summary>
    /// Rebuilt on each OK as the bitwise OR of the categories that had at least one library
    /// imported, and Nothing if none were.
    /// </summary>
    public LibraryImportFromFileViewModel.ImportedCategoriesEnum ImportedCategories { get; set; }

    public CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel> ImportedLibraries
    {
      get => this._importedLibraries;
      set
      {
        this.Set<CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel>>(ref this._importedLibraries, value, nameof (ImportedLibraries));
      }
    }

    public string OriginalFile { get; internal set; }

    public string SourceFileName
    {
      get => this._sourceFileName;
      set => this.Set<string>(ref this._sourceFileName, value, nameof (SourceFileName));
    }

    public string SourceFilePath
    {
      get => this._sourceFilePath;
      set => this.Set<string>(ref this._sourceFilePath, value, nameof (SourceFilePath));
    }

    /// <summary>
    /// Both the library lookups in PopulateCollection and the imports in OkCommandExecute go
    /// through this document, so it must be set before either runs.
    /// </summary>
    public CAEXDocument TargetDocument { get; set; }

    /// <summary>
    /// Flags values are ORed together by OkCommandExecute, one flag per category that was imported.
    /// </summary>
    [System.Flags]
    public enum ImportedCategoriesEnum
    {
      Nothing = 0,
      SucLib = 1,
      RcLib = 2,
      IcLib = 4,
      IH = 8,
      AtLib = 22,
    }

    /// <summary>
    /// Never throws on a bad file: a missing path returns quietly, and a load exception is shown to
    /// the user as an error message. Either way the dialog has no items.
    /// </summary>
    public LibraryImportFromFileViewModel(CAEXDocument targetDocument, string filename)
    {
      this.HasOkButton = true;
      this.HasCancelButton = true;
      this.HasCloseButton = false;
      this._importedLibraries = new CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel>();
      if (!File.Exists(filename))
        return;
      try
      {
        this.SourceDocument = CAEXDocument.LoadFromFile(filename);
        // Validation runs only when the CheckCAEX setting is on; the cast assumes that setting
        // holds a bool.
        if ((bool) AMLConfig.Instance.GetPropertyValue("CheckCAEX") && !MainViewModel.Instance.Validate(this.SourceDocument, false))
        {
          // Clearing the source here skips TargetDocument, the file names and PopulateCollection,
          // so a document that fails validation offers nothing to import.
          this.SourceDocument = null;
        }
        else
        {
          this.TargetDocument = targetDocument;
          this.SourceFileName = Path.GetFileNameWithoutExtension(filename);
          this.SourceFilePath = filename;
          // SourceFilePath and TargetDocument are set first because PopulateCollection reads both
          // for each item.
          this.PopulateCollection(targetDocument);
          // Items are added grouped by category, and this sort shows them alphabetically by Name
          // instead.
          this.ImportedLibraries.CaexCollection.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
          // Everything is selected first, and the loop below then unselects libraries whose name
          // already exists in the target, so by default only new libraries are imported.
          this.ImportedLibraries.SelectAll = new bool?(true);
          this.ImportedLibraries.MergeAll = new bool?(false);
          this.ImportedLibraries.TransformAll = new bool?(false);
          foreach (CAEXObjectSelectionViewModel caexObject in this.ImportedLibraries.CAEXObjectCollection)
          {
            if (caexObject.IsExisting)
              caexObject.IsSelected = false;
          }
        }
      }
      catch (Exception ex)
      {
        // The message holds the outer exception text and, when present, the inner one, for example
        // the parser's detail on a malformed XML file.
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendLine($"The AMLDocument {filename} is not a well formed CAEX file!\n\r");
        stringBuilder.AppendLine(ex.Message);
        if (ex.InnerException != null)
          stringBuilder.AppendLine(ex.InnerException.Message);
        stringBuilder.AppendLine("\n\rThe document is not loaded!\n\r");
        MessageDialogs.ShowError(stringBuilder.ToString(), "AutomationML Editor");
      }
    }

    /// <summary>
    /// Unlike the path constructor, this one does not catch load errors or run validation; a bad
    /// stream makes the exception reach the caller.
    /// </summary>
    public LibraryImportFromFileViewModel(CAEXDocument targetDocument, Stream filename)
    {
      this.HasOkButton = true;
      this.HasCancelButton = true;
      this.HasCloseButton = false;
      this._importedLibraries = new CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel>();
      this.SourceDocument = CAEXDocument.LoadFromStream(filename);
      this.TargetDocument = targetDocument;
      // The names are taken from the file name stored in the loaded document and written straight
      // to the fields, so no change notification is raised during construction.
      this._sourceFileName = Path.GetFileNameWithoutExtension(this.SourceDocument.CAEXFile.FileName);
      this._sourceFilePath = this.SourceDocument.CAEXFile.FileName;
      this.PopulateCollection(targetDocument);
      this.ImportedLibraries.CaexCollection.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
      this.ImportedLibraries.SelectAll = new bool?(true);
      this.ImportedLibraries.MergeAll = new bool?(false);
      this.ImportedLibraries.TransformAll = new bool?(false);
      foreach (CAEXObjectSelectionViewModel caexObject in this.ImportedLibraries.CAEXObjectCollection)
      {
        if (caexObject.IsExisting)
          caexObject.IsSelected = false;
      }
    }

    /// <summary>
    /// Runs the same import as the OK button, passing a null command parameter.
    /// </summary>
    internal void ImportLibraries()
    {
      this.OkCommandExecute(null);
    }

    /// <summary>
    /// Runs in three steps: an optional schema transformation, a filter for importable items, and
    /// one import pass per category. Attribute type libraries are imported first, then interface
    /// class, role class and system unit class libraries, then instance hierarchies.
    /// </summary>
    protected override void OkCommandExecute(object parameter)
    {
      this.ImportedCategories = LibraryImportFromFileViewModel.ImportedCategoriesEnum.Nothing;
      // A transformation runs only if at least one item has Transform set, and then the whole
      // source document is converted at once.
      if (this.ImportedLibraries.CAEXObjectCollection.Any<CAEXObjectSelectionViewModel>(l => l.Transform))
      {
        // The source document is reached through the first item, on the assumption that every item
        // comes from the same document.
        CAEXDocument document = ((ICAEXWrapper) this.ImportedLibraries.CAEXObjectCollection.First<CAEXObjectSelectionViewModel>().Caex).CAEXDocument();
        // Returning here skips the import and the base OK handling.
        if (document == null)
          return;
        // Each top-level object of the transformed file is matched back to its selection item.
        IEnumerator<CAEXObject> enumerator = MainViewModel.TransformationService.TransformTo(document, this.TargetDocument.Schema).CAEXFile.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            CAEXObject lib = enumerator.Current;
            // An item matches when both the name and the XML element name are equal, so a role
            // class library and a system unit class library sharing the name "Lib" stay apart.
            CAEXObjectSelectionViewModel selectionViewModel = this.ImportedLibraries.CAEXObjectCollection.FirstOrDefault<CAEXObjectSelectionViewModel>(l => l.Name == lib.Name && l.Caex.Node.Name.LocalName == lib.Node.Name.LocalName);
            if (selectionViewModel != null)
            {
              // The item now points at the transformed copy, so the import below uses the
              // converted content.
              selectionViewModel.Caex = lib;
              selectionViewModel.IsTransformed = true;
            }
          }
        }
        finally
        {
          enumerator?.Dispose();
        }
      }
      // An item is imported only if it is selected and either needs no schema transformation or
      // has been transformed. A selected item that needs transformation but was not transformed is
      // left out without notice.
      List<CAEXObjectSelectionViewModel> list = this.ImportedLibraries.CAEXObjectCollection.Where<CAEXObjectSelectionViewModel>(l => l.IsSelected && (!l.NeedsSchemaTransformation || l.IsTransformed)).ToList<CAEXObjectSelectionViewModel>();
      foreach (CAEXObjectSelectionViewModel objectSelectionViewModel in list.Where<CAEXObjectSelectionViewModel>(l => l.Caex is AttributeTypeLibType))
      {
        CAEXObject caexObject = null;
        this.ImportedCategories |= LibraryImportFromFileViewModel.ImportedCategoriesEnum.AtLib;
        // The existing target library is fetched before the import, so the reference is to the
        // library that was there before, and it is removed only after the new one is in place.
        if (objectSelectionViewModel.IsExisting && objectSelectionViewModel.DeleteExisting)
          caexObject = this.TargetDocument.CAEXFile.AttributeTypeLib[objectSelectionViewModel.Name];
        this.TargetDocument.CAEXFile.Import_AttributeTypeLib((AttributeTypeLibType) objectSelectionViewModel.Caex);
        // Stays null unless replacement was asked for, so by default the imported library sits
        // beside the existing one of the same name.
        if (caexObject != null)
          caexObject.Remove(true);
      }
      foreach (CAEXObjectSelectionViewModel objectSelectionViewModel in list.Where<CAEXObjectSelectionViewModel>(l => l.Caex is InterfaceClassLibType))
      {
        CAEXObject caexObject = null;
        this.ImportedCategories |= LibraryImportFromFileViewModel.ImportedCategoriesEnum.IcLib;
        if (objectSelectionViewModel.IsExisting && objectSelectionViewModel.DeleteExisting)
          caexObject = this.TargetDocument.CAEXFile.InterfaceClassLib[objectSelectionViewModel.Name];
        this.TargetDocument.CAEXFile.Import_InterfaceClassLibHierarchy((InterfaceClassLibType) objectSelectionViewModel.Caex);
        if (caexObject != null)
          caexObject.Remove(true);
      }
      foreach (CAEXObjectSelectionViewModel objectSelectionViewModel in list.Where<CAEXObjectSelectionViewModel>(l => l.Caex is RoleClassLibType))
      {
        CAEXObject caexObject = null;
        this.ImportedCategories |= LibraryImportFromFileViewModel.ImportedCategoriesEnum.RcLib;
        if (objectSelectionViewModel.IsExisting && objectSelectionViewModel.DeleteExisting)
          caexObject = this.TargetDocument.CAEXFile.RoleClassLib[objectSelectionViewModel.Name];
        this.TargetDocument.CAEXFile.Import_RoleClassLibHierarchy((RoleClassLibType) objectSelectionViewModel.Caex);
        if (caexObject != null)
          caexObject.Remove(true);
      }
      foreach (CAEXObjectSelectionViewModel objectSelectionViewModel in list.Where<CAEXObjectSelectionViewModel>(l => l.Caex is SystemUnitClassLibType))
      {
        CAEXObject caexObject = null;
        this.ImportedCategories |= LibraryImportFromFileViewModel.ImportedCategoriesEnum.SucLib;
        if (objectSelectionViewModel.IsExisting && objectSelectionViewModel.DeleteExisting)
          caexObject = this.TargetDocument.CAEXFile.SystemUnitClassLib[objectSelectionViewModel.Name];
        this.TargetDocument.CAEXFile.ImportSystemUnitClassLib((SystemUnitClassLibType) objectSelectionViewModel.Caex);
        if (caexObject != null)
          caexObject.Remove(true);
      }
      // Instance hierarchies use the same replace-after-import pattern as the libraries above.
      foreach (CAEXObjectSelectionViewModel objectSelectionViewModel in list.Where<CAEXObjectSelectionViewModel>(l => l.Caex is InstanceHierarchyType))
      {
        CAEXObject caexObject = null;
        this.ImportedCategories |= LibraryImportFromFileViewModel.ImportedCategoriesEnum.IH;
        if (objectSelectionViewModel.IsExisting && objectSelectionViewModel.DeleteExisting)
          caexObject = this.TargetDocument.CAEXFile.InstanceHierarchy[objectSelectionViewModel.Name];
        this.TargetDocument.CAEXFile.Import_InstanceHierarchy((InstanceHierarchyType) objectSelectionViewModel.Caex);
        if (caexObject != null)
          caexObject.Remove(true);
      }
      // The base OK handling runs only after every import has finished, and is skipped by the
      // early return above.
      base.OkCommandExecute(parameter);
    }

    /// <summary>
    /// Builds one selection item per top-level library and instance hierarchy, grouped into five
    /// categories, then attaches the source's external references as dependencies. The lookups use
    /// the TargetDocument property, while the parameter is only passed on to the dependency models.
    /// </summary>
    private void PopulateCollection(CAEXDocument targetDocument)
    {
      foreach (CAEXObject roleClassLib in (NamedElementSequence<RoleClassLibType>) this.SourceDocument.CAEXFile.RoleClassLib)
      {
        // Libraries are matched to the target by name only. A library with no version is shown as
        // "1.0.0", while ExistingVersion keeps the target's raw value, which can be null.
        CAEXObjectSelectionViewModel objectSelectionViewModel = new CAEXObjectSelectionViewModel(roleClassLib)
        {
          Category = "RoleClass - Libraries",
          SourceFileName = Path.GetFileName(this.SourceFilePath),
          IsExisting = (ICAEXWrapper) this.TargetDocument.CAEXFile.RoleClassLib[roleClassLib.Name] != (ICAEXWrapper) null,
          Version = roleClassLib.Version ?? "1.0.0"
        };
        if (objectSelectionViewModel.IsExisting)
          objectSelectionViewModel.ExistingVersion = this.TargetDocument.CAEXFile.RoleClassLib[roleClassLib.Name]?.Version;
        this.ImportedLibraries.AddCaexItem(objectSelectionViewModel);
      }
      foreach (CAEXObject interfaceClassLib in (NamedElementSequence<InterfaceClassLibType>) this.SourceDocument.CAEXFile.InterfaceClassLib)
      {
        CAEXObjectSelectionViewModel objectSelectionViewModel = new CAEXObjectSelectionViewModel(interfaceClassLib)
        {
          Category = "InterfaceClass - Libraries",
          SourceFileName = Path.GetFileName(this.SourceFilePath),
          IsExisting = (ICAEXWrapper) this.TargetDocument.CAEXFile.InterfaceClassLib[interfaceClassLib.Name] != (ICAEXWrapper) null,
          Version = interfaceClassLib.Version ?? "1.0.0"
        };
        if (objectSelectionViewModel.IsExisting)
          objectSelectionViewModel.ExistingVersion = this.TargetDocument.CAEXFile.InterfaceClassLib[interfaceClassLib.Name]?.Version;
        this.ImportedLibraries.AddCaexItem(objectSelectionViewModel);
      }
      foreach (CAEXObject systemUnitClassLib in (NamedElementSequence<SystemUnitClassLibType>) this.SourceDocument.CAEXFile.SystemUnitClassLib)
      {
        CAEXObjectSelectionViewModel objectSelectionViewModel = new CAEXObjectSelectionViewModel(systemUnitClassLib)
        {
          Category = "SystemUnitClass - Libraries",
          SourceFileName = Path.GetFileName(this.SourceFilePath),
          IsExisting = (ICAEXWrapper) this.TargetDocument.CAEXFile.SystemUnitClassLib[systemUnitClassLib.Name] != (ICAEXWrapper) null,
          Version = systemUnitClassLib.Version ?? "1.0.0"
        };
        if (objectSelectionViewModel.IsExisting)
          objectSelectionViewModel.ExistingVersion = this.TargetDocument.CAEXFile.SystemUnitClassLib[systemUnitClassLib.Name]?.Version;
        this.ImportedLibraries.AddCaexItem(objectSelectionViewModel);
      }
      foreach (CAEXObject instanceHierarchy in (NamedElementSequence<InstanceHierarchyType>) this.SourceDocument.CAEXFile.InstanceHierarchy)
      {
        CAEXObjectSelectionViewModel objectSelectionViewModel = new CAEXObjectSelectionViewModel(instanceHierarchy)
        {
          Category = "Instance - Hierarchy",
          SourceFileName = Path.GetFileName(this.SourceFilePath),
          IsExisting = (ICAEXWrapper) this.TargetDocument.CAEXFile.InstanceHierarchy[instanceHierarchy.Name] != (ICAEXWrapper) null,
          Version = instanceHierarchy.Version ?? "1.0.0"
        };
        if (objectSelectionViewModel.IsExisting)
          objectSelectionViewModel.ExistingVersion = this.TargetDocument.CAEXFile.InstanceHierarchy[instanceHierarchy.Name]?.Version;
        this.ImportedLibraries.AddCaexItem(objectSelectionViewModel);
      }
      foreach (CAEXObject attributeTypeLib in (NamedElementSequence<AttributeTypeLibType>) this.SourceDocument.CAEXFile.AttributeTypeLib)
      {
        CAEXObjectSelectionViewModel objectSelectionViewModel = new CAEXObjectSelectionViewModel(attributeTypeLib)
        {
          Category = "Attribute - Libraries",
          SourceFileName = Path.GetFileName(this.SourceFilePath),
          IsExisting = (ICAEXWrapper) this.TargetDocument.CAEXFile.AttributeTypeLib[attributeTypeLib.Name] != (ICAEXWrapper) null,
          Version = attributeTypeLib.Version ?? "1.0.0"
        };
        if (objectSelectionViewModel.IsExisting)
          objectSelectionViewModel.ExistingVersion = this.TargetDocument.CAEXFile.AttributeTypeLib[attributeTypeLib.Name]?.Version;
        this.ImportedLibraries.AddCaexItem(objectSelectionViewModel);
      }
      // Nothing more happens when the source has no ExternalReference entries.
      if (!this.SourceDocument.CAEXFile.ExternalReference.Exists || !this.SourceDocument.CAEXFile.ExternalReference.Any<ExternalReferenceType>())
        return;
      // Every item gets the complete list of the source's external references, not only the ones
      // it uses. Three libraries and two references make six ExternalReferenceImportModel objects,
      // in a separate collection per item.
      foreach (CAEXObjectSelectionViewModel caexObject in this.ImportedLibraries.CAEXObjectCollection)
      {
        caexObject.HasDependencies = true;
        caexObject.Dependencies = new ObservableCollection<ExternalReferenceImportModel>();
        // Each model ties a reference to the target document and copies its Path into Reference.
        foreach (ExternalReferenceType externalReference in (NamedElementSequence<ExternalReferenceType>) this.SourceDocument.CAEXFile.ExternalReference)
          caexObject.Dependencies.Add(new ExternalReferenceImportModel()
          {
            TargetDocument = targetDocument,
            ExternalReference = externalReference,
            Reference = externalReference.Path
          });
      }
    }
  }
}
