/*
 * Each test drives a fresh MainViewModel against real files, written to a temporary folder of its
 * own, and then checks the resulting CAEX XML. A test loads, creates or imports a document, runs
 * one editor job through the view model's commands or editors, and asserts either on the local
 * names of child elements in document order or on references that now resolve. xUnit builds a new
 * instance for every test, so the constructor and Dispose give each test an empty folder and
 * delete it afterwards. Many tests save and reload before asserting, so they check the order
 * written to disk and not only the in-memory tree.
 */
using System;
using System.IO;
using System.Linq;
using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Editor.ViewModels.PropertyEditor;
using Aml.Engine.CAEX;
using Aml.Toolkit.ViewModel;
using Xunit;

namespace AMLEditor.Tests
{
    /// <summary>
    /// The editor's document jobs over the engine stand-in: paste, import, check, merge with undo,
    /// New and the add-in API's active document; all of them work on the one main view model.
    /// </summary>
    [Collection("MainViewModel")]
    public class EditorJobsTests : IDisposable
    {
        /// <summary>
        /// Shared fixture: hierarchy Plant holds Line, which holds Motor (interface Out, ID mo,
        /// with a requirement on Roles/Drive) and Pump (interface In, ID pi), next to the role
        /// library Roles with the class Drive. Node finds elements by these Name values, so every
        /// Name in a fixture must be unique.
        /// </summary>
        private const string Library =
            "<CAEXFile xmlns='http://www.dke.de/CAEX' SchemaVersion='3.0' FileName='library.aml'>" +
            "<InstanceHierarchy Name='Plant'><InternalElement Name='Line' ID='l'>" +
            "<InternalElement Name='Motor' ID='m'><ExternalInterface Name='Out' ID='mo'/><RoleRequirements RefBaseRoleClassPath='Roles/Drive'/></InternalElement>" +
            "<InternalElement Name='Pump' ID='p'><ExternalInterface Name='In' ID='pi'/></InternalElement>" +
            "</InternalElement></InstanceHierarchy>" +
            "<RoleClassLib Name='Roles'><RoleClass Name='Drive'/></RoleClassLib>" +
            "</CAEXFile>";

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so every test instance gets its own
        /// folder name and leftovers from earlier runs do not collide with it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "AMLEditor.Tests." + Guid.NewGuid().ToString("N"));

        public EditorJobsTests() => Directory.CreateDirectory(_folder);

        /// <summary>
        /// The recursive delete also removes whatever a test saved or packaged into the folder,
        /// such as plant215.aml and plant.amlx.
        /// </summary>
        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// Returns the full path so that it can go straight to Load and later to SaveToFile;
        /// writing the same name twice overwrites the file.
        /// </summary>
        private string Write(string name, string xml)
        {
            var path = Path.Combine(_folder, name);
            File.WriteAllText(path, xml);
            return path;
        }

        /// <summary>
        /// Takes the first element anywhere in the document whose Name attribute equals name,
        /// whatever its kind (Drive is a RoleClass, Out an ExternalInterface). If nothing matches,
        /// First throws. The view model's other two arguments are passed as null.
        /// </summary>
        private static AMLNodeViewModel Node(CAEXDocument document, string name) =>
            new AMLNodeViewModel(null, document.XDocument.Descendants().First(e => (string)e.Attribute("Name") == name), null);

        /// <summary>
        /// With no option it uses DefaultAction, or the first offered action when there is none.
        /// With an option it takes the first action whose Option.Name matches and throws when none
        /// does. The out result of GetActions is discarded.
        /// </summary>
        private static void Paste(AMLNodeViewModel source, AMLNodeViewModel target, string option = null)
        {
            var actions = PasteActions.GetActions(null, source, target, out _);
            var action = option == null ? actions.DefaultAction ?? actions.First() : actions.First(a => a.Option.Name == option);
            action.Paste(source.CAEXObject, target, action);
        }

