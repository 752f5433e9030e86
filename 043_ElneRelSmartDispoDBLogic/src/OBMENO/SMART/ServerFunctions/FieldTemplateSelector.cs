/*
 * Resolves a template function that picks the name of the sub-template used to display one form
 * field. The field parameter is resolved through the parent template to a form field. Containers
 * and static text are handled first; after that, the field's attribute type decides by data type,
 * value format, referenced entity type and the field's select mode. The result is a template name
 * string, or null when the field cannot be resolved, has no attribute type or its data type has no
 * case here.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System.Collections.Generic;
using PELLERIX.Common;

namespace OBMENO.SMART.ServerFunctions
{
    public class FieldTemplateSelector : TemplateFunction
    {
        public FieldTemplateSelector()
        {
        }

        public override object Resolve(string subFunction, Dictionary<string, string> parameter)
        {
            object res = null;

            if (parameter.ContainsKey("field"))
            {
                string inlineFunction = _parentTemplate.ReadInlineFunction(parameter["field"]);
                if (inlineFunction != null)
                {
                    FormField ff = _parentTemplate.ResolveInline(inlineFunction) as FormField;
                    if (ff != null)
                    {
                        // Container and static text checks come before the attribute type, so such
                        // fields get their template even without an attribute type.
                        if (ff.IsContainer)
                        {
                            return "FormViewerFieldSet";
                        }
                        else if (ff.ConfigObject.ContainerType == FormFieldConfigContainerType.ctStaticText)
                        {
                            return "FormViewerField_StaticText";
                        }

                        if (ff.AttributeType != null)
                        {
                            AttributeType a = ff.AttributeType;
                            // For anonymous attribute types, the value format and entity type come
                            // from the form field's configuration overrides, and a missing value
                            // format is treated as not set. Named types use their own values. For
                            // example, an anonymous integer attribute with a boolean override
                            // resolves to FormViewerField_Boolean.
                            AttributeValueFormats vf = a.IsAnonym ? (ff.ConfigObject.ValueFormatOverride.HasValue ? ff.ConfigObject.ValueFormatOverride.Value : AttributeValueFormats.avfNotSet) : a.ValueFormat;
                            EntityTypes? det = a.IsAnonym ? ff.ConfigObject.DataEntityTypeOverride : a.DataEntityType;
                            switch (a.DataType)
                            {
                                case AttributeDataTypes.adtDateTime:
                                    // Any value format other than date, including not set, selects
                                    // the date-and-time template.
                                    if (vf == AttributeValueFormats.avfDate)
                                    {
                                        return "FormViewerField_DateTime_Date";
                                    }
                                    else
                                    {
                                        return "FormViewerField_DateTime_DateTime";
                                    }
                                case AttributeDataTypes.adtDouble:
                                    // Doubles, integers and texts in select mode share the same
                                    // select template.
                                    if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.smSelect)
                                    {
                                        return "FormViewerField_SelectRadioMulti_Select";
                                    }
                                    else
                                    {
                                        return "FormViewerField_Double";
                                    }
                                case AttributeDataTypes.adtEntity:
                                    // Entity references to documents show as a signature in
                                    // signature select mode and as a file otherwise. References to
                                    // any other or unknown entity type use the entity template.
                                    if (det != null && det == EntityTypes.etDocument)
                                    {
                                        if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.emSignature)
                                        {
                                            return "FormViewerField_Signature";
                                        }
                                        else
                                        {
                                            return "FormViewerField_File";
                                        }
                                    }
                                    else
                                    {
                                        return "FormViewerField_Entity";
                                    }
                                case AttributeDataTypes.adtInteger:
                                    // The boolean value format is tested before any select mode,
                                    // so a boolean field in select mode still uses the boolean
                                    // template. The select, radio and tristate modes follow, and
                                    // any other mode falls back to the plain integer template.
                                    if (vf == AttributeValueFormats.avfBoolean)
                                    {
                                        return "FormViewerField_Boolean";
                                    }
                                    else if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.smSelect)
                                    {
                                        return "FormViewerField_SelectRadioMulti_Select";
                                    }
                                    else if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.smRadio)
                                    {
                                        return "FormViewerField_SelectRadioMulti_Radio";
                                    }
                                    else if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.smTristate)
                                    {
                                        return "FormViewerField_SelectRadioMulti_Tristate";
                                    }
                                    else
                                    {
                                        return "FormViewerField_Integer";
                                    }
                                case AttributeDataTypes.adtText:
                                    if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.smSelect)
                                    {
                                        return "FormViewerField_SelectRadioMulti_Select";
                                    }
                                    else
                                    {
                                        return "FormViewerField_Text";
                                    }
                                case AttributeDataTypes.adtIntegerArray:
                                    // Integer arrays use the multi-select template only in
                                    // multi-select mode and otherwise display as a list.
                                    if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.smMultiSelect)
                                    {
                                        return "FormViewerField_SelectRadioMulti_MultiSelect";
                                    }
                                    else
                                    {
                                        return "FormViewerField_List";
                                    }
                                case AttributeDataTypes.adtIntegerList:
                                case AttributeDataTypes.adtStringList:
                                case AttributeDataTypes.adtTimestampOffsetList:
                                    return "FormViewerField_List";
                                case AttributeDataTypes.adtStringListReferences:
                                    // String list references to documents use the edit-picture
                                    // template in edit-picture mode, the same mode the edit
                                    // picture function requires, and the file list template
                                    // otherwise.
                                    if (det != null && det == EntityTypes.etDocument)
                                    {
                                        if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.smEditPicture)
                                        {
                                            return "FormViewerField_EditPicture";
                                        }
                                        else
                                        {
                                            return "FormViewerField_FileList";
                                        }
                                    }
                                    else
                                    {
                                        return "FormViewerField_List";
                                    }
                            }
                        }
                    }
                }
            }

            // Reached when the field is missing or unresolvable, has no attribute type, or its
            // data type has no case above.
            return res;
        }
    }
}
