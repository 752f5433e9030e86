/*
 * Holds one section's key-to-object settings, writable only inside this assembly and readable by
 * key or as a read-only view.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AML.Editor.API
{
    public class AMLEditorSettingsSection
    {
        private readonly Dictionary<string, object> _settings;
        internal AMLEditorSettingsSection(string key)
        {
            Key = key;
            _settings = new Dictionary<string, object>();
        }

        public string Key { get; }

        internal void AddSetting(string key, object value)
        {
            _settings[key] = value;
        }
        /// <summary>
        /// Yields null both for a missing key and for one stored with null.
        /// </summary>
        public object this[string key] => _settings.TryGetValue(key, out var setting) ? setting : null;
        public ReadOnlyDictionary<string, object> Settings => new ReadOnlyDictionary<string, object>(_settings);
    }
}