        [Fact]
        public void Paste_ARoleOnAnElementAddsItsRequirement_AndALinkIn3_0ReferencesTheInterfaceIDs()
        {
            var viewModel = new MainViewModel();
            viewModel.Load(Write("plant.aml", Library), false, false);
            var document = viewModel.CAEXDocument;

            // Dropping the role class Drive on Pump is expected to give Pump a RoleRequirements
            // that points to Roles/Drive.
            Paste(Node(document, "Drive"), Node(document, "Pump"));
            Paste(Node(document, "Out"), Node(document, "In"), "Create InternalLink");

            var pump = document.CAEXFile.InstanceHierarchy.First.InternalElement.First.InternalElement["Pump"];
            Assert.Equal("Roles/Drive", pump.RoleRequirements.First.RefBaseRoleClassPath);
            // Assert.Single requires exactly one InternalLink in the CAEX 3 namespace anywhere in
            // the document. Wrapping it through CAEXFactory and casting it gives the typed link.
            var link = Assert.Single(document.XDocument.Descendants(CAEXDocument.CAEX3Namespace + "InternalLink").Select(CAEXFactory.Wrap).Cast<InternalLinkType>());
            // The dragged interface becomes side A and the drop target becomes side B: Out (mo)
            // and then In (pi).
            Assert.Equal(new[] { "mo", "pi" }, new[] { link.RefPartnerSideA, link.RefPartnerSideB });
        }

        [Fact]
        public void Paste_ALinkIn2_15_StandsBeforeTheRoleRequirements()
        {
            var viewModel = new MainViewModel();
            // A 2.15 fixture with no CAEX namespace, in which Line already ends with a
            // RoleRequirements after its two child elements.
            viewModel.Load(Write("plant.aml",
                "<CAEXFile SchemaVersion='2.15' FileName='plant.aml'><InstanceHierarchy Name='Plant'><InternalElement Name='Line' ID='l'>" +
                "<InternalElement Name='Motor' ID='m'><ExternalInterface Name='Out' ID='mo'/></InternalElement>" +
                "<InternalElement Name='Pump' ID='p'><ExternalInterface Name='In' ID='pi'/></InternalElement>" +
                "<RoleRequirements RefBaseRoleClassPath='Roles/Drive'/></InternalElement></InstanceHierarchy></CAEXFile>"), false, false);
            var document = viewModel.CAEXDocument;

            Paste(Node(document, "Out"), Node(document, "In"), "Create InternalLink");

            // The new link is expected after the InternalElements but before the existing
            // RoleRequirements, not appended at the end of Line.
            Assert.Equal(new[] { "InternalElement", "InternalElement", "InternalLink", "RoleRequirements" },
                Node(document, "Line").CAEXNode.Elements().Select(e => e.Name.LocalName));
        }

        [Fact]
        public void NodeCommands_CopyInOneTree_PasteAndAddInAnother()
        {
            var viewModel = new MainViewModel();
            viewModel.Load(Write("plant.aml", Library), false, false);
            var file = viewModel.CAEXDocument.CAEXFile;
            var pump = file.InstanceHierarchy.First.InternalElement.First.InternalElement["Pump"];
            // Single throws if the tree offers no command with that name, or more than one.
            AMLNodeCommand Command(AMLLibraryViewModel tree, string name) => tree.Commands.Single(c => c.Name == name);

            // The source is selected in the role tree and the target in the instance tree, so Copy
            // and Paste go through two different library view models.
            var roles = viewModel.Select(file.RoleClassLib.First.RoleClass.First, activate: false);
            Command(roles, "Copy").Command.Execute(null);
            var plant = viewModel.Select(pump, activate: false);
            Command(plant, "Paste").Command.Execute(null);
            var add = Command(plant, "Add").Commands.Single(c => c.Name == "InternalElement");
            add.Command.Execute(add.Parameter);

            // The copied node is expected to be the very node selected in the role tree, not a
            // copy of it.
            Assert.Same(roles.SelectedNode, viewModel.CopiedNode);
            Assert.Equal("Roles/Drive", pump.RoleRequirements.First.RefBaseRoleClassPath);
            // The element added by Add lands between the existing ExternalInterface and the
            // RoleRequirements that Paste created, so Add does not simply append.
            Assert.Equal(new[] { "ExternalInterface", "InternalElement", "RoleRequirements" }, pump.Node.Elements().Select(e => e.Name.LocalName));
        }

