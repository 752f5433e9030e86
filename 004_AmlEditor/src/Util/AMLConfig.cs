/*
 * Holds the editor's options as named SettingsObject values, seeded with defaults and then
 * overwritten from AMLConfig.xml in the user's local application data folder. Because the settings
 * differ in type, values are read and written through reflection on PropertyValue and converted
 * with the invariant culture. Every assignment to a setting's value rewrites the whole file
 * through Save. Read and write failures of the caught kinds are only logged, leaving the defaults
 * or the in-memory values in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Aml.Editor.Util
{
    /// <summary>
    /// A named setting of the editor with its value.
    /// </summary>
    public class SettingsObject<T> : INotifyPropertyChanged
    {
        private T _propertyValue;

        public SettingsObject(string propertyName, T defaultValue)
        {
            PropertyName = propertyName;
            _propertyValue = defaultValue;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string PropertyName { get; }

        public T PropertyValue
        {
            get => _propertyValue;
            set
            {
                // Raises even when the value is unchanged, so with AMLConfig's handler every
                // assignment saves the file.
                _propertyValue = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PropertyValue)));
            }
        }
    }

    /// <summary>
    /// The editor's options, kept in AMLConfig.xml in the user's application data folder.
    /// </summary>
    public class AMLConfig
    {
        private static AMLConfig _instance;
        private readonly Dictionary<string, object> _settings = new Dictionary<string, object>();

        private AMLConfig(string filePath)
        {
            FilePath = filePath;
            Add("IncludeStandardLibs", true);
            Add("AttributeTabularEditor", false);
            Add("CheckCAEX", true);
            Add("NameEditOnDoubleClick", false);
            // A char setting: its stored text must be exactly one character, as "?", or conversion
            // throws.
            Add("RecreateAttributeInstance", '?');
            Add("ShowAskForActionDialog", false);
            Add("SelectedTheme", 0);
            Add("CAEX3", true);
            // Load runs after all defaults are added, so only the names registered above are read
            // from the file.
            Load();
        }

        /// <summary>
        /// Created on first access; the constructor reads the options file.
        /// </summary>
        public static AMLConfig Instance => _instance ??= new AMLConfig(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AutomationML Editor", "AMLConfig.xml"));

        /// <summary>
        /// Whether references into external documents are followed by the rules.
        /// </summary>
        public static bool ResolveExternals { get; set; }

        /// <summary>
        /// Whether attribute values are checked against their data type.
        /// </summary>
        public static bool IsAttributeVerification { get; set; } = true;

        public string FilePath { get; }

        /// <summary>
        /// The setting of the name (a SettingsObject), or null when there is none.
        /// </summary>
        public object GetProperty(string name) => name != null && _settings.TryGetValue(name, out var setting) ? setting : null;

        /// <summary>
        /// The value of the named setting, or null when there is none.
        /// </summary>
        public object GetPropertyValue(string name) => GetProperty(name)?.GetType().GetProperty("PropertyValue")?.GetValue(GetProperty(name));

        /// <summary>
        /// Sets the value of the named setting and stores the options.
        /// </summary>
        public void SetPropertyValue(string name, object value)
        {
            // An unknown name throws ArgumentException; a value that does not convert, such as "1"
            // for a bool setting, throws from Convert.ChangeType to the caller.
            var setting = GetProperty(name) ?? throw new ArgumentException($"No setting '{name}'.", nameof(name));
            var property = setting.GetType().GetProperty("PropertyValue");
            property.SetValue(setting, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
            Save();
        }

        private void Add<T>(string name, T defaultValue)
        {
            var setting = new SettingsObject<T>(name, defaultValue);
            // Ties each setting to Save, so values set while loading also rewrite the file.
            setting.PropertyChanged += (s, e) => Save();
            // The indexer replaces an earlier setting of the same name.
            _settings[name] = setting;
        }

        private void Load()
        {
            // Without a file the defaults stay and nothing is written.
            if (!File.Exists(FilePath))
            {
                return;
            }

            try
            {
                foreach (var element in XDocument.Load(FilePath).Root.Elements("Setting"))
                {
                    // A missing Name attribute or an unknown name yields null, and the element is
                    // skipped.
                    var setting = GetProperty((string)element.Attribute("Name"));
                    var property = setting?.GetType().GetProperty("PropertyValue");
                    property?.SetValue(setting, Convert.ChangeType(element.Value, property.PropertyType, CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex) when (ex is IOException || ex is System.Xml.XmlException || ex is FormatException)
            {
                Logger.LoggerService.GetTextLogger()?.WriteLog(Logger.LogLevel.Error, $"Options not read from {FilePath}: {ex.Message}");
            }
        }

        private void Save()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                // Writes each setting as <Setting Name="SelectedTheme">0</Setting> under an
                // AMLConfig root, the form Load reads back; booleans are written as True or False.
                new XDocument(new XElement("AMLConfig", _settings.Select(s => new XElement("Setting", new XAttribute("Name", s.Key),
                    Convert.ToString(GetPropertyValue(s.Key), CultureInfo.InvariantCulture))))).Save(FilePath);
            }
            catch (IOException ex)
            {
                Logger.LoggerService.GetTextLogger()?.WriteLog(Logger.LogLevel.Error, $"Options not written to {FilePath}: {ex.Message}");
            }
        }
    }
}
