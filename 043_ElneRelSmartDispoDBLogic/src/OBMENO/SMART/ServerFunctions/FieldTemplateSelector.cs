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
                        if (ff.IsContainer)
                        {
                            return "FormViewerFieldSet";
                        }
                        else if (ff.ConfigObject.ContainerType == FormFieldConfigContainerType.StaticText)
                        {
                            return "FormViewerField_StaticText";
                        }

                        if (ff.AttributeType != null)
                        {
                            AttributeType a = ff.AttributeType;
                            AttributeValueFormats vf = a.IsAnonym ? (ff.ConfigObject.ValueFormatOverride.HasValue ? ff.ConfigObject.ValueFormatOverride.Value : AttributeValueFormats.None) : a.ValueFormat;
                            EntityTypes? det = a.IsAnonym ? ff.ConfigObject.DataEntityTypeOverride : a.DataEntityType;
                            switch (a.DataType)
                            {
                                case AttributeDataTypes.DateTime:
                                    if (vf == AttributeValueFormats.Date)
                                    {
                                        return "FormViewerField_DateTime_Date";
                                    }
                                    else
                                    {
                                        return "FormViewerField_DateTime_DateTime";
                                    }
                                case AttributeDataTypes.Double:
                                    if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.Select)
                                    {
                                        return "FormViewerField_SelectRadioMulti_Select";
                                    }
                                    else
                                    {
                                        return "FormViewerField_Double";
                                    }
                                case AttributeDataTypes.Entity:
                                    if (det != null && det == EntityTypes.Document)
                                    {
                                        if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.Signature)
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
                                case AttributeDataTypes.Integer:
                                    if (vf == AttributeValueFormats.Boolean)
                                    {
                                        return "FormViewerField_Boolean";
                                    }
                                    else if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.Select)
                                    {
                                        return "FormViewerField_SelectRadioMulti_Select";
                                    }
                                    else if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.Radio)
                                    {
                                        return "FormViewerField_SelectRadioMulti_Radio";
                                    }
                                    else if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.TriState)
                                    {
                                        return "FormViewerField_SelectRadioMulti_Tristate";
                                    }
                                    else
                                    {
                                        return "FormViewerField_Integer";
                                    }
                                case AttributeDataTypes.Text:
                                    if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.Select)
                                    {
                                        return "FormViewerField_SelectRadioMulti_Select";
                                    }
                                    else
                                    {
                                        return "FormViewerField_Text";
                                    }
                                case AttributeDataTypes.IntegerArray:
                                    if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.CheckBox)
                                    {
                                        return "FormViewerField_SelectRadioMulti_MultiSelect";
                                    }
                                    else
                                    {
                                        return "FormViewerField_List";
                                    }
                                case AttributeDataTypes.IntegerList:
                                case AttributeDataTypes.StringList:
                                case AttributeDataTypes.TimestampOffsetList:
                                    return "FormViewerField_List";
                                case AttributeDataTypes.StringListReferences:
                                    if (det != null && det == EntityTypes.Document)
                                    {
                                        if (ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.EditPicture)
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

            return res;
        }
    }
}