        [Fact]
        public void Add_ARevisionInAnElementTree_AndAVersionFromTheHeader_StandBeforeTheContent()
        {
            var viewModel = new MainViewModel();
            var path = Write("plant.aml", "<CAEXFile SchemaVersion='2.15' FileName='plant.aml'><InstanceHierarchy Name='Plant'>" +
                "<InternalElement Name='Line' ID='l'><Attribute Name='Length'/><InternalElement Name='Motor' ID='m'/></InternalElement></InstanceHierarchy></CAEXFile>");
            viewModel.Load(path, false, false);
            var line = viewModel.CAEXDocument.CAEXFile.InstanceHierarchy.First.InternalElement.First;
            var add = viewModel.Select(line, activate: false).Commands.Single(c => c.Name == "Add").Commands.Single(c => c.Name == "Revision");

            add.Command.Execute(add.Parameter);
            ((CAEXHeaderEditor)new CAEXHeaderEditorViewModel(viewModel, line).PropertyEditor).Version = "1.1";
            viewModel.CAEXDocument.SaveToFile(path, true);
            // Reloading from disk makes the assertion below see the order that was written to the
            // file.
            viewModel.Load(path, false, false);

            // Revision was added before Version, yet Version comes first, and both stand before
            // the existing Attribute and InternalElement.
            Assert.Equal(new[] { "Version", "Revision", "Attribute", "InternalElement" },
                viewModel.CAEXDocument.CAEXFile.InstanceHierarchy.First.InternalElement.First.Node.Elements().Select(e => e.Name.LocalName));
        }

        [Fact]
        public void Add_AConstraintKindInAnAttributeTypeTree_ComesInANewConstraint()
        {
            var viewModel = new MainViewModel();
            var path = Write("types.aml", "<CAEXFile xmlns='http://www.dke.de/CAEX' SchemaVersion='3.0' FileName='types.aml'><AttributeTypeLib Name='Types'>" +
                "<AttributeType Name='Length' ID='t'><Attribute Name='Unit'/></AttributeType></AttributeTypeLib></CAEXFile>");
            viewModel.Load(path, false, false);
            var add = viewModel.Select(viewModel.CAEXDocument.CAEXFile.AttributeTypeLib.First.AttributeType.First, activate: false)
                .Commands.Single(c => c.Name == "Add").Commands.Single(c => c.Name == "NominalScaledType");

            // The command must be enabled on an AttributeType that already holds an Attribute.
            Assert.True(add.Command.CanExecute(add.Parameter));
            add.Command.Execute(add.Parameter);
            viewModel.CAEXDocument.SaveToFile(path, true);
            viewModel.Load(path, false, false);

            var type = viewModel.CAEXDocument.CAEXFile.AttributeTypeLib.First.AttributeType.First.Node;
            // The constraint kind does not go in directly: a new Constraint is placed before the
            // existing Attribute, and the NominalScaledType is its only child.
            Assert.Equal(new[] { "Constraint", "Attribute" }, type.Elements().Select(e => e.Name.LocalName));
            Assert.Equal("NominalScaledType", type.Elements().First().Elements().Single().Name.LocalName);
        }

