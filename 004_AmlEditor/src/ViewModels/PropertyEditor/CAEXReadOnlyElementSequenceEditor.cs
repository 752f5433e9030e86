/*
 * Presents the elements returned by a query delegate as a read-only list of property editors, one
 * editor per element. The caller supplies the initial editors, and UpdateCollection rebuilds the
 * list by running the query again. Each new editor comes from EDITTYPE's constructor that takes
 * (PropertyEditorUpdater, OBJECTTYP), found by reflection. The list expands itself only when a
 * rebuild fills a list that was empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.PropertyEditor;

public class CAEXReadOnlyElementSequenceEditor<EDITTYPE, OBJECTTYP> : CAEXCollectionBase<EDITTYPE>, System.Collections.IList
	where EDITTYPE : CAEXPropertyEditor, new()
	where OBJECTTYP : CAEXWrapper
{
	private readonly Func<IEnumerable<OBJECTTYP>> _sequenceQuery;

	public CAEXReadOnlyElementSequenceEditor(
		PropertyEditorUpdater updater,
		Func<IEnumerable<OBJECTTYP>> queryValues,
		IEnumerable<EDITTYPE> initialList,
		string name) : base(updater, initialList)
	{
		Name = name;
		_sequenceQuery = queryValues;
		// Owner comes from the first element the query yields, so the query runs once here; Owner
		// is null when the query yields nothing.
		Owner = _sequenceQuery().FirstOrDefault()?.Owner;
	}

	bool System.Collections.IList.IsReadOnly => IsReadOnly;

	protected bool IsReadOnly => true;

	protected virtual EDITTYPE CreateEditor(PropertyEditorUpdater updater, OBJECTTYP caexObject)
	{
		var editor = new EDITTYPE
		{
			CAEXObject = caexObject,
			Updater = updater
		};

		return editor;
	}

	public override string Name { get; }

	/// <summary>
	/// Which changed elements (by tag name) make the list rebuild; null rebuilds on every change.
	/// </summary>
	public Func<string, bool> UpdateCondition { get; set; }

	public override void UpdateCollection()
	{
		IsUpdating = true;

		// Remembers whether the list had items before clearing, so that IsExpanded is forced on
		// only when a rebuild takes the list from empty to filled.
		var val = Count > 0;

		Clear();

		var caexEditor = typeof(EDITTYPE);
		// If EDITTYPE has no public constructor with exactly these two parameter types, ctor is
		// null and the list stays empty after Clear.
		var ctor = caexEditor.GetConstructor(new[] { typeof(PropertyEditorUpdater), typeof(OBJECTTYP) });

		if (ctor != null)
		{
			// Null elements are dropped before any editor is constructed.
			var result = _sequenceQuery().Where(e => e != null).Select(element => ctor.Invoke(new object[] { Updater, element })).ToList();

			if (result.Count > 0)
			{
				foreach (var item in result)
				{
					Add(item as EDITTYPE);
				}

				if (!val)
				{
					IsExpanded = true;
				}
			}
		}

		IsUpdating = false;

		base.UpdateCollection();
	}

	public override void UpdateItem()
	{
		// Per-item refresh does nothing here; contents change only through UpdateCollection.
		return;
	}
}
