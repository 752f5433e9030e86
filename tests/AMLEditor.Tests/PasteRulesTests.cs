/*
 * Checks which paste actions PasteActions.GetActions offers or refuses for pairs of nodes taken
 * from one small CAEX 3.0 document. The constructor assigns that document to a new MainViewModel
 * before each test. Node finds an element by ID, or by Name when the ID is null, and wraps it in
 * an AMLNodeViewModel whose other two arguments are null. Results are compared by option name, and
 * the refused list and DefaultAction are checked where a rule applies.
 */
using System.IO;
using System.Linq;
using System.Text;
using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Engine.CAEX;
using Aml.Toolkit.ViewModel;
using Xunit;

namespace AMLEditor.Tests
{
    /// <summary>
    /// The paste options that a drop offers (PasteActions.GetActions over its rule tables), within
    /// the edited CAEX 3.0 document (read by the engine stand-in). In the main view model's
    /// collection, since the rules ask the one main view model for the edited document.
    /// </summary>
    [Collection("MainViewModel")]
    public class PasteRulesTests
    {
        /// <summary>
        /// A and B each have interfaces, so links within one element and across two elements can be
        /// tried. Base has a subclass Child and a sibling Other for the class rules.
        /// </summary>
        private const string Document =
            "<CAEXFile xmlns='http://www.dke.de/CAEX' SchemaVersion='3.0' FileName='paste.aml'>" +
            "<InstanceHierarchy Name='Plant'>" +
            "<InternalElement Name='A' ID='a'><ExternalInterface Name='x' ID='ax'/><ExternalInterface Name='y' ID='ay'/></InternalElement>" +
            "<InternalElement Name='B' ID='b'><Attribute Name='p'/><ExternalInterface Name='z' ID='bz'/></InternalElement>" +
            "</InstanceHierarchy>" +
            "<InterfaceClassLib Name='Interfaces'>" +
            "<InterfaceClass Name='Base'><InterfaceClass Name='Child'/></InterfaceClass>" +
            "<InterfaceClass Name='Other'/>" +
            "</InterfaceClassLib>" +
            "</CAEXFile>";

        private readonly CAEXDocument _document =
            CAEXDocument.LoadFromStream(new MemoryStream(Encoding.UTF8.GetBytes(Document)));

        /// <summary>
        /// The new view model itself is dropped; only the assignment matters. xUnit builds a new
        /// instance per test, so the assignment is repeated for each test.
        /// </summary>
        public PasteRulesTests() => new MainViewModel().CAEXDocument = _document;

        private AMLNodeViewModel Node(string id, string name = null)
        {
            // First throws when nothing matches, so a mistyped ID or name fails the test at once.
            // When searching by name, the first element in document order wins.
            var element = _document.XDocument.Descendants()
                .First(e => id != null ? (string)e.Attribute("ID") == id : (string)e.Attribute("Name") == name);
            return new AMLNodeViewModel(null, element, null);
        }

        private static string[] Names(PasteActionList actions) => actions.Select(a => a.Option.Name).ToArray();

        [Fact]
        public void ADropWithoutTarget_OrOnItself_GivesOneEmptyAction_AndAnUnknownPairNone()
        {
            var other = Node(null, "Other");

            var noTarget = PasteActions.GetActions(null, other, null, out _);
            var onItself = PasteActions.GetActions(null, other, Node(null, "Other"), out _);
            var unknownPair = PasteActions.GetActions(null, Node(null, "Plant"), Node(null, "Base"), out var refused);

            // The two Other nodes are separate view model objects over the same element, so a drop
            // on itself is recognised without being the same object.
            Assert.Equal(new PasteAction[] { null }, noTarget);
            Assert.Equal(new PasteAction[] { null }, onItself);
            Assert.Empty(unknownPair);
            Assert.Empty(refused);
        }

        [Fact]
        public void LinkingInterfaces_OfOneElement_IsRefusedWithTheReason_OfTwoElementsOffered()
        {
            // ax and ay both belong to A, so the link moves to the refused list with its reason.
            // In the second call, ax and bz lie in A and B, so the link is offered with empty
            // additional information.
            var sameElement = PasteActions.GetActions(null, Node("ax"), Node("ay"), out var refused);

            Assert.DoesNotContain("Create InternalLink", Names(sameElement));
            var link = Assert.Single(refused);
            Assert.Equal("Create InternalLink", link.Option.Name);
            Assert.Equal("Interfaces of the same object cannot be linked.", link.Option.AdditionalInformation);

            var twoElements = PasteActions.GetActions(null, Node("ax"), Node("bz"), out refused);

            Assert.Contains("Create InternalLink", Names(twoElements));
            Assert.Empty(refused);
            Assert.Equal("", twoElements.First(a => a.Option.Name == "Create InternalLink").Option.AdditionalInformation);
        }

        [Fact]
        public void AClassOnASiblingClass_DefaultsToTheReference_AndANewVersionKeepsItsName()
        {
            // Other and Base are sibling InterfaceClasses. For this pair the default is Assign
            // reference, and the new-version action proposes the source's own name, Other.
            var actions = PasteActions.GetActions(null, Node(null, "Other"), Node(null, "Base"), out _);

            Assert.Contains(PasteActions.MOVE_ACTION, Names(actions));
            Assert.Contains(PasteActions.DERIVE_ACTION, Names(actions));
            Assert.Contains(PasteActions.COPY_ACTION, Names(actions));
            Assert.Equal("Assign reference", actions.DefaultAction.Option.Name);
            Assert.Equal("Other", actions.First(a => a.Option.Name == PasteActions.CREATE_VERSION_ACTION).Option.DefaultName);
        }

        [Fact]
        public void AnAttributeOnAnInterface_OffersMoveAndCopyOnce_CopyByDefault()
        {
            var actions = PasteActions.GetActions(null, Node(null, "p"), Node("bz"), out _);

            // The order is part of the check: move comes first and copy second, each exactly once,
            // and the default is the same object as the second entry.
            Assert.Equal(new[] { PasteActions.MOVE_ACTION, PasteActions.COPY_ACTION }, Names(actions));
            Assert.Same(actions[1], actions.DefaultAction);
        }

        [Fact]
        public void AClassIsNotMovedIntoItsOwnSubclass_AndTheRuleTableKeepsTheMove()
        {
            // Child lies under Base, so moving Base onto it would put a class inside its own
            // subclass. The move is dropped for this pair only, while the static table for
            // InterfaceClass onto InterfaceClass still lists it.
            var actions = PasteActions.GetActions(null, Node(null, "Base"), Node(null, "Child"), out _);

            Assert.DoesNotContain(PasteActions.MOVE_ACTION, Names(actions));
            Assert.Contains(PasteActions.MOVE_ACTION, Names(PasteActions.ElementPasteActions[("InterfaceClass", "InterfaceClass")]));
        }
    }
}
