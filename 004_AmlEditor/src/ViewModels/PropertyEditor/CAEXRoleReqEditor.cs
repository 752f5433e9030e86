/*
 * Adds the base role class reference path to the header editor's properties, reading and writing
 * it directly on the wrapped RoleRequirementsType, and labels itself "RoleRequirements".
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using Aml.Engine.CAEX;
using Infragistics.Controls.Editors;

namespace Aml.Editor.ViewModels.PropertyEditor;

[CategorySortOrder("Information", 10)]
[CategorySortOrder("Source", 20)]
[CategorySortOrder("Versioning", 30)]
[CategorySortOrder("Identification", 40)]
[CategorySortOrder("Relations", 50)]
public class CAEXRoleReqEditor : CAEXHeaderEditor
{
	public CAEXRoleReqEditor(ICAEXWrapper caex, HashSet<(XElement, string)> expansions) : base(caex, expansions)
	{
	}

	[Category("Relations")]
	[DisplayName("Role reference")]
	[Description("Stores the reference of a RoleRequirement to a class or instance definition. References contain the full path information.")]
	public string RefBaseRoleClassPath
	{
		get => Caex.RefBaseRoleClassPath;
		set => Caex.RefBaseRoleClassPath = value;
	}

	/// <summary>
	/// Null when the wrapped object is not a RoleRequirementsType; RefBaseRoleClassPath then throws
	/// NullReferenceException on both get and set.
	/// </summary>
	protected RoleRequirementsType Caex => CAEXObject as RoleRequirementsType;

	public override string ToString()
	{
		return "RoleRequirements";
	}
}
