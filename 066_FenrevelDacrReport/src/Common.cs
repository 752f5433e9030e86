/*
 * Holds a fixed table that turns Contact ID event codes into short alarm descriptions, reached
 * through the static ContactId.AlarmTypes instance.
 */
using System.Collections.Generic;
using System.Linq;
using Fenrevel.Panel.Database;
using Fenrevel.Panels.Configuration;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace Fenrevel.DacrReport
{
    abstract internal class LookupDictionary<TKey, TValue>
    {
        protected Dictionary<TKey, TValue> _map;

        public TValue Get(TKey key)
        {
            // A code that is not in the table gives null rather than throwing, but a null key
            // still throws ArgumentNullException from the dictionary.
            return _map.GetValueOrDefault(key);
        }
    }

    /// <summary>
    /// Represents translations from Contact ID codes to more descriptive text.
    /// </summary>
    internal sealed class ContactId
    {
        internal static AlarmTypesLookup AlarmTypes { get; } = new AlarmTypesLookup();

        /// <summary>
        /// Describes alarm types based on Contact ID codes.
        /// </summary>
        internal sealed class AlarmTypesLookup : LookupDictionary<string, string>
        {
            public AlarmTypesLookup()
            {
                // Keys are three-digit code strings, so callers must pass the code as text such as
                // "110". Codes 110 and 115 both give Fire Alarm.
                this._map = new Dictionary<string, string>
                {
                    { "100", "Medical Alert" },
                    { "110", "Fire Alarm" },
                    { "113", "Waterflow" },
                    { "115", "Fire Alarm" },
                    { "130", "Security Alert" },
                    { "140", "General Alarm" },
                    { "150", "Tornado Alert" },
                    { "160", "Process Alert" },
                    { "162", "CO Alarm" },
                    { "200", "Supervisory" },
                    { "203", "Tamper" },
                    { "373", "Trouble" },
                };
            }
        }
    }
}
