/*
 * Exposes a CAEX object's ID in the property grid and validates it. Setting the ID to the text
 * "NewGuid", which is also the declared default, stores a freshly generated GUID instead. The
 * column indexer returns an error text for the ID column and defers every other column to the base
 * editor.
 */
using Aml.Engine.CAEX;
using System;
using System.ComponentModel;
using Aml.Engine.CAEX.Commands;
using Aml.Engine.AutomationComponents;
using Aml.Engine.Services;
using Aml.Engine.Services.Interfaces;
using Aml.Editor.Services.Interfaces;
using Infragistics.Controls.Editors;

namespace Aml.Editor.ViewModels.PropertyEditor;

[CategorySortOrder("Identification", 40)]
public class CAEXObjectEditor : CAEXPropertyEditor
{
    [Category("Identification")]

    [Description("Optional attribute that describes a unique identifier of the CAEX object. For InternalElement, SystemUnitClass and ExternalInterface objects, the Editor always assigns an ID. The present standard recommends the identification of InternalElements and External-Interfaces by means of GUIDs. The AutomationML Editor and the AMLEngine follow this recommendation. Every reference to an object instance (either InternalElement or ExternalInterface) shall use the 'ID' value of the object instance. ")]
    [DefaultValue("NewGuid")]
    [Browsable(true)]
    public string ID
    {
        get => CaexObject.ID;
        set
        {
            // The "D" format gives 32 hex digits in five hyphen-separated groups, 36 characters in
            // all.
            CaexObject.ID = value == "NewGuid" ? Guid.NewGuid().ToString("D") : value;
            RaisePropertyChanged("ID");
        }
    }

    private CAEXObject CaexObject => CAEXObject as CAEXObject;

    public override string this[string columnName]
    {
        get
        {
            if (columnName == "ID")
            {
                // An empty ID is an error only for internal elements and external interfaces;
                // other objects accept it with an empty message.
                if (string.IsNullOrEmpty(ID))
                {
                    if (CaexObject is InternalElementType or ExternalInterfaceType)
                    {
                        return $"An {CaexObject.Node.Name.LocalName} shall have an ID. ";
                    }
                }

                if (string.IsNullOrEmpty(ID)) return "";

                // Without a registered validator, or with a null result, no error is shown;
                // otherwise the second tuple item holds the message.
                var valid = ServiceLocator.GetService<IValidator>()?.IDValidation(CaexObject, ID);

                return valid is null ? "" : valid.Value.Item2;
            }
            return base[columnName];
        }
    }

    protected override void Init()
    {
        
    }

    public override string ToString()
    {
        return CaexObject?.Name ?? "";
    }

    public CAEXObjectEditor()
    { }

    public CAEXObjectEditor(PropertyEditorUpdater updater, CAEXObject caex)
        : base(updater, caex)
    { }
}