        [Fact]
        public void EditValues_OfAnAttributeWithContent_StandAfterTheHeaderAndBeforeTheContent()
        {
            var viewModel = new MainViewModel();
            var path = Write("valve.aml", "<CAEXFile xmlns='http://www.dke.de/CAEX' SchemaVersion='3.0' FileName='valve.aml'><InstanceHierarchy Name='Plant'><InternalElement Name='Valve' ID='v'>" +
                "<Attribute Name='Mode'><Description>state</Description><Constraint Name='Modes'><NominalScaledType><RequiredValue>Open</RequiredValue></NominalScaledType></Constraint></Attribute>" +
                "<Attribute Name='Size'><Attribute Name='Width'/></Attribute></InternalElement></InstanceHierarchy></CAEXFile>");
            viewModel.Load(path, false, false);
            var updater = new PropertyEditorUpdater(null);
            var attributes = viewModel.CAEXDocument.CAEXFile.InstanceHierarchy.First.InternalElement.First.Attribute;

            // Value is set before DefaultValue, so the saved order below cannot simply follow the
            // order of the edits.
            var mode = new CAEXAttributeGridEditor(updater, attributes.First) { Value = "Open" };
            mode.DefaultValue = "Closed";
            new CAEXAttributeGridEditor(updater, attributes.Last()).Value = "20x30";
            viewModel.CAEXDocument.SaveToFile(path, true);
            viewModel.Load(path, false, false);

            var saved = viewModel.CAEXDocument.CAEXFile.InstanceHierarchy.First.InternalElement.First.Node.Elements().Select(a => a.Elements().Select(e => e.Name.LocalName));
            // For Mode, DefaultValue and Value go between Description and the existing Constraint.
            Assert.Equal(new[] { "Description", "DefaultValue", "Value", "Constraint" }, saved.First());
            // For Size, the new Value goes before its nested Attribute Width.
            Assert.Equal(new[] { "Value", "Attribute" }, saved.Last());
        }

        [Fact]
        public void Select_WithActivate_TellsTheTreesPane()
        {
            var viewModel = new MainViewModel();
            viewModel.Load(Write("plant.aml", Library), false, false);
            var changes = new System.Collections.Generic.List<string>();
            // Records the name of every property change raised by the instance-hierarchy tree.
            viewModel.InstanceHierarchy.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            // Unlike the other tests, Select is called without activate: false, and an Activate
            // change is expected in return.
            viewModel.Select(viewModel.CAEXDocument.CAEXFile.InstanceHierarchy.First.InternalElement.First);

            Assert.Contains("Activate", changes);
        }

        [Fact]
        public void Import_CopiesAValidLibraryWithARoleRequirement_InCAEXOrder()
        {
            var viewModel = new MainViewModel();
            var target = CAEXDocument.New_CAEXDocument();
            target.CAEXFile.InstanceHierarchy.Append("Target");
            target.CAEXFile.SystemUnitClassLib.Append("Units");
            var import = new LibraryImportFromFileViewModel(target, Write("library.aml", Library));

            import.ImportLibraries();

            // After the existing SourceDocumentInformation, the imported Plant hierarchy follows
            // Target, and Roles is placed before Units even though Units was in the target first.
            Assert.Equal(new[] { "SourceDocumentInformation", "InstanceHierarchy", "InstanceHierarchy", "RoleClassLib", "SystemUnitClassLib" },
                target.CAEXFile.Node.Elements().Select(e => e.Name.LocalName));
            // The role requirement of the copied Motor resolves to a role class, which shows that
            // the library it needs came along.
            Assert.NotNull(target.CAEXFile.InstanceHierarchy["Plant"].InternalElement.First.InternalElement["Motor"].RoleRequirements.First.RoleClass);
            Assert.NotNull(import.SourceDocument.CAEXFile.RoleClassLib["Roles"]);
        }

        [Fact]
        public void Check_OfAValidFileWithARoleRequirement_FindsNothing()
        {
            var viewModel = new MainViewModel();
            viewModel.Load(Write("plant.aml", Library), false, false);

            // A true result from Validate means no findings for this fixture.
            Assert.True(viewModel.Validate(viewModel.CAEXDocument, false));
        }

