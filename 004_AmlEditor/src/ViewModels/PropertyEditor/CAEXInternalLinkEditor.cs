/*
 * Shows InternalLink objects in the property grid. CAEXInternalLinkEditor wraps one link: its two
 * partner reference strings are editable rows, and the elements and interfaces they resolve to are
 * read-only path rows. CAEXInternalLinkRepairEditor gathers the links found under a list of system
 * unit classes into one read-only sequence whose items are CAEXInternalLinkEditor instances. That
 * sequence and all its link editors share one PropertyEditorUpdater, built from the given
 * expansion set. Editing a reference writes it straight to the link and then asks the grid to read
 * every row again, so the resolved path rows follow the new reference.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Xml.Extensions;
using Infragistics.Controls.Editors;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// Property grid item of an InternalLink: its partner sides, and the elements and interfaces
    /// they name (by path; a row of a side that can't be resolved says so).
    /// </summary>
    [CategorySortOrder("Partner A", 10)]
    [CategorySortOrder("Partner B", 20)]
    public class CAEXInternalLinkEditor : CAEXPropertyEditor
    {
        /// <summary>
        /// Shown in a path row when that side's element or interface does not resolve; CAEXPath is
        /// only called on a non-null result.
        /// </summary>
        private const string NotFound = "<not found>";

        /// <summary>
        /// Leaves CAEXObject unset, so every property that reads Caex without a null check throws
        /// until an object is assigned; ToString alone tolerates it.
        /// </summary>
        public CAEXInternalLinkEditor()
        {
        }

        public CAEXInternalLinkEditor(PropertyEditorUpdater updater, InternalLinkType caex) : base(updater, caex)
        {
        }

        /// <summary>
        /// Cast with as, so an object of another type makes this null.
        /// </summary>
        private InternalLinkType Caex => CAEXObject as InternalLinkType;

        [Category("Partner A")]
        [DisplayName("RefPartnerSideA")]
        [Description("The reference of the first partner: the ID of its element and the name of its interface.")]
        public string RefPartnerSideA
        {
            get => Caex.RefPartnerSideA;
            set
            {
                // An unchanged text skips both the write and the grid refresh.
                if (Caex.RefPartnerSideA == value)
                    return;
                Caex.RefPartnerSideA = value;
                // An empty property name signals a change of every property, so the resolved path
                // rows of both sides and IsBroken are read again after the reference moves.
                RaisePropertyChanged(string.Empty);
            }
        }

        [Category("Partner B")]
        [DisplayName("RefPartnerSideB")]
        [Description("The reference of the second partner: the ID of its element and the name of its interface.")]
        public string RefPartnerSideB
        {
            get => Caex.RefPartnerSideB;
            set
            {
                if (Caex.RefPartnerSideB == value)
                    return;
                Caex.RefPartnerSideB = value;
                // Same refresh as side A, for the same reason.
                RaisePropertyChanged(string.Empty);
            }
        }

        [Category("Partner A")]
        [ReadOnly(true)]
        [Description("The element that holds the first partner interface.")]
        public string PartnerElementA => Caex.ASystemUnitClass?.CAEXPath() ?? NotFound;

        [Category("Partner A")]
        [ReadOnly(true)]
        [Description("The first partner interface.")]
        public string PartnerInterfaceA => Caex.AInterface?.CAEXPath() ?? NotFound;

        [Category("Partner B")]
        [ReadOnly(true)]
        [Description("The element that holds the second partner interface.")]
        public string PartnerElementB => Caex.BSystemUnitClass?.CAEXPath() ?? NotFound;

        [Category("Partner B")]
        [ReadOnly(true)]
        [Description("The second partner interface.")]
        public string PartnerInterfaceB => Caex.BInterface?.CAEXPath() ?? NotFound;

        /// <summary>Whether a partner of the link can't be resolved.</summary>
        [Browsable(false)]
        public bool IsBroken => Caex.AInterface == null || Caex.BInterface == null;

        /// <summary>
        /// Null when no object is set, because of the null-conditional read.
        /// </summary>
        public override string ToString() => Caex?.Name;
    }

    /// <summary>
    /// The InternalLinks inside the given system unit classes, broken ones first, for the link
    /// repair pane: each link's partner sides can be edited.
    /// </summary>
    public class CAEXInternalLinkRepairEditor : CAEXPropertyEditor
    {
        /// <summary>
        /// Kept so that GetLinks, which is handed to the sequence editor as a delegate, can search
        /// these classes again later.
        /// </summary>
        private readonly List<SystemUnitClassType> _systemUnitClasses;

        /// <summary>
        /// The first class, or null for an empty list, becomes CAEXObject, so the base class
        /// listens to changes of that one class's XML node only.
        /// </summary>
        public CAEXInternalLinkRepairEditor(List<SystemUnitClassType> systemUnitClasses, HashSet<(XElement, string)> expansions)
            : base(new PropertyEditorUpdater(expansions), systemUnitClasses.FirstOrDefault())
        {
            _systemUnitClasses = systemUnitClasses;
            // GetLinks is passed as a delegate and also run once here to build the first editors,
            // each sharing this editor's Updater.
            InternalLinks = new CAEXReadOnlyElementSequenceEditor<CAEXInternalLinkEditor, InternalLinkType>(
                Updater, GetLinks, GetLinks().Select(l => new CAEXInternalLinkEditor(Updater, l)), "InternalLink")
            {
                // Opens the list at once in the grid.
                IsExpanded = true
            };
        }

        [Category("Relations")]
        [DisplayName("Internal Links")]
        [Description("The InternalLinks of the selected system units; links whose partners are not found come first.")]
        public CAEXReadOnlyElementSequenceEditor<CAEXInternalLinkEditor, InternalLinkType> InternalLinks { get; }

        /// <summary>
        /// Takes every InternalLink element at any depth under each class, in that class's own XML
        /// namespace. Distinct drops an element found twice, for example when one listed class lies
        /// inside another. OrderBy on a bool puts false first, so a link with a missing A or B
        /// interface comes before the resolved ones. OrderBy is stable, which keeps the found order
        /// within each group.
        /// </summary>
        private IEnumerable<InternalLinkType> GetLinks() =>
            _systemUnitClasses.SelectMany(s => s.Node.Descendants(s.Node.Name.Namespace + "InternalLink"))
                .Distinct().Select(e => e.CreateCAEXWrapper()).OfType<InternalLinkType>()
                .OrderBy(l => l.AInterface != null && l.BInterface != null);

        public override string ToString() => "InternalLink relations";
    }
}
