/*
 * Resolves a template function that turns an entity expression and an attribute key or id into
 * display text for one attribute value. The entity parameter is read as an inline function of the
 * parent template and resolved to an entity. The attribute type is then looked up in the data
 * model, and the entity's stored attribute is formatted by that type's data type and value format.
 * A missing parameter, an unresolvable entity, an unknown type or an absent attribute all yield
 * null.
 */
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.DBLogic;
using System.Collections.Generic;
using PELLERIX.Common;

namespace OBMENO.SMART.ServerFunctions
{
    public class AttributeTemplateFunction : TemplateFunction
    {
        private EntityRenderer _renderer;

        public AttributeTemplateFunction(EntityRenderer renderer)
        {
            _renderer = renderer;
        }

        public override object Resolve(string subFunction, Dictionary<string, string> parameter)
        {
            object res = null;

            // Without an entity parameter nothing is looked up and the result stays null.
            if (parameter.ContainsKey("entity"))
            {
                string inlineFunction = _parentTemplate.ReadInlineFunction(parameter["entity"]);
                if (inlineFunction != null)
                {
                    EntityBase entity = _parentTemplate.ResolveInline(inlineFunction) as EntityBase;
                    if (entity != null)
                    {
                        AttributeType at = null;
                        
                        // A key wins over an id when both are given. The key is looked up among
                        // the fixed attribute types of the entity's inherited entity type.
                        if (parameter.ContainsKey("key"))
                        {
                            string key = parameter["key"];
                            at = DataModel.Instance.GetFixAttributeType(key, entity.InheritEntityType);
                        }
                        else if (parameter.ContainsKey("id"))
                        { 
                            long id = 0;
                            // An id that does not parse as a long leaves the type null, so the
                            // result is null.
                            if (long.TryParse(parameter["id"], out id))
                            {
                                at = DataModel.Instance.AttributeTypes.Get(id);
                            }
                        }

                        if (at != null)
                        {
                            Attribute a = entity.GetAttributeLow(at.AttributeTypeID);
                            if (a != null)
                            {
                                switch (at.DataType)
                                {
                                    case AttributeDataTypes.adtIntegerArray:
                                    case AttributeDataTypes.adtInteger:
                                        // Boolean-formatted integers print Ja only for exactly 1.
                                        // Any other stored value, such as 0 or 2, prints Nein, and
                                        // an empty value prints an empty string.
                                        if (at.ValueFormat == AttributeValueFormats.avfBoolean)
                                        {
                                            res = a.IntAttribute.HasValue ? a.IntAttribute.Value == 1 ? "Ja" : "Nein" : "";
                                        }
                                        else
                                        {
                                            res = a.IntAttribute.HasValue ? a.IntAttribute.Value.ToString() : "";
                                        }
                                        break;
                                    case AttributeDataTypes.adtText:
                                    case AttributeDataTypes.adtStringList:
                                        // Text is returned as stored, which may itself be null.
                                        res = a.TextAttribute;
                                        break;
                                    case AttributeDataTypes.adtDateTime:
                                    case AttributeDataTypes.adtTimestampOffsetList:
                                        // Presence is checked on the stored value, but the output
                                        // comes from its local-time form. The date format prints
                                        // two-digit day and month and a four-digit year separated
                                        // by dots. Any other format uses the default
                                        // culture-dependent date and time string.
                                        if (a.DateTimeAttribute.HasValue)
                                        {
                                            if (at.ValueFormat == AttributeValueFormats.avfDate)
                                            {
                                                res = a.DateTimeAttributeLocal.Value.ToString("dd.MM.yyyy");
                                            }
                                            else
                                            {
                                                res = a.DateTimeAttributeLocal.Value.ToString();
                                            }
                                        }
                                        break;
                                    case AttributeDataTypes.adtDouble:
                                    case AttributeDataTypes.adtIntegerList:
                                        // The nullable double's own ToString is used, so the
                                        // number follows the current culture's default formatting.
                                        res = a.DoubleAttribute.HasValue ? a.DoubleAttribute.ToString() : "";
                                        break;
                                    // Other data types, such as entity references, leave the
                                    // result null.
                                    default:
                                        break;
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