        [Fact]
        public void Merge_ConvertsA2_15LibraryInCAEXOrder_AndUndoTakesItOutOfTheTree()
        {
            // roles.aml is in 2.15 and has no namespace. plant.aml refers to it under the alias
            // Roles, and its requirement path has the form alias@library/class.
            Write("roles.aml", "<CAEXFile SchemaVersion='2.15' FileName='roles.aml'><RoleClassLib Name='ExtRoles'><RoleClass Name='Drive'/></RoleClassLib></CAEXFile>");
            var viewModel = new MainViewModel();
            viewModel.Load(Write("plant.aml",
                "<CAEXFile xmlns='http://www.dke.de/CAEX' SchemaVersion='3.0' FileName='plant.aml'><ExternalReference Path='roles.aml' Alias='Roles'/>" +
                "<InstanceHierarchy Name='Plant'><InternalElement Name='Motor' ID='m'><RoleRequirements RefBaseRoleClassPath='Roles@ExtRoles/Drive'/></InternalElement></InstanceHierarchy>" +
                "<AttributeTypeLib Name='Types'/></CAEXFile>"), false, false);
            var file = viewModel.CAEXDocument.CAEXFile;

            viewModel.MergeCommand.Execute(null);

            // After the merge the ExternalReference is gone, and the 2.15 library stands as a
            // RoleClassLib between the hierarchy and the AttributeTypeLib.
            Assert.Equal(new[] { "InstanceHierarchy", "RoleClassLib", "AttributeTypeLib" }, file.Node.Elements().Select(e => e.Name.LocalName));
            Assert.Equal("Drive", file.InstanceHierarchy.First.InternalElement.First.RoleRequirements.First.RoleClass.Name);
            Assert.Equal(new[] { "ExtRoles" }, viewModel.RoleClassLib.Root.Children.Select(n => n.Name));

            viewModel.UndoCommand.Execute(null);

            // After undo the role tree's root is bound to the current document root again and
            // shows no libraries, while the reference to roles.aml is back in the same CAEXFile
            // object.
            Assert.Same(viewModel.CAEXDocument.XDocument.Root, viewModel.RoleClassLib.Root.CAEXNode);
            Assert.Empty(viewModel.RoleClassLib.Root.Children);
            Assert.Equal("roles.aml", file.ExternalReference.First.Path);
        }

        [Fact]
        public void Switch_To2_15_GivesADocumentThatSaves()
        {
            var viewModel = new MainViewModel();
            viewModel.Load(Write("plant.aml", Library), false, false);
            try
            {
                // The finally block sets the switch back to true even when saving throws.
                viewModel.CAEX3Enabled = false;

                viewModel.CAEXDocument.SaveToFile(Path.Combine(_folder, "plant215.aml"), true);
            }
            finally
            {
                viewModel.CAEX3Enabled = true;
            }

            // The file is read back through the engine directly, not the view model, to check the
            // saved schema and that the content survived.
            var saved = CAEXDocument.LoadFromFile(Path.Combine(_folder, "plant215.aml"));
            Assert.Equal(CAEXDocument.CAEXSchema.CAEX2_15, saved.Schema);
            Assert.Equal("Motor", saved.CAEXFile.InstanceHierarchy.First.InternalElement.First.InternalElement.First.Name);
        }

