/*
 * Resolves a template function that turns one report table cell into display text according to its
 * column's data type and format. The cell, table and index parameters are each converted by a
 * private helper that either resolves inline functions of the parent template or parses literals.
 * The column at the index then decides how the cell's typed value is printed. Missing parameters,
 * wrong types, an out-of-range index or an empty cell value all give an empty string rather than
 * null.
 */
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.BusinessObjects.Report;
using ElneRel.SmartDispo.DBLogic;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PELLERIX.Common;

namespace OBMENO.SMART.ServerFunctions
{
    public class FormatCellTemplateFunction : TemplateFunction
    {
        public FormatCellTemplateFunction()
        {
        }

        /// <summary>
        /// Turns a raw parameter string into a value, trying the forms in a fixed order. A string
        /// starting with { is one inline function; any other string containing { has its inlines
        /// expanded. A string wrapped in single quotes loses the quotes; a string with a dot is
        /// tried as a double, then as a long, then as a bool. So 'abc' gives abc, 2.5 gives a
        /// double, 3 gives long 3, true gives a bool and 1.2.3 stays a string. Null or empty input
        /// is returned unchanged.
        /// </summary>
        private object ResolveInline(string value, Template2 tmpl)
        {
            if (!String.IsNullOrEmpty(value)) 
            {
                if (value[0] == '{')
                {
                    return tmpl.ResolveInline(tmpl.ReadInlineFunction(value));
                }
                else if (value.Contains('{'))
                {
                    return tmpl.ResolveInlines(value);
                }
                else if (value[0] == '\'' && value[value.Length - 1] == '\'')
                {
                    return value.Substring(1, value.Length - 2);
                }
                else if(value.Contains('.'))
                {
                    double r = 0; 
                    // The invariant culture makes the dot the decimal separator whatever the
                    // server culture is. A failed parse falls through to the long and bool
                    // attempts.
                    if(double.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, NumberFormatInfo.InvariantInfo, out r)) 
                    {
                        return r;
                    }                    
                }

                long l = 0; 
                if (long.TryParse(value, out l) ) 
                {
                    return l;
                }

                bool b = false; 
                if (bool.TryParse(value, out b)) 
                {
                    return b;
                }
            }

            return value;
        }

        public override object Resolve(string subFunction, Dictionary<string, string> parameter)
        {
            string res = "";

            if (parameter.ContainsKey("cell") && parameter.ContainsKey("table") && parameter.ContainsKey("index"))
            {
                object vcell = ResolveInline(parameter["cell"], _parentTemplate);
                object vtable = ResolveInline(parameter["table"], _parentTemplate);
                object vindex = ResolveInline(parameter["index"], _parentTemplate);

                Cell cell = vcell as Cell;
                if (cell != null)
                {
                    Table table = vtable as Table;
                    // A literal index arrives as a long from the helper, while an inline function
                    // may yield an int. Both are accepted, and any other type gives an empty
                    // result.
                    if (table != null && (vindex is int || vindex is long))
                    {
                        long index = Convert.ToInt64(vindex);
                        // The bounds check comes before the int cast, so out-of-range longs never
                        // reach the column list.
                        if (index >= 0 && index < table.Columns.Count)
                        {
                            Column col = table.Columns[(int)index];

                            switch (col.DataType)
                            {
                                case ColumnType.DateTime:
                                    if (cell.DateTimeValue.HasValue)
                                    {
                                        // Date-only columns print day.month.year; all other
                                        // formats add hours and minutes in 24-hour form.
                                        if (col.FormatType == ColumnFormatType.DateTimeDate)
                                        {
                                            res = cell.DateTimeValue.Value.ToString("dd.MM.yyyy");
                                        }
                                        else
                                        {
                                            res = cell.DateTimeValue.Value.ToString("dd.MM.yyyy HH:mm");
                                        }
                                    }
                                    break;
                                case ColumnType.Double:
                                    if (cell.DoubleValue.HasValue)
                                    {
                                        string inlineFormat = "";

                                        // Unlisted format types keep an empty format string, which
                                        // prints the number in general format. The C format uses
                                        // the current culture's currency symbol.
                                        switch (col.FormatType)
                                        {
                                            case ColumnFormatType.Currency: inlineFormat = "C"; break;
                                            case ColumnFormatType.DoubleF0: inlineFormat = "F0"; break;
                                            case ColumnFormatType.DoubleF1:  inlineFormat = "F1"; break;
                                            case ColumnFormatType.DoubleF2: inlineFormat = "F2"; break;
                                            case ColumnFormatType.DoubleF3: inlineFormat = "F3"; break;
                                            case ColumnFormatType.DoubleF4: inlineFormat = "F4"; break;
                                            case ColumnFormatType.DoubleF5: inlineFormat = "F5"; break;
                                            case ColumnFormatType.DoubleF6: inlineFormat = "F6"; break;
                                        }

                                        res = cell.DoubleValue.Value.ToString(inlineFormat);
                                    }
                                    break;
                                case ColumnType.Integer:
                                    if (cell.IntegerValue.HasValue)
                                    {
                                        if (col.FormatType == ColumnFormatType.Boolean)
                                        {
                                            // The three sections of this custom format apply to
                                            // positive, negative and zero values, so 1 prints Ja
                                            // and 0 prints Nein.
                                            res = String.Format("{0:Ja;0;Nein}", cell.IntegerValue.Value);
                                        }
                                        else
                                        {
                                            res = cell.IntegerValue.Value.ToString();
                                        }
                                    }
                                    break;
                                case ColumnType.String:
                                    if (cell.StringValue != null)
                                    {
                                        res = cell.StringValue;
                                    }
                                    break;
                            }

           
                        }
                    }
                }
            }

            return res;
        }
    }
}
