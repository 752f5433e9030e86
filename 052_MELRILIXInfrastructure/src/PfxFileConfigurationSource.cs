using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace MELRILIX.Infrastructure
{
    /// <summary>
    /// This class exists so we can specify a full path to the enterpriselibrary config file
    /// so that the app.config file will no longer be used which causes perf problems in DLLs
    /// that are called from click once apps.
    /// </summary>
    [ConfigurationElementType(typeof(PfxFileConfigurationSourceElement))]
    public class PfxFileConfigurationSource : FileConfigurationSource
    {
        /// <summary>
        /// The path is passed to FileConfigurationSource as given.
        /// </summary>
        public PfxFileConfigurationSource(string configurationFilepath)
            : base(configurationFilepath)
        {
        }

        /// <summary>
        /// Path.Combine returns configurationFilepath alone when it is rooted. For example, base
        /// C:\App\ with ent.config gives C:\App\ent.config.
        /// </summary>
        private static string BuildWorkingPath(string configurationFilepath)
        {
            // locates the application path and ensures the configurationFilepath is postfixed after the base directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configurationFilepath);
        }        
    }
}
