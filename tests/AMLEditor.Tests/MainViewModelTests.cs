/*
 * Drives MainViewModel through its add-in API and its licence checks, using real files in a
 * per-test temporary folder. Opening and closing go through EditorApi, and the tests count its
 * CommandExecuting, CommandExecuted and ActiveDocumentChanged events. A container is built with
 * System.IO.Packaging and opened the same way, and merging an external reference is checked on a
 * loaded document. ObjectLimitReached is called with a file statistic service against a document
 * assigned directly. xUnit creates a new instance per test, so each test gets its own folder,
 * which Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using AML.Editor.API;
using Aml.Editor.ViewModels;
using Aml.Engine.CAEX;
using Aml.Engine.Services;
using Aml.Tools.Licensing;
using Xunit;

namespace AMLEditor.Tests
{
    /// <summary>
    /// The main view model as the editor runs it: hosting the add-in API, and the object limits
    /// of an unlicensed save. One collection, since the API and the view model are singletons.
    /// </summary>
    [Collection("MainViewModel")]
    public class MainViewModelTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps repeated or parallel runs from sharing a folder. Dispose
        /// deletes the folder recursively, together with whatever the test saved there.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "AMLEditor.Tests." + Guid.NewGuid().ToString("N"));

        public MainViewModelTests() => Directory.CreateDirectory(_folder);

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// Saves an empty CAEX document in the test folder and returns its full path, for tests
        /// that only need a file to open.
        /// </summary>
        private string SavedDocument(string name)
        {
            var path = Path.Combine(_folder, name);
            CAEXDocument.New_CAEXDocument().SaveToFile(path, true);
            return path;
        }

        [Fact]
        public void EditorApi_OpenRunsTheEditorsLoadAndTellsTheAddIns()
        {
            var viewModel = new MainViewModel();
            var api = viewModel.EditorApi;
            var executed = new List<AMLEditorCommandExecutedEventArgs>();
            var changed = new List<AMLDocument>();
            api.CommandExecuted += (s, e) => executed.Add(e);
            api.ActiveDocumentChanged += (s, e) => changed.Add(api.ActiveDocument);
            var path = SavedDocument("plant.aml");

            api.OpenAMLDocument(path);

            Assert.NotNull(viewModel.CAEXDocument);
            Assert.Equal(path, viewModel.FilePath);
            Assert.NotNull(viewModel.InstanceHierarchy);
            Assert.Equal(path, api.ActiveDocument.FilePath);
            var command = Assert.Single(executed);
            Assert.Equal(AMLEditorComandType.OpenDocument, command.Comand);
            // Same checks reference identity: the event carries the very document object that the
            // API now exposes.
            Assert.Same(api.ActiveDocument, command.Document);
            Assert.Single(changed);

            // Counts of 2 afterwards show that closing is reported through the same two events as
            // opening, with one call each.
            api.CloseActiveDocument();

            Assert.Null(viewModel.CAEXDocument);
            Assert.Null(api.ActiveDocument);
            Assert.Equal(2, executed.Count);
            Assert.Equal(2, changed.Count);
        }

        [Fact]
        public void EditorApi_OpensTheRootDocumentOfAContainer()
        {
            var path = Path.Combine(_folder, "plant.AMLX");
            var document = CAEXDocument.New_CAEXDocument();
            document.CAEXFile.InstanceHierarchy.Append("Plant");
            // The package holds one part with the serialized document and a package-level
            // relationship to that part, typed with MainViewModel.RootDocumentRelationship. The
            // assertions below expect that part to be what the open loads and to be the container
            // editor's one root part.
            using (var package = System.IO.Packaging.Package.Open(path, FileMode.Create))
            {
                var partUri = new Uri("/plant.aml", UriKind.Relative);
                var part = package.CreatePart(partUri, "model/vnd.automationml+xml");
                using (var source = document.SaveToStream(true))
                using (var target = part.GetStream())
                {
                    source.CopyTo(target);
                }

                package.CreateRelationship(partUri, System.IO.Packaging.TargetMode.Internal, MainViewModel.RootDocumentRelationship);
            }

            // The package's using block has ended here, so the file is complete on disk before the
            // view model opens it.
            var viewModel = new MainViewModel();

            viewModel.EditorApi.OpenAMLDocument(path);

            Assert.True(viewModel.EditorApi.ActiveDocument.IsAMLContainer);
            Assert.Equal("Plant", viewModel.CAEXDocument.CAEXFile.InstanceHierarchy.First.Name);
            Assert.True(viewModel.IsContainer);
            Assert.Single(viewModel.AMLContainerEditor.RootParts);
        }

        [Fact]
        public void EditorApi_AVetoedCommandLeavesTheDocument()
        {
            var viewModel = new MainViewModel();
            var api = viewModel.EditorApi;
            var executed = 0;
            api.CommandExecuted += (s, e) => executed++;
            // The handler cancels only OpenDocument. With the open vetoed, no document is loaded
            // and CommandExecuted never fires.
            api.CommandExecuting += (s, e) => e.Cancel = e.Comand == AMLEditorComandType.OpenDocument;

            api.OpenAMLDocument(SavedDocument("vetoed.aml"));

            Assert.Null(viewModel.CAEXDocument);
            Assert.Null(api.ActiveDocument);
            Assert.Equal(0, executed);
        }

        [Fact]
        public void Merge_CopiesTheReferencedLibraryAndResolvesItsAlias()
        {
            // The library file holds role class Drive in library ExtRoles. The document reaches it
            // through the alias Roles, so the path Roles@ExtRoles/Drive points outside the
            // document until the merge.
            var library = CAEXDocument.New_CAEXDocument();
            library.CAEXFile.RoleClassLib.Append("ExtRoles").RoleClass.Append("Drive");
            library.SaveToFile(Path.Combine(_folder, "roles.aml"), true);
            var document = CAEXDocument.New_CAEXDocument();
            var reference = document.CAEXFile.ExternalReference.Append();
            reference.Alias = "Roles";
            reference.Path = "roles.aml";
            var element = document.CAEXFile.InstanceHierarchy.Append("Plant").InternalElement.Append("Motor");
            element.RoleRequirements.Append().RefBaseRoleClassPath = "Roles@ExtRoles/Drive";
            var path = Path.Combine(_folder, "plant.aml");
            document.SaveToFile(path, true);
            var viewModel = new MainViewModel();
            // Loads the saved file, so the document carries the external reference that is passed
            // to MergeExternal next.
            viewModel.Load(path, false, false);

            viewModel.MergeExternal(viewModel.CAEXDocument.CAEXFile.ExternalReference.First);

            var merged = viewModel.CAEXDocument.CAEXFile;
            // After the merge the reference is gone and the alias prefix is stripped.
            // Roles@ExtRoles/Drive becomes ExtRoles/Drive, which now resolves to the copied Drive
            // class.
            Assert.Equal(0, merged.ExternalReference.Count);
            var requirement = merged.InstanceHierarchy.First.InternalElement.First.RoleRequirements.First;
            Assert.Equal("ExtRoles/Drive", requirement.RefBaseRoleClassPath);
            Assert.Equal("Drive", requirement.RoleClass.Name);
        }

        [Fact]
        public void ObjectLimit_MoreThan100InternalElementsNeedALicence()
        {
            var viewModel = new MainViewModel();
            var document = CAEXDocument.New_CAEXDocument();
            var hierarchy = document.CAEXFile.InstanceHierarchy.Append("Plant");
            // Exactly 100 elements stay within the unlicensed limit. The 101st, appended below,
            // crosses it.
            for (var i = 0; i < 100; i++)
            {
                hierarchy.InternalElement.Append("Element" + i);
            }

            viewModel.CAEXDocument = document;
            // The same statistic service serves both calls, and the second call sees the element
            // appended in between. So the counts reflect the document at the time of each call.
            var statistics = CAEXFileStatisticService.Register();

            Assert.False(viewModel.ObjectLimitReached(statistics, out _));

            hierarchy.InternalElement.Append("Element100");

            Assert.True(viewModel.ObjectLimitReached(statistics, out var message));
            Assert.Contains("more than 100 InternalElement", message);
        }

        [Fact]
        public void ObjectLimit_ClassesOfSignedLibrariesDoNotCount()
        {
            var viewModel = new MainViewModel();
            viewModel.UpdateLibrarySignatures();
            var document = CAEXDocument.New_CAEXDocument();
            var library = document.CAEXFile.RoleClassLib.Append("StandardRoles");
            // The 41 role classes are one more than the 40 RoleClass objects that the message
            // names as the unlicensed limit.
            for (var i = 0; i < 41; i++)
            {
                library.RoleClass.Append("Role" + i);
            }

            viewModel.CAEXDocument = document;
            var statistics = CAEXFileStatisticService.Register();

            Assert.True(viewModel.ObjectLimitReached(statistics, out var message));
            Assert.Contains("40 RoleClass", message);

            // The catalog value is a Base64 SHA-256 of the library's XML written without
            // formatting, so this entry matches the library exactly as it stands now.
            using (var sha = SHA256.Create())
            {
                SignedLibraries.LibraryCatalog["StandardRoles"] = Convert.ToBase64String(
                    sha.ComputeHash(Encoding.UTF8.GetBytes(library.Node.ToString(SaveOptions.DisableFormatting))));
            }

            try
            {
                Assert.False(viewModel.ObjectLimitReached(statistics, out _));

                // A changed library is no longer the signed one.
                library.RoleClass.Append("Role41");
                Assert.True(viewModel.ObjectLimitReached(statistics, out _));
            }
            finally
            {
                // The catalog is static, so the entry is removed in finally to keep it out of
                // other tests in the collection.
                SignedLibraries.LibraryCatalog.Remove("StandardRoles");
            }
        }
    }
}
