/*
 * Builds the relations view for one selected CAEX object. Depending on the object's runtime type,
 * it shows read-only lists of mirrors, internal links, base classes, instances and derived
 * classes, plus the master object's name, which can be edited. The constructor passes each list
 * its query method twice: once as the refresh delegate and once to build the initial editors, so
 * every query runs during construction. IsVisible hides any list that is null or empty. The
 * indexer validates the master's name, and the Instances list gets a condition that ties its
 * rebuilds to specific element tag names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Services;
using Infragistics.Controls.Editors;

namespace Aml.Editor.ViewModels.PropertyEditor;

[CategorySortOrder("Instance-Instance", 40)]
[CategorySortOrder("Relations", 50)]
[CategorySortOrder("Class-Class", 60)]
public sealed class CAEXRelationEditor : CAEXPropertyEditor
{
	/// <summary>
	/// Master of a mirror object, set only when the wrapped object implements IMirror; while it is
	/// null, Master is hidden, reads null and ignores writes.
	/// </summary>
	private readonly CAEXObject _master;

	/// <summary>
	/// Wrapper for Xml update
	/// </summary>
	[RefreshProperties(RefreshProperties.All)]
	public CAEXRelationEditor(ICAEXWrapper caex, HashSet<(XElement, string)> expansions) : base(new PropertyEditorUpdater(expansions), caex)
	{
		// Every list starts null and only those matching the object's type are built below;
		// IsVisible treats null the same as empty.
		InternalLinksToElement = null;
		InheritanceRelations = null;
		Instances = null;
		DerivedClasses = null;
		_master = null;

		if (caex is IMirror mirror)
		{
			_master = mirror.Master;

			// Only a master object gets a Mirrors list; a mirror shows its Master name instead.
			if (mirror.IsMaster)
			{
				// The three arms differ only in display name; any other IMirror type leaves
				// Mirrors null.
				Mirrors = mirror switch
				{
					InternalElementType => new CAEXReadOnlyElementSequenceEditor<CAEXObjectEditor, CAEXObject>
					(
						Updater,
						GetMirrors,
						GetMirrors().Select(il => new CAEXObjectEditor(Updater, il)),
						"InternalElement"
					),

					ExternalInterfaceType => new CAEXReadOnlyElementSequenceEditor<CAEXObjectEditor, CAEXObject>
					(
						Updater,
						GetMirrors,
						GetMirrors().Select(il => new CAEXObjectEditor(Updater, il)),
						"ExternalInterface"
					),

					AttributeType => new CAEXReadOnlyElementSequenceEditor<CAEXObjectEditor, CAEXObject>
					(
						Updater,
						GetMirrors,
						GetMirrors().Select(il => new CAEXObjectEditor(Updater, il)),
						"Attribute"
					),

					_ => null
				};
			}
		}

		// Only the first matching case runs, so an InternalElement or ExternalInterface gets
		// internal links but never the class lists below.
		switch (caex)
		{
			case InternalElementType or ExternalInterfaceType:
				{
					InternalLinksToElement =
						new CAEXReadOnlyElementSequenceEditor<CAEXInternalLinkEditor, InternalLinkType>
						(
							Updater,
							GetRelatedLinks,
							GetRelatedLinks().Select(il => new CAEXInternalLinkEditor(Updater, il)),
							"InternalLink"
						)
						{
							IsExpanded = true
						};

					break;
				}
			// Objects with a base-class reference get three lists: base classes, instances and
			// derived classes.
			case IClassWithBaseClassReference iCaex:
				{
					InheritanceRelations = new CAEXReadOnlyElementSequenceEditor<CAEXClassReferenceEditor, CAEXObject>
					(
						Updater,
						GetClassHierarchy,
						GetClassHierarchy().Select(iclass => new CAEXClassReferenceEditor(Updater, iclass)),
						caex.TagName
					);

					if (InheritanceRelations.Count > 0)
					{
						InheritanceRelations.IsExpanded = true;
					}

					// Instances is the only list whose UpdateCondition is set, further down once
					// the switch is done.
					Instances =
						new CAEXReadOnlyElementSequenceEditor<CAEXInstanceEditor, CAEXBasicObject>
						(
							Updater,
							GetRelatedInstances,
							GetRelatedInstances().Select(iclass => new CAEXInstanceEditor(Updater, iclass)),
							caex.TagName
						);

					DerivedClasses =
						new CAEXReadOnlyElementSequenceEditor<CAEXInstanceEditor, CAEXBasicObject>
						(
							Updater,
							GetDerivedClasses,
							GetDerivedClasses().Select(iclass => new CAEXInstanceEditor(Updater, iclass)),
							caex.TagName
						)
						{
							IsExpanded = true
						};

					InheritanceRelations.IsExpanded = true;
					break;
				}
		}

		if (Instances != null)
		{
			Instances.UpdateCondition = InstanceUpdateCondition;
		}
	}

	public override string this[string columnName]
	{
		get
		{
			// For "Master", ValidateName checks the master's current name, and the result is an
			// empty string when there is no master; other columns fall through to the base
			// validation.
			var error = columnName switch
			{
				"Master" => _master != null ? ValidateName(_master, Master) : "",
				_ => base[columnName]
			};

			return error;
		}
	}

	internal override bool IsVisible(string propertyName)
	{
		// Each list property is shown only while it holds at least one editor, and Master only for
		// a mirror.
		var result = propertyName switch
		{
			"Mirrors" => (Mirrors?.Count ?? 0) > 0,

			"Master" => _master != null,

			"InternalLinksToElement" => (InternalLinksToElement?.Count ?? 0) > 0,

			"InheritanceRelations" => (InheritanceRelations?.Count ?? 0) > 0,

			"Instances" => (Instances?.Count ?? 0) > 0,

			"DerivedClasses" => (DerivedClasses?.Count ?? 0) > 0,

			_ => base.IsVisible(propertyName)
		};

		return result;
	}

	protected override void Init()
	{
	}

	[Category("Class-Class")]
	[PropertySortOrder(12)]
	[DisplayName("Derived Classes")]
	[TypeConverter(typeof(ListTypeConverter))]
	[Browsable(true)]
	[Description("The inheritance tree, showing all derived classes of the selected CAEX object.")]
	public CAEXReadOnlyElementSequenceEditor<CAEXInstanceEditor, CAEXBasicObject> DerivedClasses { get; }

	[Category("Class-Class")]
	[PropertySortOrder(10)]
	[ReadOnly(true)]
	[DisplayName("Base classes")]
	[TypeConverter(typeof(ClassTypeConverter))]
	[Browsable(true)]
	[Description("The inheritance tree, showing all base classes of the selected CAEX object.")]
	public CAEXReadOnlyElementSequenceEditor<CAEXClassReferenceEditor, CAEXObject> InheritanceRelations { get; }

	[Category("Class-Instance")]
	[PropertySortOrder(21)]
	[TypeConverter(typeof(ListTypeConverter))]
	[Browsable(true)]
	[Description("All identified Instances of the selected CAEX object, which is either a CAEX class or a CAEX Attribute type.")]
	public CAEXReadOnlyElementSequenceEditor<CAEXInstanceEditor, CAEXBasicObject> Instances { get; set; }

	[Category("Instance-Instance")]
	[PropertySortOrder(0)]
	[ReadOnly(true)]
	[DisplayName("Internal Links")]
	[TypeConverter(typeof(ListTypeConverter))]
	[Browsable(true)]
	[Description("All identified InternalLinks, which contains the selected object as an instance.")]
	public CAEXReadOnlyElementSequenceEditor<CAEXInternalLinkEditor, InternalLinkType> InternalLinksToElement { get; }

	[Category("Instance-Instance")]
	[PropertySortOrder(10)]
	[Browsable(true)]
	[Description("The identified master object of the selected CAEX object. The selected CAEX object is a mirror.")]
	public string Master
	{
		// Reads null when the selected object is not a mirror.
		get => _master?.Name;
		set
		{
			if (_master == null)
			{
				return;
			}

			// Renames the master element itself, not the selected mirror, and then raises the
			// change notification for Master.
			_master.Name = value;
			RaisePropertyChanged();
		}
	}

	[Category("Instance-Instance")]
	[PropertySortOrder(11)]
	[TypeConverter(typeof(ListTypeConverter))]
	[Browsable(true)]
	[Description("All identified mirror objects of the selected CAEX object.")]
	public CAEXReadOnlyElementSequenceEditor<CAEXObjectEditor, CAEXObject> Mirrors { get; set; }

	/// <summary>
	/// Inherits Instances of classWithInstance.
	/// Descend the document and find all inheriting instances.
	/// </summary>
	private static IEnumerable<CAEXBasicObject> GetRelatedInstances(CAEXObject classWithInstance)
	{
		// Needs a loaded document and returns an empty sequence without one. It finds every
		// element that references this class's CAEX path and keeps only non-null objects that are
		// neither revisions nor base-class-referencing types, which leaves the instances.
		if (MainViewModel.Instance.CAEXDocument != null && classWithInstance is IClassWithBaseClassReference)
		{
			// refBaseClassPath based classes
			return ServiceLocator.QueryService.ElementsWithCAEXPathReference(MainViewModel.Instance.CAEXDocument.CAEXFile,
				classWithInstance.CAEXPath())
				.Where(
					c =>
						c.CaexObject != null
						&& c.CaexObject is not RevisionType
						&& c.CaexObject is not IClassWithBaseClassReference)
				.Select(c => c.CaexObject);
		}

		return Enumerable.Empty<CAEXObject>();
	}

	/// <summary>
	/// Seeks the inheritance relation.
	/// </summary>
	/// <returns>The inheritance relation.</returns>
	private IEnumerable<CAEXObject> GetClassHierarchy()
	{
		if (CAEXObject is IClassWithBaseClassReference iclass)
		{
			// Skip(1) drops the first entry of GetReferenceHierarchy, and OfType discards entries
			// that are not CAEXObject.
			return iclass.GetReferenceHierarchy().OfType<CAEXObject>().Skip(1);
		}

		return Enumerable.Empty<CAEXObject>();
	}

	/// <summary>
	/// Seeks the down hierarchy.
	/// </summary>
	/// <returns>The classes derived from the selected class.</returns>
	private IEnumerable<CAEXBasicObject> GetDerivedClasses()
	{
		// Derived classes are the elements that reference this class's path and themselves carry a
		// base-class reference, which is the opposite filter to GetRelatedInstances. This path
		// reads MainViewModel.Instance.CAEXDocument without a null check, so a document must be
		// loaded.
		if (CAEXObject is IClassWithBaseClassReference)
		{
			if (CAEXObject is CAEXObject caexObject)
			{
				return ServiceLocator.QueryService.ElementsWithCAEXPathReference(MainViewModel.Instance.CAEXDocument.CAEXFile,
					caexObject.CAEXPath())
					.Where(
						c =>
							c.CaexObject is IClassWithBaseClassReference)
					.Select(c => c.CaexObject);
			}
		}

		return Enumerable.Empty<CAEXObject>();
	}

	/// <summary>
	/// Mirrors are looked up per element kind; any other type has none.
	/// </summary>
	private IEnumerable<CAEXObject> GetMirrors()
	{
		return CAEXObject switch
		{
			InternalElementType iel => ServiceLocator.QueryService.InternalElementMirrors(iel),
			ExternalInterfaceType ifc => ServiceLocator.QueryService.ExternalInterfaceMirrors(ifc),
			AttributeType atr => ServiceLocator.QueryService.AttributeMirrors(atr),
			_ => Enumerable.Empty<CAEXObject>()
		};
	}

	/// <summary>
	/// Seeks the InstanceHierarchy relation.
	/// </summary>
	/// <returns>The InstanceHierarchy relation.</returns>
	private IEnumerable<CAEXBasicObject> GetRelatedInstances()
	{
		// Both type tests must pass; otherwise the result is empty.
		if (CAEXObject is not IClassWithBaseClassReference iClassWithInstance || CAEXObject is not CAEXObject classWithInstance)
		{
			return Enumerable.Empty<CAEXObject>();
		}

		// Gathers the instances of this class and of every class that AllClassReferencesDeep
		// returns. For example, class A with derived classes B and C gives instances(A), then B's,
		// then C's. The deep class lookup runs here, but Concat is lazy, so each per-class
		// instance query runs only when the result is enumerated. The cast requires the query
		// service to be a LookupService at runtime; otherwise it throws InvalidCastException.
		var instances = GetRelatedInstances(classWithInstance);
		foreach (CAEXObject derivedClass in ((LookupService)ServiceLocator.QueryService).AllClassReferencesDeep(MainViewModel.Instance.CAEXDocument,
			classWithInstance.CAEXPath()))
		{
			instances = instances.Concat(GetRelatedInstances(derivedClass));
		}

		return instances;
	}

	/// <summary>
	/// Links are found per target kind: InternalElements and ExternalInterfaces each have their own
	/// query, and any other type yields none.
	/// </summary>
	private IEnumerable<InternalLinkType> GetRelatedLinks()
	{
		return CAEXObject switch
		{
			InternalElementType b => ServiceLocator.QueryService.InternalLinksToElement(b),
			ExternalInterfaceType elementInterface => ServiceLocator.QueryService.InternalLinksToInterface(elementInterface),
			_ => Enumerable.Empty<InternalLinkType>()
		};
	}

	/// <summary>
	/// Maps the class kind to the tag names that count as relevant changes. For example, for a
	/// SystemUnitFamilyType only "InternalElement" returns true; for a RoleFamilyType, either
	/// "RoleRequirements" or "SupportedRoleClass" does; any other object type returns false for
	/// every name.
	/// </summary>
	private bool InstanceUpdateCondition(string name)
	{
		return CAEXObject switch
		{
			SystemUnitFamilyType => name == "InternalElement",
			RoleFamilyType => name is "RoleRequirements" or "SupportedRoleClass",
			InterfaceFamilyType => name == "ExternalInterface",
			AttributeFamilyType => name == "AttributeType",
			_ => false
		};
	}

	public class ClassTypeConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Shows the same fixed caption whatever the value or destination type.
			return "Inheritance tree";
		}
	}

	public class ListTypeConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// For a list of 3 editors this gives "Count (3)", and for null "Count (0)"; a non-null
			// value that is not an IList throws InvalidCastException.
			return value is not null ? $"Count ({((System.Collections.IList)value).Count})" : "Count (0)";
		}
	}
}
