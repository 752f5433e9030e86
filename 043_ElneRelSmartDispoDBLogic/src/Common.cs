/*
 * Static helpers shared by the data layer: a readable name for each client type, conversion
 * between dotted version strings and a packed Int64 version number, the list of tables that carry
 * a version, WPF string-resource lookup, and the text matching used for searching.
 * VersionFromString and IntVersionToString use the same digit layout, so a value packed by one
 * unpacks with the other using the default widths. MinimumClientVersions holds dotted strings
 * meant for VersionFromString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
    public static class Common
    {
        /// <summary>
        /// Any ClientType value not listed, including values cast from other integers, gives
        /// "Unknown".
        /// </summary>
        public static string ClientTypeToString(ClientType t)
        {
            switch (t)
            {
                case ClientType.stDesktop: return "Desktop";
                case ClientType.stMobile: return "Mobile";
                case ClientType.stWorker: return "Worker";
                case ClientType.stImport: return "Importer";
                case ClientType.stService: return "Service";
                case ClientType.stWeb: return "Web";
                case ClientType.stLite: return "Lite";
                default: return "Unknown";
            }
        }

        /// <summary>
        /// Returns the leading run of digits and stops at the first other character: "11" gives
        /// "11", "0-beta" gives "0", and "x1" gives "" which then fails TryParse.
        /// </summary>
        private static string GetNumber(string str)
        {
            string ret = "";
            for (int i = 0; i < str.Length; i++)
            {
                if ("0123456789".Contains(str[i]))
                    ret += str[i];
                else
                    break;
            }
            return ret;
        }

        public static string IntVersionToString(Int64 version, int build = 5, int rev = 4, int minor = 3)
        {
            Int64[] vs = new Int64[4];
            vs[0] = version / (Int64)Math.Pow(10, (minor + rev + build));
            vs[1] = version % (Int64)Math.Pow(10, (minor + rev + build)) / (Int64)Math.Pow(10, (rev + build));
            vs[2] = version % (Int64)Math.Pow(10, (rev + build)) / (Int64)Math.Pow(10, build);
            vs[3] = version % (Int64)Math.Pow(10, build);

            return String.Format("{0}.{1}.{2}.{3}", vs[0], vs[1], vs[2], vs[3]);
        }

        /// <summary>
        /// Parses a version number string to a Int64 version value.
        /// </summary>
        /// <param name="version">version number as string. Format: 2.0.1.0 or 2.0.1</param>
        /// <returns>-1 if version string was empty or not a valid version, otherwise version value</returns>
        public static Int64 VersionFromString(String version)
        {
            if (String.IsNullOrEmpty(version)) return -1;

            Int64 ret = -1;
            // Parsing stops at the first part without leading digits, so "2.x.1" yields one number
            // and returns -1, as does any string with more than four parts.
            string[] parts = version.Split('.');

            List<Int64> numbers = new List<Int64>();
            for (int i = 0; i < parts.Length; i++)
            {
                Int64 n;
                if (!Int64.TryParse(GetNumber(parts[i]), out n)) break;
                numbers.Add(n);
            }

            if (numbers.Count == 4)
                ret = (numbers[0] * 1000000000000) + (numbers[1] * 1000000000) + (numbers[2] * 100000) + numbers[3];
            else if (numbers.Count == 3)
                ret = (numbers[0] * 1000000000000) + (numbers[1] * 1000000000) + (numbers[2] * 100000);

            return ret;
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely.
        /// </summary>
        public static List<string> TableNamesWithVersion()
        {
            List<string> names = new List<string>
            {
                UserGroup.TableName,
                User.TableName,
                AssetType.TableName,
                AttributeType.TableName,
                AttributeGroup.TableName,
                TrackerType.TableName,
                Category.TableName,
                Asset.TableName,
                AssetTimestamp.TableName,
                Configuration.TableName,
                Location.TableName,
                Tracker.TableName,
                Order.TableName,
                Delivery.TableName,
                OrderItem.TableName,
                DeliveryItem.TableName,
                ServiceType.TableName,
                Form.TableName,
                ServiceTask.TableName,
                AssetAvailability.TableName,
                TrackerTimestamp.TableName,
                Inventory.TableName,
                AssetTimestampRow.TableName,
                ServiceReport.TableName,
                OrganizationalUnit.TableName,
                Employee.TableName,
                EmployeeAbsenceTimespan.TableName,
                EmployeeLocationTimespan.TableName,
                EmployeeTimestamp.TableName,
                Enumerations.TableName,
                Crew.TableName,
                WorkTimeShift.TableName,
                CrewLocationTimespan.TableName
             };
            return names;
        }

        public static string GetSR(string key)
        {
            // Needs a running WPF Application; a key that is not found gives null, and a resource
            // that is not a string makes the cast throw.
            return (string)Application.Current.TryFindResource(key);
        }

        /// <summary>
        /// Joins the non-null rows with a trailing space after each, so all rows are searched as
        /// one text.
        /// </summary>
        public static bool SearchCompare(string searchWords, List<string> rows)
        {
            string text = "";
            foreach (string r in rows)
                if (r != null) text += r + " ";
            return SearchCompare(searchWords, text);
        }

        /// <summary>
        /// Alternatives are separated by '|' and any one may match; within an alternative every
        /// space-separated term must occur as a case-insensitive substring. Example: "foo bar|baz"
        /// matches "Bar of Foo" through the first alternative. A blank search matches everything,
        /// but a search made only of blank alternatives such as "|" matches nothing.
        /// </summary>
        public static bool SearchCompare(string searchWords, string text)
        {
            if (!String.IsNullOrWhiteSpace(searchWords))
            {
                foreach (String possibility in searchWords.Split('|'))
                {
                    if (!String.IsNullOrWhiteSpace(possibility))
                    {
                        String filter = possibility.ToLower();
                        String[] tmp = filter.Split(' ');
                        text = text.ToLower();
                        bool b = true;
                        foreach (String s in tmp)
                        {
                            if (!text.Contains(s))
                            {
                                b = false;
                                break;
                            }
                        }
                        if (b) return true;
                    }
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Mutable and shared by the whole process; client types without an entry have no minimum
        /// here, and the mobile entry uses the three-part form.
        /// </summary>
        public static Dictionary<ClientType, string> MinimumClientVersions = new Dictionary<ClientType, string>()
        {
            { ClientType.stDesktop, "2.0.0.0" }, { ClientType.stImport, "1.0.0.11" }, { ClientType.stMobile, "1.5.0" }
        };
    }
}
