using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Infragistics.Controls.Editors;

namespace Aml.Editor.ViewModels.PropertyEditor;

/// <summary>
/// Viewmodel class for HeaderEditor class on GUI for ease of access within GUI Component
/// This class is a subclass of CAEXObjectHeaderEditor class
/// </summary>
[CategorySortOrder("Information", 10)]
[CategorySortOrder("Source", 20)]
[CategorySortOrder("Versioning", 30)]
[CategorySortOrder("Identification", 40)]
[CategorySortOrder("Relations", 50)]
public class CAEXAttributeHeaderEditor : CAEXObjectHeaderEditor
{
    /// <summary>
    /// Constructor that passes the CAEXAttributeEditors model object to the parent class CAEXObjectHeaderEditor class to 
    /// instantiate and initiallize new CAEXObjectHeaderEditor object with the currently selected attribute
    /// </summary>
    public CAEXAttributeHeaderEditor(AttributeType attribute,HashSet<(XElement, string)> expansions) : base(attribute,expansions)
    {
    }

    /// <summary>
    /// Get the attribute in CAEXAttributeEditors class of the model
    /// </summary>
    private AttributeType Attribute => (AttributeType)CAEXObject;

    /// <summary>
    ///  Property to get or set the attribute type reference of the CAEXAttributeEditors on the Header editor view
    /// </summary>
    [Category("Relations")]
    [DisplayName("Attribute type reference")]
    [Browsable(true)]
    [Description(
        "Stores the reference to an Attribute Type. References contain the full path to the referred attribute type object.")]
    public string RefAttributeType
    {
        // Writing stores the raw path string; whether it resolves is checked by the indexer below.
        get => Attribute.RefAttributeType;
        set => Attribute.RefAttributeType = value;
    }

    /// <summary>
    /// Gets the error for the current object being edited.
    /// </summary>	
    public override string this[string columnName]
    {
        get
        {
            // Only the type reference column is checked here; all other columns fall through to
            // the base.
            if (columnName == "RefAttributeType")
            {
                // A mirror attribute takes its type from its master, so only a missing master is
                // reported.
                if (Caex is AttributeType attType && attType.IsMirror)
                {
                    if (attType.Master == null)
                        return "Master Attribute not found";
                }
                else
                {
                    // A reference can only be resolved inside a document, so a detached attribute
                    // is reported first.
                    if (Caex.CAEXDocument() == null)
                        return "Document not found";

                    // An empty reference is allowed, and so is an alias reference to the document
                    // schema; only a non-alias path that resolves to no attribute type is an
                    // error.
                    if (!string.IsNullOrEmpty(RefAttributeType) &&
                        !RefAttributeType.IsReferenceWithAlias(Caex.CAEXDocument().Schema) &&
                        Attribute.AttributeTypeReference == null)
                        return "Attribute type not found";
                }
            }

            return base[columnName];
        }
    }
}
