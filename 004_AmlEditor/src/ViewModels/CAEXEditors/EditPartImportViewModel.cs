/*
 * Builds the model for a dialog that lists a CAEX document's external links: references to other
 * CAEX files, and external data files that interfaces point to. The constructor wraps each
 * reference that has a non-empty path, and LoadExternalDataList then gathers the external data
 * interfaces. When located referenced files exist, it merges copies of their references into a
 * throwaway document. In that document it finds ExternalDataConnector classes, keeps the
 * document's alias-referenced interfaces whose class path matches one, and adds the document's own
 * external data references. HasExternalReference and ExternalReferences must be set before
 * LoadExternalDataList runs, because it reads both.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aml.Editor.Plugin.Contracts;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Services.Interfaces;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class EditPartImportViewModel : DialogViewModel
    {
        private bool _hasExternalData;
        private bool _hasExternalReference;

        public EditPartImportViewModel(CAEXDocument document) : base()
        {
            Title = "External links of " + document.CAEXFile.FileName;
            Document = document;
            HasCancelButton = true;
            HasOkButton = true;
            HasCloseButton = false;

            // First estimate from the raw count; it is recomputed below after filtering out empty
            // paths, so two references that both have empty paths end with the flag false and an
            // empty list.
            HasExternalReference = document.CAEXFile.ExternalReference.Count > 0;
            if (HasExternalReference)
            {
                ExternalReferences = new List<ExternalLinkViewModel>(from e in document.CAEXFile.ExternalReference.Where(e => !string.IsNullOrEmpty(e.Path))
                                                                     select new ExternalLinkViewModel(e));
                HasExternalReference = ExternalReferences.Count > 0;
            }

            // If there are no references, ExternalReferences stays null, so LoadExternalDataList
            // guards every use of it with HasExternalReference.
            LoadExternalDataList();

            // Set only after ExternalData is filled, so it reflects the grouped, filtered list.
            HasExternalData = ExternalData.Count > 0;
        }

        private void LoadExternalDataList()
        {
            var dataConnectors = new List<ExternalInterfaceType>();
            if (HasExternalReference)
            {
                // The merges go into a new document with the main document's schema, so Document
                // itself is never modified; the file name places it in the currently opened file's
                // directory.
                var temporaryDocument = CAEXDocument.New_CAEXDocument(MainViewModel.Instance.CAEXDocument.Schema);
                temporaryDocument.CAEXFile.FileName = Path.Combine(MainViewModel.Instance.CurrentOpenedAmlFileDirectory, "TempFile.aml");
                var merger = Engine.Services.ServiceLocator.GetService<Engine.Services.Interfaces.IMerge>();

                if (ExternalReferences.Count > 0)
                {
                    // Only references whose file was found on disk are merged; each is
                    // deep-copied, inserted and merged, and the merge log is discarded.
                    foreach (
                            var externalRefs in
                                ExternalReferences.Where(e => e.IsLocated))
                    {
                        var copy = externalRefs.CAEXObject?.Copy(true, true, false) as ExternalReferenceType;
                        copy = temporaryDocument.CAEXFile.ExternalReference.Insert(copy, true);
                        merger.Merge(temporaryDocument, copy, out var log, false);
                    }

                    // FindByPath may return null when no merged library contains the base
                    // connector class, hence the null-conditional below.
                    var externalDataConnectors =
                        MainViewModel.LookupService.FindByPath(temporaryDocument,
                            "AutomationMLInterfaceClassLib/AutomationMLBaseInterface/ExternalDataConnector",
                            false);

                    // Pairs the base connector class and every class derived from it at any depth
                    // with its CAEX path, so that plain path strings can be compared later.
                    var externalDataConnectorClasses = externalDataConnectors
                        ?.Yield().Concat(MainViewModel.LookupService.AllClassReferencesDeep(temporaryDocument,
                            "AutomationMLInterfaceClassLib/AutomationMLBaseInterface/ExternalDataConnector",
                            "InterfaceClass"))
                        .Select(e => new { dataConnectorClass = e, reference = e.CAEXPath() });

                    //Add all external data connector from external documents
                    var externalDataAliasReferences = MainViewModel.LookupService.AllElementsWithAliasReference(Document.CAEXFile, "ExternalInterface")
                        .SelectMany(s => s);

                    // Null when the base connector class was not found; then no alias-referenced
                    // interfaces are added.
                    if (externalDataConnectorClasses != null)
                    {
                        // Each alias reference is stripped of its alias, and its interface is kept
                        // only if that plain path equals the path of one of the connector classes.
                        dataConnectors.AddRange(from aliasRef in externalDataAliasReferences
                            select new { aliasRef, aml = aliasRef.ReferenceAttributeValue.RemoveAlias() } into a
                            select new
                            {
                                a.aliasRef,
                                a.aml,
                                dataConnectorClasses = externalDataConnectorClasses.ToList()
                            }
                            into a
                            where a.dataConnectorClasses.Any(c => c.reference == a.aml)
                            select (ExternalInterfaceType)a.aliasRef.CaexObject);
                    }
                }
            }

            // Interfaces pointing at the same file collapse into one group, so two interfaces
            // referencing the same file give one entry. Interfaces without a RefURI attribute get
            // a null key.
            var externalDataGroups = dataConnectors.ToList()
                .Concat(
                    MainViewModel.LookupService.AllExternalDataReferences(Document))
                .GroupBy(extRef => extRef.RefURIAttribute?.FilePath);

            // Groups with a null or empty key are dropped, and each remaining group becomes one
            // row built from its first interface.
            ExternalData =
                new List<ExternalLinkViewModel>(
                    from g in externalDataGroups where !string.IsNullOrEmpty(g.Key) select new ExternalLinkViewModel(g));
        }


        public CAEXDocument Document { get; }

        /// <summary>
        /// Always assigned by LoadExternalDataList during construction, possibly as an empty list.
        /// </summary>
        public List<ExternalLinkViewModel> ExternalData { get; set; }
        public List<ExternalLinkViewModel> ExternalReferences { get; set; }

        public bool HasExternalData
        {
            get => _hasExternalData;
            set => Set(ref _hasExternalData, value);
        }
        public bool HasExternalReference
        {
            get => _hasExternalReference;
            set => Set(ref _hasExternalReference, value);
        }
    }
}
