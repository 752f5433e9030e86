/*
 * Keeps named settings sections that only this assembly can add. Callers read them through an
 * indexer or a read-only view.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AML.Editor.API
{
    public class AMLEditorSettings
    {
        private readonly Dictionary<string, AMLEditorSettingsSection> _sections;

        internal AMLEditorSettings()
        {
            _sections = new Dictionary<string, AMLEditorSettingsSection>();
        }

        public ReadOnlyDictionary<string, AMLEditorSettingsSection> Sections => new ReadOnlyDictionary<string, AMLEditorSettingsSection>(_sections);
        /// <summary>
        /// An unknown name yields null rather than throwing.
        /// </summary>
        public AMLEditorSettingsSection this[string key] => _sections.TryGetValue(key, out var section) ? section : null;
        internal AMLEditorSettingsSection AddSection(string name)
        {
            var section = new AMLEditorSettingsSection(name);
            // Reusing a name replaces the earlier section, discarding its settings.
            _sections[name] = section;
            return section;
        }
    }
}
