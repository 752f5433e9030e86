/*
 * Shows a CAEX element's header in the property grid. The basic header edits the description and
 * version and holds the list of revisions. The object header adds the name and ID and checks the
 * name. Each header makes its own PropertyEditorUpdater from the given expansions, and the
 * revision list subscribes to that updater through the CAEXCollectionBase constructor. Init builds
 * the revision list, and UpdateCollection later rebuilds its editors from the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;
using Infragistics.Controls.Editors;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// The header of a CAEX element in the property grid: description, version and revisions.
    /// </summary>
    public class CAEXHeaderEditor : CAEXPropertyEditor
    {
        public CAEXHeaderEditor(ICAEXWrapper caex, HashSet<(XElement, string)> expansions)
            : base(new PropertyEditorUpdater(expansions), caex)
        {
            // Builds the revision list for the element just passed to the base.
            Init();
        }

        /// <summary>
        /// The element as a basic object; null for other wrappers.
        /// </summary>
        protected CAEXBasicObject BasicObject => CAEXObject as CAEXBasicObject;

        [Category("Information")]
        [PropertySortOrder(20)]
        [Description("A description of the CAEX object.")]
        public string Description
        {
            // For a wrapper that is not a CAEXBasicObject, the getter yields null.
            get => BasicObject?.Description;
            set => BasicObject.Description = value;
        }

        [Category("Versioning")]
        [PropertySortOrder(10)]
        [Description("The version of the CAEX object.")]
        public string Version
        {
            get => BasicObject?.Version;
            set => BasicObject.Version = value;
        }

        [Category("Versioning")]
        [PropertySortOrder(20)]
        [TypeConverter(typeof(RevisionTypeConverter))]
        [Description("Organizational information about the revisions of the CAEX object.")]
        public CAEXRevisionSequenceEditor Revision { get; private set; }

        protected override void Init()
        {
            // Takes the old list off the updater before replacing it, so the updater stops
            // rebuilding a list that is no longer shown; on the first call Revision is null and
            // nothing happens.
            Revision?.Updater?.Unsubscribe(Revision);
            // The new list subscribes itself to Updater in its base constructor.
            Revision = BasicObject == null ? null : new CAEXRevisionSequenceEditor(this, Updater, BasicObject.Revision);
        }

        /// <summary>
        /// Shows a revision list as its number of revisions.
        /// </summary>
        public class RevisionTypeConverter : TypeConverter
        {
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // With a Count of 1 this gives "1 revision", with 0 "0 revisions" and with 3 "3
                // revisions"; any other value goes to the base converter.
                return value is CAEXRevisionSequenceEditor revisions
                    ? revisions.Count == 1 ? "1 revision" : $"{revisions.Count} revisions"
                    : base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }

    /// <summary>
    /// The header of a named CAEX object: its name and ID beside the basic header.
    /// </summary>
    public class CAEXObjectHeaderEditor : CAEXHeaderEditor
    {
        public CAEXObjectHeaderEditor(ICAEXWrapper caex, HashSet<(XElement, string)> expansions)
            : base(caex, expansions)
        {
        }

        /// <summary>
        /// The edited object.
        /// </summary>
        protected CAEXObject Caex => CAEXObject as CAEXObject;

        [Category("Identification")]
        [PropertySortOrder(10)]
        [Description("The name of the CAEX object.")]
        public string Name
        {
            get => Caex?.Name;
            set => Caex.Name = value;
        }

        [Category("Identification")]
        [PropertySortOrder(20)]
        [Description("The unique identifier of the CAEX object.")]
        public string ID
        {
            get => Caex?.ID;
            set => Caex.ID = value;
        }

        /// <summary>
        /// Only the Name column is validated, and only when an object is wrapped; every other
        /// column goes to the base indexer.
        /// </summary>
        public override string this[string columnName] =>
            columnName == nameof(Name) && Caex != null ? ValidateName(Caex, Name) : base[columnName];

        /// <summary>
        /// Uses the name, else the tag name, else an empty string.
        /// </summary>
        public override string ToString() => Caex?.Name ?? CAEXObject?.TagName ?? "";
    }

    /// <summary>
    /// The revisions of a CAEX element, one editor each.
    /// </summary>
    public class CAEXRevisionSequenceEditor : CAEXCollectionBase<CAEXRevisionEditor>
    {
        private readonly CAEXSequence<RevisionType> _revisions;

        /// <summary>
        /// The first editors come straight from the revisions; UpdateCollection replaces them
        /// later.
        /// </summary>
        public CAEXRevisionSequenceEditor(CAEXPropertyEditor owner, PropertyEditorUpdater updater, CAEXSequence<RevisionType> revisions)
            : base(updater, revisions.Select(r => new CAEXRevisionEditor(updater, r)))
        {
            _revisions = revisions;
            // Owner stays null when the owner's object is not a CAEXWrapper.
            Owner = owner.CAEXObject as CAEXWrapper;
        }

        public override string Name => "Revision";

        public override void UpdateCollection()
        {
            // IsUpdating stays true from Clear until the last Add, so these collection changes are
            // marked as part of one rebuild.
            IsUpdating = true;
            Clear();
            foreach (var revision in _revisions)
            {
                Add(new CAEXRevisionEditor(Updater, revision));
            }

            IsUpdating = false;
            // The base then raises a change of Name once the list is complete.
            base.UpdateCollection();
        }

        /// <summary>
        /// For revisions this does nothing; only UpdateCollection rebuilds the list.
        /// </summary>
        public override void UpdateItem()
        {
        }
    }
}