        [Fact]
        public void Merge_InAContainer_ReadsTheReferencedLibraryFromTheContainer()
        {
            var path = Path.Combine(_folder, "plant.amlx");
            using (var package = System.IO.Packaging.Package.Open(path, FileMode.Create))
            {
                void Part(string name, string xml)
                {
                    // Each part gets the AutomationML content type, and the writer's dispose
                    // flushes the text into the part stream.
                    using (var writer = new StreamWriter(package.CreatePart(new Uri(name, UriKind.Relative), "model/vnd.automationml+xml").GetStream()))
                        writer.Write(xml);
                }

                Part("/plant.aml", "<CAEXFile xmlns='http://www.dke.de/CAEX' SchemaVersion='3.0' FileName='plant.aml'><ExternalReference Path='lib/roles.aml' Alias='Roles'/>" +
                    "<InstanceHierarchy Name='Plant'><InternalElement Name='Motor' ID='m'><RoleRequirements RefBaseRoleClassPath='Roles@ExtRoles/Drive'/></InternalElement></InstanceHierarchy></CAEXFile>");
                Part("/lib/roles.aml", "<CAEXFile xmlns='http://www.dke.de/CAEX' SchemaVersion='3.0' FileName='roles.aml'><RoleClassLib Name='ExtRoles'><RoleClass Name='Drive'/></RoleClassLib></CAEXFile>");
                package.CreateRelationship(new Uri("/plant.aml", UriKind.Relative), System.IO.Packaging.TargetMode.Internal, MainViewModel.RootDocumentRelationship);
            }

            var viewModel = new MainViewModel();
            viewModel.LoadContainer(path, false);

            viewModel.MergeCommand.Execute(null);

            var file = viewModel.CAEXDocument.CAEXFile;
            Assert.Equal("Drive", file.InstanceHierarchy.First.InternalElement.First.RoleRequirements.First.RoleClass.Name);
            // The relative path lib/roles.aml is resolved inside the package, and no
            // ExternalReference remains after the merge.
            Assert.Empty(file.ExternalReference);
        }

        [Fact]
        public void ContainerParts_FindALibraryNamedFromTheRootBesideTheDocument()
        {
            // roles.aml lies beside plant.aml, while the reference path starts with a slash, from
            // the container root.
            Write("roles.aml", Library);
            var viewModel = new MainViewModel();
            viewModel.Load(Write("plant.aml",
                "<CAEXFile xmlns='http://www.dke.de/CAEX' SchemaVersion='3.0' FileName='plant.aml'><ExternalReference Path='/roles.aml' Alias='Roles'/></CAEXFile>"), false, false);

            var link = new ExternalLinkViewModel(viewModel.CAEXDocument.CAEXFile.ExternalReference.First);

            Assert.True(link.IsLocated);
            Assert.True(link.AddAsPart);
        }

        [Fact]
        public void New3_0_HasOneWriterEntry_TheLibrariesInCAEXOrder_AndNoFileAsActiveDocument()
        {
            var viewModel = new MainViewModel();
            viewModel.Load(Write("plant.aml", Library), false, false);

            viewModel.NewDocumentCommand.Execute(1);

            var file = viewModel.CAEXDocument.CAEXFile;
            // Exactly one writer entry is expected, even though a file was loaded before New.
            var writer = Assert.Single(file.SourceDocumentInformation);
            Assert.Equal("AutomationML Editor", writer.OriginName);
            Assert.Equal("916578CA-FE0D-474E-A4FC-9E1719892369", writer.OriginID);
            Assert.Equal(new[] { "SourceDocumentInformation", "InterfaceClassLib", "RoleClassLib", "AttributeTypeLib" },
                file.Node.Elements().Select(e => e.Name.LocalName));
            // An unsaved new document reports an empty FilePath, not null.
            Assert.Equal("", viewModel.EditorApi.ActiveDocument.FilePath);
        }

        [Fact]
        public void Open_MakesTheFileTheAddInsActiveDocument()
        {
            var viewModel = new MainViewModel();
            var path = Write("plant.aml", Library);

            viewModel.Load(path, false, false);

            // The active document's FilePath is expected to equal the path passed to Load,
            // unchanged.
            Assert.Equal(path, viewModel.EditorApi.ActiveDocument.FilePath);
        }
    }
}
