using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Window = System.Windows.Window;

/// <summary>
/// Defines the settings for the Window Placement that allow the state of a Window to be persisted between uses.
/// </summary>
namespace DataExplorer.Behaviours
{
    /// <summary>
    /// This class defines the <see cref="WindowPlacementSettings"/> class.
    /// This class stores the window choord's settings.
    /// </summary>
    public sealed class WindowPlacementSettings
    {
        private SerializableDictionary<string, WindowPlacement> _placements;
        private SerializableDictionary<string, Size> _sizes;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public WindowPlacementSettings()
        {
            _placements = new SerializableDictionary<string, WindowPlacement>();
            _sizes = new SerializableDictionary<string, Size>();
        }

        /// <summary>
        /// Serializers this instance.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(WindowPlacementSettings));

        /// <summary>
        /// Gets the <see cref="WindowPlacementSettings"/> instance.
        /// </summary>
        public static WindowPlacementSettings Default { get; } = Load();

        #region Methods

        /// <summary>
        /// Loads this instance.
        /// </summary>
        private static WindowPlacementSettings Load()
        {
            //An instance of the class that can returned.
            WindowPlacementSettings settings = new WindowPlacementSettings();
            // Any failure here leaves the empty defaults in place. This covers a missing company
            // attribute, a missing entry assembly, an unreadable file and malformed XML.
            try
            {
                if (File.Exists(ConfigurationFilePath))
                {
                    using (FileStream reader = new FileStream(ConfigurationFilePath, FileMode.Open, FileAccess.Read,
                        FileShare.Read))
                    {
                        WindowPlacementSettings loadedSettings =
                            (WindowPlacementSettings)Serializer.Deserialize(reader);
                        // Placements and Sizes are both taken from the file.
                        settings.Placements = loadedSettings.Placements;
                        settings.Sizes = loadedSettings.Sizes;
                    }
                }
            }
            catch
            {
            }

            return settings;
        }

        #endregion

        /// <summary>
        /// Gets or sets the placements.
        /// </summary>
        /// <value>The placements.</value>
        public SerializableDictionary<string, WindowPlacement> Placements
        {
            get { return _placements; }
            set { _placements = value; }
        }
        /// <summary>
        /// Gets or sets the sizes.
        /// </summary>
        /// <value>The sizes.</value>
        public SerializableDictionary<string, Size> Sizes
        {
            get { return _sizes; }
            set { _sizes = value; }
        }

        /// <summary>
        /// Configuration the file path.
        /// </summary>
        private static string ConfigurationFilePath
        {
            get
            {
                var assembly = Assembly.GetEntryAssembly();
                if (assembly == null)
                {
                    // Reached when there is no managed entry assembly. The caller swallows this,
                    // so it only means no file is read or written.
                    throw new NullReferenceException();
                }
                // This is null if the entry assembly has no AssemblyCompanyAttribute. The next
                // line then throws, and that exception is also swallowed by Load and Save.
                var attribiute =
                    (AssemblyCompanyAttribute)
                    Attribute.GetCustomAttribute(
                        assembly, typeof(AssemblyCompanyAttribute));
                // Spaces in the company name become underscores. A company "A B" and assembly
                // "App" give LocalApplicationData\A_B\App.WindowPositions.xml.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    Path.Combine(attribiute.Company.Replace(" ", "_"), assembly.GetName().Name + ".WindowPositions.xml"));
            }
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            // Serializes concurrent Save calls on the same instance. Load is not covered by this
            // lock.
            lock (this)
            {
                // StreamWriter does not create the folder, so it is created first. If any write
                // fails, the error is swallowed and nothing is kept.
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationFilePath));
                    using (StreamWriter writer = new StreamWriter(ConfigurationFilePath))
                    {
                        Serializer.Serialize(writer, this);
                    }
                }
                catch
                {
                }
            }
        }
    }
}

/// <summary>
/// Defines the persistent Value.
/// </summary>
namespace DataExplorer.Behaviours
{
    /// <summary>
    /// This class defines the <see cref="WindowPlacement"/> structure.
    /// </summary>
    [Serializable]
    public struct WindowPlacement
    {
        public int length;  // in bytes
        public int flags;
        public int showCmd;
        public Point minPosition;
        public Point maxPosition;
        public Rect normalPosition;
    }
}
