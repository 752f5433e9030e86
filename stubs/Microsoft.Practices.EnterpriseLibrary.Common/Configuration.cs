// Stand-in for Enterprise Library Common (Microsoft.Practices.EnterpriseLibrary.Common.Configuration), which no
// served package provides: the configuration-source types that the parts call. Sections are read with System.Configuration.
using System;
using System.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>A source of configuration sections.</summary>
    public interface IConfigurationSource
    {
        ConfigurationSection GetSection(string sectionName);
    }

    /// <summary>Reads configuration sections from a given .config file.</summary>
    public class FileConfigurationSource : IConfigurationSource
    {
        private readonly System.Configuration.Configuration configuration;

        public FileConfigurationSource(string configurationFilepath)
        {
            if (string.IsNullOrEmpty(configurationFilepath))
                throw new ArgumentException("The configuration file path is empty.", "configurationFilepath");
            var map = new ExeConfigurationFileMap { ExeConfigFilename = configurationFilepath };
            configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        public ConfigurationSection GetSection(string sectionName)
        {
            return configuration.GetSection(sectionName);
        }
    }

    /// <summary>Configuration element that describes a file configuration source.</summary>
    public class FileConfigurationSourceElement : ConfigurationElement
    {
        [ConfigurationProperty("filePath")]
        public string FilePath
        {
            get { return (string)this["filePath"]; }
            set { this["filePath"] = value; }
        }
    }

    /// <summary>Names the configuration element type that describes the attributed class.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; private set; }
    }

    /// <summary>Creates the configuration source of the running application: its own .config file.</summary>
    public static class ConfigurationSourceFactory
    {
        public static IConfigurationSource Create()
        {
            return new FileConfigurationSource(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        }
    }
}
