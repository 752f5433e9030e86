/*
 * Gathers AutomationML libraries from local files or from downloadable external sources into one
 * selectable list, then imports the chosen ones into a target CAEX document. One constructor
 * parses local files at once, while the other only lists external sources and downloads a .zip or
 * .aml source when it is selected. Each parsed source becomes a LibraryImportFromFileViewModel
 * kept in FileImports, and its libraries are added to the shared ImportedLibraries list. Libraries
 * that share a name are flagged IsDouble and re-evaluated whenever their selection changes.
 * Toggling Merge on a library loads or drops the files it depends on, and OK runs imports without
 * dependencies before the rest.
 */
using Aml.Editor.PlugInManager.Web;
using Aml.Engine.CAEX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Aml.Editor.ViewModels.CAEXEditors
{
#nullable enable
    public sealed class LibraryImportFromMultipleFileViewModel : DialogViewModel
    {
        /// <summary>
        /// Set once by either constructor and passed to every AddImport, so all parsed sources
        /// compare against and import into the same document.
        /// </summary>
        internal readonly CAEXDocument TargetDocument;
        #region Constructor

        /// <summary>
        /// Only the file name of each tuple is read. ImportDirectory and the process-wide current
        /// directory follow each file that loads, so the last loadable file wins: files in folders
        /// A then B leave both set to B.
        /// </summary>
        public LibraryImportFromMultipleFileViewModel(CAEXDocument targetDocument, IEnumerable<(string Filename, string Type)> filenames)
        {
            HasOkButton = true;
            HasCancelButton = true;
            HasCloseButton = false;

            this.ImportedLibraries = new CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel>();
            ImportFromAML = false;

            TargetDocument = targetDocument;

            foreach (var file in filenames)
            {
                var filename = file.Item1;
                if (AddImport(targetDocument, filename))
                {
                    ImportDirectory = Path.GetDirectoryName(filename);
                    if (ImportDirectory != null)
                    {
                        Directory.SetCurrentDirectory(ImportDirectory);
                    }
                }
            }

            // Sorting is applied to the collection view, so the list shows libraries by name
            // whatever order the files were read in.
            ImportedLibraries.CaexCollection.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            // Duplicates are flagged only after every file is loaded, and only flagged libraries
            // get the IsSelected handler that recomputes the flags.
            foreach (var group in ImportedLibraries.CAEXObjectCollection.GroupBy(lib => lib.Name))
            {
                if (group.Count() > 1)
                {
                    foreach (var doubleLib in group)
                    {
                        doubleLib.IsDouble = true;
                        PropertyChangedEventManager.AddHandler(doubleLib, SelectedPropertyChanged, nameof(CAEXObjectSelectionViewModel.IsSelected));
                    }
                }
            }

            RaisePropertyChanged(nameof(ImportedLibraries));
        }

        /// <summary>
        /// Nothing is downloaded here: each dictionary key becomes a selectable entry, and a
        /// non-null category argument replaces every source's own category.
        /// </summary>
        public LibraryImportFromMultipleFileViewModel(CAEXDocument targetDocument, Dictionary<string, (string DownloadLink, string Category)> externalSources, string? category = null)
        {
            HasOkButton = true;
            HasCancelButton = true;
            HasCloseButton = false;

            ImportedLibraries = new CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel>();
            ExternalAutomationMLSources = new CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel>();
            ImportFromAML = true;
            ExternalAutomationMLSources.ImportFromAML = true;

            TargetDocument = targetDocument;

            foreach (string externalSource in externalSources.Keys)
            {
                AddExternalSource(externalSource, externalSources[externalSource].DownloadLink, category ?? externalSources[externalSource].Category);
            }

            ExternalAutomationMLSources.CaexCollection.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            ImportedLibraries.CaexCollection.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            RaisePropertyChanged(nameof(ImportedLibraries));
            RaisePropertyChanged(nameof(ExternalAutomationMLSources));
        }

        public static string AutomationMLDownloadPage
        {
            get
            {
                return StartPageViewModel.AutomationMLDownloadPage;
            }
        }
        #endregion

        /// <summary>
        /// An import is kept when the combined ImportedLibraries list has items after it is added,
        /// so once any library is listed, later imports are kept even if they add none.
        /// </summary>
        public readonly List<LibraryImportFromFileViewModel> FileImports = new();

        public CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel> ExternalAutomationMLSources { get; }


        public string? ImportDirectory
        {
            get => _importDirectory;
            set
            {
                // UseFileImport depends on this value, so its change is raised too.
                Set(ref _importDirectory, value);
                RaisePropertyChanged(nameof(UseFileImport));
            }
        }

        /// <summary>
        /// ORs the category flags of every import, starting from Nothing; with no imports the
        /// result is Nothing.
        /// </summary>
        public LibraryImportFromFileViewModel.ImportedCategoriesEnum ImportedCategories => FileImports.Aggregate(LibraryImportFromFileViewModel.ImportedCategoriesEnum.Nothing, (current, import) => current | import.ImportedCategories);

        private CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel> _importedLibraries;

        public CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel> ImportedLibraries
        {
            get => _importedLibraries;
            set => Set(ref _importedLibraries, value);
        }
        private string? _importDirectory;
        private CAEXObjectSelectionViewModel _selectedLibrary;

        public bool ImportFromAML { get; }

        /// <summary>
        /// Import from existing file.
        /// </summary>
        public bool UseFileImport
        {
            get { return !String.IsNullOrEmpty(ImportDirectory); }
        }

        /// <summary>
        /// Builds a category label for a source and registers it for selection. A value of 100
        /// means no LibTypes entry matched, so an unmatched source is labelled "101. unknown type".
        /// </summary>
        private void AddExternalSource(string filename, string downloadLink, string? category = null)
        {
            var typeIndex = 100;
            if (string.IsNullOrEmpty(category))
            {
                category = "unknown type";
                // Without a category, the first LibTypes entry matches if the source name starts
                // with its first element or contains any space-separated word of its second,
                // ignoring case.
                var firstMatch = MainViewModel.Instance.LibTypes.FirstOrDefault(l => filename.StartsWith(l.Item1) || l.Item2.Split(' ').Any(i => filename.ToLower().Contains(i.ToLower())));
                // FirstOrDefault yields a tuple of nulls when nothing matches, which this test
                // detects.
                if (firstMatch.Item1 != null || firstMatch.Item2 != null)
                {
                    category = firstMatch.Item2;
                    typeIndex = MainViewModel.Instance.LibTypes.IndexOf(firstMatch);
                }
            }
            else
            {
                // With a given category, a name not found in LibTypes normally gives an index of
                // -1, so the label stays unnumbered.
                var firstMatch = MainViewModel.Instance.LibTypes.FirstOrDefault(l => l.Item2 == category);
                typeIndex = MainViewModel.Instance.LibTypes.IndexOf(firstMatch);
            }

            // The 1-based prefix makes labels sort by their LibTypes order: an entry at index 2
            // gives "3. " before its name.
            if (typeIndex >= 0)
            {
                category = $"{typeIndex + 1}. {category}";
            }

            var selection = new CAEXObjectSelectionViewModel { Category = category, Name = filename, SourceFileName = downloadLink };
            PropertyChangedEventManager.AddHandler(selection, ExternalSourceSelectionChanged, nameof(CAEXObjectSelectionViewModel.IsSelected));
            ExternalAutomationMLSources.CAEXObjectCollection.Add(selection);
        }

        /// <summary>
        /// Returns false only when the file cannot be loaded as a document; a loadable file with no
        /// libraries still returns true.
        /// </summary>
        private bool AddImport(CAEXDocument targetDocument, string filename)
        {
            var import = new LibraryImportFromFileViewModel(targetDocument, filename);
            if (import.SourceDocument == null)
            {
                return false;
            }

            foreach (var lib in import.ImportedLibraries.CAEXObjectCollection)
            {
                ImportedLibraries.AddCaexItem(lib);
                PropertyChangedEventManager.AddHandler(lib, MergePropertyChanged, nameof(CAEXObjectSelectionViewModel.Merge));
                // Libraries already present in the target start deselected; new ones start
                // selected.
                lib.IsSelected = !lib.IsExisting;
            }

            if (ImportedLibraries.HasItems)
            {
                FileImports.Add(import);
            }

            return true;
        }

        /// <summary>
        /// Any exception while parsing or adding returns null. The import is returned so the caller
        /// can tag it with the source it came from.
        /// </summary>
        private LibraryImportFromFileViewModel? AddImport(CAEXDocument targetDocument, Stream contentStream)
        {
            try
            {
                var import = new LibraryImportFromFileViewModel(targetDocument, contentStream);
                foreach (var lib in import.ImportedLibraries.CAEXObjectCollection)
                {
                    ImportedLibraries.AddCaexItem(lib);
                    PropertyChangedEventManager.AddHandler(lib, MergePropertyChanged, nameof(CAEXObjectSelectionViewModel.Merge));
                    lib.IsSelected = !lib.IsExisting;
                }

                if (ImportedLibraries.HasItems)
                {
                    FileImports.Add(import);
                }

                return import;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// On deselection, removes every import tagged with this source. On selection, downloads
        /// .zip or .aml links; other endings do nothing.
        /// </summary>
        private async void ExternalSourceSelectionChanged(object sender, PropertyChangedEventArgs e)
        {
            _selectedLibrary = sender as CAEXObjectSelectionViewModel;
            if (_selectedLibrary == null || !_selectedLibrary.IsSelected)
            {
                RemoveImport(_selectedLibrary);
            }
            else
            {
                var selected = _selectedLibrary;
                if (selected.SourceFileName.EndsWith(".zip"))
                {
                    // The callback runs on the UI dispatcher and restores _selectedLibrary to the
                    // captured entry, because another selection during the await may have replaced
                    // the field, and the loaders read it to set OriginalFile.
                    await WebAccess.DownloadStream(selected.SourceFileName, stream => MainViewModel.Instance.View.Dispatcher.Invoke(() => { _selectedLibrary = selected; LoadZipContent(stream); }), () => StartPageViewModel.AccessToLinkedDataNotPossible(selected.SourceFileName));
                }
                else if (selected.SourceFileName.EndsWith(".aml"))
                {
                    await WebAccess.DownloadStream(selected.SourceFileName, stream => MainViewModel.Instance.View.Dispatcher.Invoke(() => { _selectedLibrary = selected; LoadAMLFile(stream); }), () => StartPageViewModel.AccessToLinkedDataNotPossible(selected.SourceFileName));
                }
            }
        }

        /// <summary>
        /// Parses one downloaded document and tags it with the source link so deselection can find
        /// it. It then flags any new name clashes.
        /// </summary>
        private void LoadAMLFile(Stream stream)
        {
            MainViewModel.Instance.View.Dispatcher.Invoke(() =>
            {
                var import = this.AddImport(this.TargetDocument, stream);
                if (import == null)
                {
                    return;
                }

                import.OriginalFile = _selectedLibrary.SourceFileName;

                foreach (var group in ImportedLibraries.CAEXObjectCollection.GroupBy(lib => lib.Name))
                {
                    if (group.Count() > 1)
                    {
                        foreach (var doubleLib in group)
                        {
                            // Already-flagged libraries are skipped so a second IsSelected handler
                            // is not attached to them.
                            if (!doubleLib.IsDouble)
                            {
                                doubleLib.IsDouble = true;
                                PropertyChangedEventManager.AddHandler(doubleLib, SelectedPropertyChanged, nameof(CAEXObjectSelectionViewModel.IsSelected));
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Reads every entry whose name ends in ".aml" as a separate import. Every import is tagged
        /// with the same source link, so deselecting the source removes them all.
        /// </summary>
        private void LoadZipContent(Stream stream)
        {
            MainViewModel.Instance.View.Dispatcher.Invoke(() =>
            {
                // leaveOpen is true, so disposing the archive leaves the downloaded stream open.
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
                {
                    foreach (var entry in zip.Entries.Where(entry => entry.Name.EndsWith(".aml")))
                    {
                        // Entries whose file name contains characters invalid in a file name are
                        // skipped.
                        if (Path.GetFileName(entry.FullName).IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) continue;
                        var memoryStream = new MemoryStream();
                        entry.Open().CopyTo(memoryStream);

                        var import = this.AddImport(this.TargetDocument, memoryStream);
                        if (import == null)
                        {
                            continue;
                        }

                        import.OriginalFile = _selectedLibrary.SourceFileName;

                        foreach (var group in ImportedLibraries.CAEXObjectCollection.GroupBy(lib => lib.Name))
                        {
                            if (group.Count() > 1)
                            {
                                foreach (var doubleLib in group)
                                {
                                    if (!doubleLib.IsDouble)
                                    {
                                        doubleLib.IsDouble = true;
                                        PropertyChangedEventManager.AddHandler(doubleLib, SelectedPropertyChanged, nameof(CAEXObjectSelectionViewModel.IsSelected));
                                    }
                                }
                            }
                        }
                    }
                }
            });

        }

        /// <summary>
        /// For each dependency of the library: turning Merge on loads the referenced file unless an
        /// import with that path exists, and turning it off removes that import and its libraries.
        /// </summary>
        private void MergePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var selectedFile = sender as CAEXObjectSelectionViewModel;
            if (selectedFile == null)
            {
                return;
            }

            if (e.PropertyName != nameof(CAEXObjectSelectionViewModel.Merge))
            {
                return;
            }

            foreach (var externalReference in selectedFile.Dependencies)
            {
                var existingImport = this.FileImports.FirstOrDefault(f => f.SourceFilePath == externalReference.Reference);
                if (selectedFile.Merge)
                {
                    if (existingImport == null)
                    {
                        if (AddImport(TargetDocument, externalReference.Reference))
                        {
                            RaisePropertyChanged(nameof(ImportedLibraries));
                        }
                    }
                }
                else
                {
                    RemoveImport(externalReference.Reference);
                    RaisePropertyChanged(nameof(ImportedLibraries));
                }
            }
        }

        /// <summary>
        /// Removes every import whose OriginalFile equals the entry's link, together with its
        /// libraries in the combined list. ToList copies both sequences before removal so the
        /// collections are not changed while enumerated.
        /// </summary>
        private void RemoveImport(CAEXObjectSelectionViewModel selectedFile)
        {
            foreach (var import in FileImports.Where(f => f.OriginalFile == selectedFile.SourceFileName).ToList())
            {
                FileImports.Remove(import);
                foreach (var lib in ImportedLibraries.CAEXObjectCollection.Where(l => import.ImportedLibraries.CAEXObjectCollection.Contains(l)).ToList())
                {
                    ImportedLibraries.CAEXObjectCollection.Remove(lib);
                }
            }
        }

        /// <summary>
        /// Removes only the first import with this path, and detaches its libraries' Merge handlers
        /// so they no longer pull in dependencies.
        /// </summary>
        private void RemoveImport(string filename)
        {
            var importFile = FileImports.FirstOrDefault(i => i.SourceFilePath == filename);

            if (importFile == null)
            {
                return;
            }

            foreach (var lib in importFile.ImportedLibraries.CAEXObjectCollection)
            {
                ImportedLibraries.CAEXObjectCollection.Remove(lib);
                PropertyChangedEventManager.RemoveHandler(lib, MergePropertyChanged, nameof(CAEXObjectSelectionViewModel.Merge));
            }

            FileImports.Remove(importFile);
        }

        /// <summary>
        /// Recomputes IsDouble for each name shared by several libraries. With exactly one
        /// selected, the clash is resolved and every flag is cleared; otherwise each flag follows
        /// IsSelected. For three libraries named X with two selected, the two selected ones are
        /// flagged; deselecting one clears all three, and deselecting all also clears all three.
        /// </summary>
        private void SelectedPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(CAEXObjectSelectionViewModel.IsSelected))
            {
                return;
            }

            foreach (var group in ImportedLibraries.CAEXObjectCollection.GroupBy(l => l.Name))
            {
                if (group.Count() > 1)
                {
                    if (group.Count(l => l.IsSelected) == 1)
                    {
                        foreach (var doubleLib in group)
                        {
                            doubleLib.IsDouble = false;
                        }
                    }
                    else
                    {
                        foreach (var doubleLib in group)
                        {
                            doubleLib.IsDouble = doubleLib.IsSelected;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Orders an import after another whose path its libraries reference, so the referenced
        /// file is imported first. Only direct references are checked; unrelated pairs compare
        /// equal.
        /// </summary>
        private class ImportFileComparer : IComparer<LibraryImportFromFileViewModel>
        {
            public int Compare(LibraryImportFromFileViewModel? x, LibraryImportFromFileViewModel? y)
            {
                var xFilePath = x?.SourceFilePath;
                var yFilePath = y?.SourceFilePath;

                // Dependencies of x to y
                if (x != null && x.ImportedLibraries.CAEXObjectCollection.Any(l => l.Dependencies.Any(d => d.Reference == yFilePath)))
                {
                    return 1;
                }

                // Dependencies of y to x
                if (y != null && y.ImportedLibraries.CAEXObjectCollection.Any(l => l.Dependencies.Any(d => d.Reference == xFilePath)))
                {
                    return -1;
                }

                return 0;
            }
        }

        protected override void OkCommandExecute(object parameter)
        {
            // Both queries are deferred and evaluated by the loops below. Imports whose libraries
            // have no dependencies run first, then the others in comparer order.
            var import = this.FileImports.Where(import => import.ImportedLibraries.CAEXObjectCollection.All(c => !c.HasDependencies));
            var imports = this.FileImports.Where(import => import.ImportedLibraries.CAEXObjectCollection.Any(c => c.HasDependencies)).OrderBy(import => import, new ImportFileComparer());

            foreach(var i in import) 
            {
                i.ImportLibraries();
            }

            foreach(var i in imports)
            {
                i.ImportLibraries();
            }

            base.OkCommandExecute(parameter);
            // Runs after every import so the signatures reflect all imported libraries.
            MainViewModel.Instance.UpdateLibrarySignatures();
        }
    }
#nullable disable
}
