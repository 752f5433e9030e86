/*
 * Implements a set of command handlers and helpers for the editor's main view model, covering
 * document creation, opening, merging, saving, undo/redo, navigation and layout. Most command
 * pairs follow the pattern where a CanExecute method reads shared state such as CAEXDocument,
 * IsContainer or FilePath and the matching Execute method acts on it. A background worker searches
 * for AutomationML sources, and DownloadAmlFiles records each usable zip download in the shared
 * _automationMlFiles dictionary. Saving goes through Validate first and then to either a container
 * or a plain file, while ObjectLimitReached and CanSaveWithoutLicense count objects against fixed
 * limits when the license check applies. New and opened documents are loaded only after UnloadFile
 * has succeeded for the current one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

using Aml.Editor.Logger;
using Aml.Editor.MVVMBase;
using Aml.Editor.Plugin.Contracts;
using Aml.Editor.Resources;
using Aml.Editor.Services;
using Aml.Editor.Util;
using Aml.Editor.ViewModels.Actions;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Editor.ViewModels.PropertyEditor;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;
using Aml.Engine.Services;
using Aml.Engine.Services.Interfaces;
using Aml.Tools.Licensing;
using Aml.Toolkit.ViewModel.Commands;
using HtmlAgilityPack;
using Microsoft.Win32;
using Ookii.Dialogs.Wpf;
using SchemaManager = Aml.Engine.Schema.AMLSchemaManager2_15;
using SchemaManager3_0 = Aml.Engine.Schema.AMLSchemaManager3_0;
using XNode = System.Xml.Linq.XNode;
#pragma warning disable VSTHRD101

namespace Aml.Editor.ViewModels
{
    using System.Diagnostics;

    using DockManager.ViewModels;

    public partial class MainViewModel : ViewModelBase
    {
        #region Automation ML direct downloads

        /// <summary>
        /// Records a linked zip archive as an AutomationML source if it contains an .aml or .amlx
        /// entry. The whole response body is read into memory before the archive is inspected.
        /// </summary>
        private async Task DownloadAmlFiles(string? downloadLink, HtmlNode? link, string? type, CancellationToken ct)
        {
            // An empty link, a missing anchor node or a link that is not a .zip file ends the
            // method without downloading anything.
            if (string.IsNullOrEmpty(downloadLink!))
            {
                return;
            }

            if (link is null)
            {
                return;
            }

            if (!downloadLink.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            using var wc = new HttpClient();

            var f = await (await wc.GetAsync(downloadLink, ct)).Content.ReadAsByteArrayAsync();

            // The token is checked after the download because the body read itself is not given
            // the token. A cancelled download throws OperationCanceledException here instead of
            // being inspected.
            if (ct.IsCancellationRequested)
            {
                ct.ThrowIfCancellationRequested();
            }

            using var m = new MemoryStream(f);
            m.Seek(0, SeekOrigin.Begin);
            // The archive only reads the in-memory bytes, and leaveOpen is true because the
            // MemoryStream is disposed by its own using.
            using var file = new ZipArchive(m, ZipArchiveMode.Read, true);

            // An archive that holds both kinds of entry is registered through this .aml branch.
            // Here the display name is HTML-decoded, while the .amlx branch URL-unescapes it.
            // TryAdd keeps the first entry for a name, so a later download with the same link text
            // is ignored. An archive with neither kind of entry adds nothing.
            if (file.Entries.Any(e => e.Name.EndsWith(".aml", StringComparison.OrdinalIgnoreCase)))
            {
                var n = WebUtility.HtmlDecode(link.InnerText);
                _automationMlFiles.TryAdd(n, (downloadLink, type));
            }
            else if (file.Entries.Any(e => e.Name.EndsWith(".amlx", StringComparison.OrdinalIgnoreCase)))
            {
                var n = Uri.UnescapeDataString(link.InnerText);
                _automationMlFiles.TryAdd(n, (downloadLink, type));
            }
        }
        #endregion

        #region change editor settings

        /// <summary>
        /// When no document is loaded, only the CAEX version flag and bindings are refreshed.
        /// Otherwise Switch applies the changed edit mode to the open document.
        /// </summary>
        private void EditModeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CAEXDocument is null)
            {
                RaisePropertyChanged("CAEX3Enabled");
                UpdateBindings();
                return;
            }

            Switch();
        }

        private void ExitCommandExecute(object parameter)
        {
            // IsClosed is set on the view's dispatcher so that the property change reaches the
            // window on its UI thread.
            View.Dispatcher?.Invoke(new Action(() =>
            {
                IsClosed = true;
            }));
        }

        private bool ForwardCommandCanExecute(object parameter)
        {
            return Navigator?.CanGoForward ?? false;
        }

        private void ForwardCommandExecute(object? parameter)
        {
            Navigator.GoForward();

            // Moving forward can change whether both back and forward are possible, so both
            // commands re-query their state.
            _backCommand?.RaiseCanExecuteChanged();
            _forwardCommand?.RaiseCanExecuteChanged();
        }
        #endregion change editor settings


        #region import special sources
        private bool ImportFromAMLCommandCanExecute(object parameter) =>
            DocumentExists && CanImportFromAutomationML;

        private void ImportFromAMLCommandExecute(object parameter)
        {
            ImportAutomationMLFiles();
        }

        private void ImportFromFileCommandExecute(object parameter)
        {
            var ofd = CreateOpenFileDialogWithAMLFilter();
            // Several files may be chosen, and all selected paths go to ImportLibraries in one
            // call.
            ofd.Multiselect = true;

            var result = ofd.ShowDialog();

            if (result is true)
            {
                ImportLibraries(ofd.FileNames);
            }
        }
        #endregion

        /// <summary>
        /// Replaced with a new instance each time InitializeAutomationMLSource starts a search.
        /// </summary>
        public SignedLibraries LibrarySignature { get; set; }

        #region AutomationML download sources
        private void InitializeAutomationMLSource(bool wait = true)
        {
            // A search that is still running is not restarted. Only an idle or missing worker is
            // replaced.
            if (AmlDownloadWorker?.IsBusy == true)
            {
                return;
            }

            AmlDownloadWorker = new BackgroundWorker();
            AmlDownloadWorker.DoWork += SearchForAutomationMLFiles;
            AmlDownloadWorker.WorkerSupportsCancellation = true;
            AmlDownloadWorker.RunWorkerCompleted += Bg_RunWorkerCompleted;
            // The wait flag reaches SearchForAutomationMLFiles as the worker's argument.
            AmlDownloadWorker.RunWorkerAsync(wait);

            // The signature object is reset as soon as the search starts, not when it completes.
            LibrarySignature = new SignedLibraries();
            RaisePropertyChanged("LibrarySignature");
        }
        #endregion set editor properties

        private void InterfaceClassSelectionChangedCommandExecute(object? parameter)
        {
            // Selection events are ignored unless SelectionChange is enabled.
            if (!SelectionChange)
            {
                return;
            }

            var ifc = parameter as AmlObjectViewModel;

            // Is the new interface selection part already in the list
            var oif = SelectedInterfaces.FirstOrDefault(s => ifc is not null && s.Name == ifc.Name);

            // Update the selection state
            if (oif.Selected || oif.Name is not null)
            {
                // The found entry is a copy, so it is removed, updated and added again. As a
                // result the updated entry moves to the end of the list.
                SelectedInterfaces.Remove(oif);

                if (ifc is not null)
                {
                    oif.Selected = ifc.IsSelected;
                }

                SelectedInterfaces.Add(oif);
            }
            else
            {
                SelectedInterfaces.Add((ifc?.IsSelected == true, ifc?.Name));
            }

            // Both views redraw their lines so that the changed interface selection is reflected.
            InstanceHierarchy.UpdateLines();
            SystemUnitClassLib.UpdateLines();
        }

        private bool LoadRootDocumentCommandCanExecute(object parameter)
        {
            return HasMultipleDocuments;
        }

        private void LoadRootDocumentCommandExecute(object? parameter)
        {
            // Requesting the part that is already being edited does nothing. An unknown URI also
            // does nothing, because FirstOrDefault returns null.
            if (IsContainerPart && CurrentPartEditor.PartURI.Equals(parameter))
            {
                return;
            }

            AMLContainerEditor.RootParts.FirstOrDefault(p => p.PartURI.Equals(parameter))?.EditDocument();
        }

        private void LoadWithFileOpenDialog(string defaultExtension)
        {
            var fileOpen = CreateOpenFileDialogWithAMLandAMLXFilter(defaultExtension);
            var result = fileOpen.ShowDialog();

            if (result != true)
            {
                return;
            }

            // If the current document cannot be unloaded, for example because the user cancels,
            // the chosen file is not loaded and the current document stays open.
            if (!UnloadFile(out _, false, true))
            {
                return;
            }

            // The extension of the chosen file decides the load path: .amlx files are opened as
            // containers, and all other files as single documents.
            if (fileOpen.FileName.EndsWith(".amlx", StringComparison.OrdinalIgnoreCase))
            {
                LoadContainer(fileOpen.FileName, false);
            }
            else
            {
                Load(fileOpen.FileName,true,false);
            }
        }

        private void MaximizeActiveViewCommandExecute(object parameter)
        {
            // Toggles between a maximized focused view and the normal layout.
            if (AMLUtils.WindowIsMaximized)
            {
                AMLUtils.RestoreNormalWindowLayout();
            }
            else
            {
                AMLUtils.MaximizeCurrentFocusedView();
            }
        }

        private bool MergeCommandCanExecute(object parameter)
        {
            return CAEXDocument is not null && CAEXDocument.CAEXFile.ExternalReference.Count > 0;
        }

        private void MergeCommandExecute(object parameter)
        {
            // All merges and the path adjustments are grouped under one named transaction.
            BeginTransaction("Merge all");
            // A copied list is iterated, so changes to the reference list made while merging do
            // not disturb the loop.
            foreach (var ext in CAEXDocument.CAEXFile.ExternalReference.ToList())
            {
                MergeExternal(ext);
            }

            if (IsContainer)
            {
                foreach (var ext in CAEXDocument.CAEXFile.ExternalReference)
                {
                    // In a container, remaining relative paths are made rooted. For example,
                    // "lib/Base.aml" becomes "/lib/Base.aml", while paths that already start with
                    // "/" or are not valid relative URIs stay unchanged.
                    if (!ext.Path.StartsWith("/") && Uri.TryCreate(ext.Path, UriKind.Relative, out _))
                    {
                        ext.Path = "/" + ext.Path;
                    }
                }
            }

            UpdateReferenceViews();
            UpdateLibrarySignatures();
            EndTransaction();
        }

        private void NavigationChangedCommandExecute(object parameter)
        {
            if (parameter is not SelectionChangedEventArgs args)
            {
                return;
            }

            // Each newly selected location is visited in order, so the last one added becomes the
            // current location.
            foreach (var loc in args.AddedItems.OfType<LocationViewModel>())
            {
                Navigator.GoTo(loc);
            }
        }
        #region new, open, save, and save CAEX commands
        private void NewDocumentCommandExecute(object parameter)
        {
            // A new document is created only after the current one has been unloaded.
            if (!UnloadFile(out _, false, true))
            {
                return;
            }

            SuspendUpdate();

            CAEXDocument caexDoc;
            // The CAEX3Enabled setting selects the schema: CAEX 3.0 documents also receive a fixed
            // OriginID, and otherwise a CAEX 2.15 document is created.
            if (CAEX3Enabled)
            {
                caexDoc = CAEXDocument.New_CAEXDocument();
                caexDoc.CAEXFile.SourceDocumentInformation.First.OriginID = "916578CA-FE0D-474E-A4FC-9E1719892369";
            }
            else
            {
                caexDoc = CAEXDocument.New_CAEXDocument(CAEXDocument.CAEXSchema.CAEX2_15);
            }
            SchemaManager3_0.IsRestrictedAccess = false;

            MetaDataInformationViewModel.SetAmlEditorMetaInformation(caexDoc.CAEXFile);

            try
            {
                // The configured default can be overridden by the parameter. For example, an int 0
                // or the string "0" excludes the standard libraries and 1 or "1" includes them,
                // while a non-numeric string keeps the configured value.
                var incLibs = (bool)AMLConfig.Instance.GetPropertyValue("IncludeStandardLibs");

                switch (parameter)
                {
                    case int paraInt:
                        incLibs = paraInt > 0;
                        break;
                    case string paraString:
                        {
                            if (int.TryParse(paraString, out var result))
                            {
                                incLibs = result > 0;
                            }

                            break;
                        }
                }

                if (incLibs)
                {
                    // The attribute type library is added only for schemas other than CAEX 2.15.
                    if (caexDoc.Schema != CAEXDocument.CAEXSchema.CAEX2_15)
                    {
                        AutomationMLBaseAttributeTypeLibType.AttributeTypeLib(caexDoc);
                    }

                    AutomationMLInterfaceClassLibType.InterfaceClassLib(caexDoc);
                    AutomationMLBaseRoleClassLibType.RoleClassLib(caexDoc);
                }
            }
            catch
            {
                MessageDialogs.ShowWarning("Import of standard libraries not successful", "AMLEditor");
            }

            FileModificationDate = DateTime.Now;
            CAEXDocument = caexDoc;
            // The document is marked as having no file path until it is first saved.
            FilePath = NOFILE;

            DocumentLoadActions();
        }

        private void OpenAMLCommandExecute(object parameter)
        {
            LoadWithFileOpenDialog(".aml");
        }

        private void OpenAMLContainerCommandExecute(object parameter)
        {
            LoadWithFileOpenDialog(".amlx");
        }

        private bool OpenFileFolderCommandCanExecute(object parameter)
        {
            // The command is enabled when the file exists on disk, or when a container has a known
            // directory.
            if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
            {
                return IsContainer && !string.IsNullOrEmpty(AMLContainerEditor?.ContainerDirectory);
            }

            return true;
        }

        private void OpenFileFolderCommandExecute(object parameter)
        {
            if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
            {
                return;
            }

            var startInfo = new ProcessStartInfo { UseShellExecute = true };

            // For a container its directory is opened, and otherwise the folder that contains the
            // file. Shell execution opens the folder with the system's default handler.
            var path = IsContainer ? AMLContainerEditor.ContainerDirectory : Path.GetDirectoryName(FilePath);

            startInfo.FileName = path ?? throw new InvalidOperationException();

            System.Diagnostics.Process.Start(startInfo);
        }

        private void OpenPLCOpenCommandExecute(object? parameter)
        {
            var ofd = new OpenFileDialog { Title = "Select PLCOpen XML", DefaultExt = "xml", Filter = "XML Files (.xml)|*.xml" };
            var result = ofd.ShowDialog();
        }

        private void PluginsLoadingStatusChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is not NotifyTaskCompletion<bool> n)
            {
                return;
            }

            // Bindings refresh only when the changed property matches the current state: IsRunning
            // while running, or IsCompleted when finished. Completion also clears the status text.
            if (n.IsRunning && e.PropertyName == nameof(n.IsRunning))
            {
                UpdateBindings();
            }
            else if (n.IsCompleted && e.PropertyName == nameof(n.IsCompleted))
            {
                UpdateBindings();
                StatusText = "";
            }
        }

        /// <summary>
        /// Limits apply only when Licensing.IsValid is exactly false and a library catalog is
        /// loaded.
        /// </summary>
        internal bool CheckLimit => Licensing.IsValid is false && SignedLibraries.LibraryCatalog is not null;

        /// <summary>
        ///     Check for objects limit.
        /// </summary>
        /// <returns>true if more than the limit, false otherwise</returns>
        internal bool ObjectLimitReached(CAEXFileStatisticService statisticService, out string message)
        {
            StringBuilder sb = new StringBuilder();
            message = "";
            if (!CheckLimit)
            {
                // Without an applicable license check there is no limit and the message stays
                // empty.
                return false;
            }

            // The checks run in order and the first exceeded limit decides the message. A count of
            // 101 internal elements trips this check, while exactly 100 passes.
            if (statisticService.NumberOfInternalElements(CAEXDocument.CAEXFile) > 100)
            {
                sb.AppendLine("The document contains more than 100 InternalElement objects.");
                sb.AppendLine("You need a valid license to store this document.");
                message = sb.ToString();
                return true;
            }

            // Only classes that LibrarySignature places in user-defined libraries are counted, so
            // standard library content does not count toward the limit of 40.
            if (statisticService.NumberOfRoleClasses(_document.CAEXFile, node => LibrarySignature.IsElementOfUserDefinedLibrary("RoleClassLib", node)) > 40)
            {
                sb.AppendLine("The document contains more than 40 RoleClass objects.");
                sb.AppendLine("You need a valid license to store this document.");
                message = sb.ToString();
                return true;
            }

            if (statisticService.NumberOfSystemUnitClasses(_document.CAEXFile, node => LibrarySignature.IsElementOfUserDefinedLibrary("SystemUnitClassLib", node)) > 40)
            {
                sb.AppendLine("The document contains more than 40 SystemUniClass objects.");
                sb.AppendLine("You need a valid license to store this document.");
                message = sb.ToString();
                return true;
            }

            if (statisticService.NumberOfInterfaceClasses(_document.CAEXFile, node => LibrarySignature.IsElementOfUserDefinedLibrary("InterfaceClassLib", node)) > 40)
            {
                sb.AppendLine("The document contains more than 40 InterfaceClass objects.");
                sb.AppendLine("You need a valid license to store this document.");
                message = sb.ToString();
                return true;
            }

            if (statisticService.NumberOfAttributeTypes(_document.CAEXFile, node => LibrarySignature.IsElementOfUserDefinedLibrary("AttributeTypeLib", node)) > 40)
            {
                sb.AppendLine("The document contains more than 40 AttributeType objects.");
                sb.AppendLine("You need a valid license to store this document.");
                message = sb.ToString();
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Check limit before save without valid license.
        /// </summary>
        internal bool CanSaveWithoutLicense()
        {
            // The statistic service is registered only for the duration of this check and
            // unregistered before returning.
            var statisticService = CAEXFileStatisticService.Register();

            var result = ObjectLimitReached(statisticService, out var message);
            if (result)
            {
                // The user sees which limit was exceeded, and the method returns false so that the
                // save does not proceed.
                MessageBox.Show(message, "AutomationML Editor", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            CAEXFileStatisticService.UnRegister();
            return !result;
        }

        private bool RedoCommandCanExecute(object parameter)
        {
            return CanRedo;
        }

        // undo/redo serivces
        private void RedoCommandExecute(object parameter)
        {
            Execute.OnUIThread(() =>
            {
                // Child counts are compared before and after the redo. Library signatures are
                // refreshed only when the number of top-level children changes, such as when a
                // library is restored.
                var count = CAEXDocument.CAEXFile.Count();
                UndoRedoService.Redo(CAEXDocument);
                if (CAEXDocument.CAEXFile.Count() != count)
                {
                    UpdateLibrarySignatures();
                }
            });
        }

        private void RestoreLayoutCommandExecute(object parameter)
        {
            AMLUtils.RestoreDefaultWindowLayout();
        }
        private bool SaveAMLCommandCanExecute(object parameter)
        {
            return CAEXDocument is not null;
        }

        private void SaveAMLCommandExecute(object parameter)
        {
            SaveAMLFile();
        }

        private bool SaveAsCommandCanExecute(object parameter)
        {
            return CAEXDocument is not null;
        }

        private void SaveAsCommandExecute(object parameter)
        {
            SaveAsCurrentAMLFileToDisk();
        }

        internal bool SaveAsCurrentAMLFileToDisk()
        {
            // The suggested extension follows the document kind: .amlx for containers and .aml
            // otherwise.
            var sfd = new SaveFileDialog
            {
                DefaultExt = IsContainer ? ".amlx" : ".aml",
                Filter = "AML Files (*.aml)|*.aml|AML Container (*.amlx)|*.amlx",
                Title = "Save current document as AML file or AML container."
            };

            UseDefaultExtAsFilterIndex(sfd);

            var result = sfd.ShowDialog();

            if (result is not true)
            {
                return false;
            }
            try
            {
                // An invalid document is not written and the method reports false.
                if (!Validate(CAEXDocument, true))
                {
                    return false;
                }

                // The extension is compared case-sensitively, so only a lowercase ".amlx" selects
                // container saving and every other name is saved as a plain file.
                if (Path.GetExtension(sfd.FileName) == ".amlx")
                {
                    SaveToContainer(sfd.FileName);
                }
                else
                {
                    SaveToFile(sfd.FileName);
                }

                return true;
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, "Error writing file!", MessageBoxButton.OK, MessageBoxImage.Error);
                Console.WriteLine(ex.Message);
            }
            return false;
        }
        private bool SaveCAEXSchemaCommandCanExecute(object parameter)
        {
            return true;
        }

        private void SaveCAEXSchemaCommandExecute(object parameter)
        {
            var vfbd = new VistaFolderBrowserDialog { ShowNewFolderButton = true, Description = "Select a folder to save the CAEX Schema." };

            var result = vfbd.ShowDialog();

            if (result != true)
            {
                return;
            }

            // The schema version that is written matches the current CAEX3Enabled setting, not the
            // open document's schema.
            if (CAEX3Enabled)
            {
                SchemaManager3_0.ExtractSchemaToFile(vfbd.SelectedPath);
                StatusText = $"Saved CAEX Schema Version 3.0 to {vfbd.SelectedPath}";
            }
            else
            {
                SchemaManager.ExtractSchemaToFile(vfbd.SelectedPath);
                StatusText = $"Saved CAEX Schema Version 2.15 to {vfbd.SelectedPath}";
            }
        }
        /// <summary>
        /// Saves to the current location without asking. A container is written through
        /// SaveToContainer without a path, and a plain document is written to FilePath.
        /// </summary>
        private bool SaveCurrentAMLFileToDiskOrContainer()
        {

            try
            {
                if (!Validate(CAEXDocument, true))
                {
                    return false;
                }

                if (IsContainer)
                {
                    SaveToContainer();
                }
                else
                {
                    SaveToFile(FilePath);
                }

                return true;
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, "Error writing file!", MessageBoxButton.OK, MessageBoxImage.Error);
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        private bool SaveLayoutCommandCanExecute(object parameter)
        {
            return true;
        }

        private void SaveLayoutCommandExecute(object parameter)
        {
            var sfd = new SaveFileDialog { AddExtension = true, DefaultExt = "layout", Filter = "Layout Files (.layout)|*.layout", Title = "AutomationMLEditor Layout" };
            var result = sfd.ShowDialog();

            // The layout is written only when the dialog returns true, and a cancelled dialog
            // leaves no file.
            if (result.HasValue && result.Value)
            {
                AMLUtils.SaveCustomLayout(sfd.FileName);
            }
        }

        private bool SaveSplitModelPartsCommandCanExecute(object parameter)
        {
            // Enabled for a specific split point passed as parameter, or when the document defines
            // at least one split point.
            return CAEXDocument is not null && (parameter is ISplitPoint || SplitService.SplitPoints(CAEXDocument).Any());
        }

        #endregion
    }
}
