/*
 * Exposes a CAEX revision's fields as editable properties, each reading and writing straight
 * through to the wrapped RevisionType. A nested sequence editor handles the revision's own child
 * revisions. Init rebuilds that nested editor each time the wrapped object is assigned, and it
 * first unsubscribes the previous editor from its updater.
 */
using System;
using System.ComponentModel;
using Aml.Engine.CAEX;
using Infragistics.Controls.Editors;

namespace Aml.Editor.ViewModels.PropertyEditor;

public class CAEXRevisionEditor : CAEXPropertyEditor
{
	/// <summary>
	/// Null when the wrapped object is not a RevisionType, in which case every field accessor below
	/// throws NullReferenceException.
	/// </summary>
	private RevisionType Caex => CAEXObject as RevisionType;

	public override string ToString()
	{
		return "Revision";
	}

	/// <summary>
	/// Leaves the wrapped object unset; the nested Revision editor stays null until CAEXObject is
	/// assigned.
	/// </summary>
	public CAEXRevisionEditor()
	{
	}

	public CAEXRevisionEditor(PropertyEditorUpdater updater, RevisionType revision) :
		base(updater, revision)
	{
		Init();
	}

	[DisplayName("Author")]
	[Description("The name of the author of the revision.")]
	[PropertySortOrder(40)]
	public string AuthorName
	{
		get => Caex.AuthorName;
		set => Caex.AuthorName = value;
	}

	public override ICAEXWrapper CAEXObject
	{
		get => base.CAEXObject;
		set
		{
			base.CAEXObject = value;
			Init();
		}
	}

	protected override void Init()
	{
		// Unsubscribes the replaced nested editor so its updater stops sending it updates before
		// the new one takes its place.
		Revision?.Updater.Unsubscribe(Revision);

		// Passes this editor as the parent together with the child revision sequence of the
		// wrapped revision.
		Revision = new CAEXRevisionSequenceEditor(this, Updater, Caex.Revision);
	}

	[Description("A comment giving some information about the revision changes.")]
	[PropertySortOrder(50)]
	public string Comment
	{
		get => Caex.Comment;
		set => Caex.Comment = value;
	}

	[Description(
		"Changes of a source class should lead to a new version of the class with another name. Within the old class, the full path of the new version of the class should be stored in the revision attribute 'NewVersion'.")]
	[PropertySortOrder(20)]
	public string NewVersion
	{
		get => Caex.NewVersion;
		set => Caex.NewVersion = value;
	}

	[Description(
		"Changes of a source class should lead to a new version of the class with another name. Within the new class, the full path of the old version of the class should be stored in the revision attribute 'OldVersion'.")]
	[PropertySortOrder(15)]
	public string OldVersion
	{
		get => Caex.OldVersion;
		set => Caex.OldVersion = value;
	}

	[Description("Organizational information about the state of a revision of the revision.")]
	[PropertySortOrder(60)]
	[TypeConverter(typeof(CAEXHeaderEditor.RevisionTypeConverter))]
	public CAEXRevisionSequenceEditor Revision { get; set; }

	[Description("The date, the revision was created.")]
	[PropertySortOrder(10)]
	public DateTime RevisionDate
	{
		get => Caex.RevisionDate;
		set => Caex.RevisionDate = value;
	}
}
