/*
 * Global entry point that sets up the add-in infrastructure and discovers modules. Intialize must
 * run first: it reads Melrilix.Pfx.OfficeAddin.config from the application base directory,
 * initializes Main, stores the addinconfig section in AddinConfig and sets the authentication
 * service. LoadAddins then walks the add-in items configured for an application type, loads each
 * assembly, checks its attributes and version support, and creates one PfxOfficeModule per item
 * key. Problems with a single add-in are logged and that add-in is skipped, so the returned
 * dictionary holds only modules that were created.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Melrilix.Pfx.OfficeAddin.Core.Library.Authentication;
using Melrilix.Pfx.OfficeAddin.Core.Library.Config;
using Melrilix.Pfx.OfficeAddin.Types;

namespace Melrilix.Pfx.OfficeAddin.Core.Library
{
    /// <summary>
    /// Addin services global service 
    /// </summary>
    public static class AddinServices
    {
        /// <summary>
        /// Set by Intialize and read by LoadAddins and the configuration window; it stays null
        /// until Intialize runs, and also when the section is missing or not an AddinConfig.
        /// </summary>
        internal static AddinConfig AddinConfig;

       /// <summary>
        /// Intializes the service infrastructure.
        /// </summary>
        /// <param name="applicationType">Type of the application from which this method is called.</param>
        public static void Intialize(AppType applicationType)
        {
           //read the configuration
            var configFile = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melrilix.Pfx.OfficeAddin.config") };
            // Opening a mapped file reads that exact path, independent of the host executable's
            // own config file.
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
            //initialize the server infra
            Main.Intialize(applicationType);
            //application service
            AddinConfig = configuration.Sections["addinconfig"] as AddinConfig;
            // Assigned after Main.Intialize, so this service is not replaced by that setup.
            Main.AuthenticationService = new AuthenticationService();
        }

       /// <summary>
        /// Loads the addins and returns a dictionary of addin key and its implementation.
        /// </summary>
        /// <param name="appType">Type of the app.</param>
        /// <param name="applicationVersion">The application version.</param>
        /// <returns>
        /// A dictionary with list of addins that are intialized
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static Dictionary<string, PfxOfficeModule> LoadAddins(AppType appType, OfficeVersion applicationVersion)
        {
            // Keyed by the configured item key; a repeated key raises ArgumentException on Add,
            // handled below.
            var addins = new Dictionary<string, PfxOfficeModule>();
            // First filter uses the version declared on the config item; the assembly's own
            // attribute is checked again in the loop.
            var items = AddinConfig.GetAddins(appType).Cast<AddinItem>().Where(item => applicationVersion.HasSupport(item.SupportedVersion));
            foreach (AddinItem item in items)
            {
                try
                {
                    var assembly = Assembly.Load(Path.GetFileNameWithoutExtension(item.Assembly));
                    // Only the first PfxOfficeModuleAttribute is used, but a missing one, or a
                    // missing SupportedOfficeVersionsAttribute, skips the add-in with a log entry.
                    var customAttrs = assembly.GetCustomAttributes(typeof(PfxOfficeModuleAttribute), false);
                    var supportedVersions = assembly.GetCustomAttributes(typeof(SupportedOfficeVersionsAttribute), false);

                    if (customAttrs.Length == 0)
                    {
                        Logger.WriteFormat("LoadAddins :{0} PfxOfficeAddin attribute missing for the assembly [{1}]. Please add the PfxOfficeAddinAttribute in the module.", appType.ToString(), item.Key);
                        continue;
                    }
                    if (supportedVersions.Length == 0)
                    {
                        Logger.WriteFormat("LoadAddins :{0} SupportedOfficeVersions attribute missing for the assembly [{1}]. Please add the SupportedOfficeVersionsAttribute in the module.", appType.ToString(), item.Key);
                        continue;
                    }

                    // The assembly must list the running version exactly; for example, an assembly
                    // marked only for one major version is skipped under any other.
                    if (!supportedVersions.Cast<SupportedOfficeVersionsAttribute>().Any(c => c.Version == applicationVersion))
                    {
                        Logger.WriteFormat("LoadAddins :{0} The assembly [{1}] does not support this version[{2}] of office.", appType.ToString(), item.Key, applicationVersion);
                        continue;
                    }
                    

                    var type = ((PfxOfficeModuleAttribute)customAttrs[0]).AddinImplementationType;
                    // Types that do not derive from PfxOfficeModule are logged and left out rather
                    // than cast.
                    if (typeof(PfxOfficeModule).IsAssignableFrom(type))
                    {
                        // Activator.CreateInstance needs a public parameterless constructor;
                        // exceptions it throws other than those caught below leave this method.
                        addins.Add(item.Key, (PfxOfficeModule)Activator.CreateInstance(type));
                    }
                    else
                    {
                        Logger.WriteFormat("LoadAddins :{0} The class [{1}] does not inherit from PfxOfficeAddin. Assembly Location:[{2}]", appType.ToString(), type.ToString(), item.Key);
                    }
                   
                }
                catch (ArgumentException)
                {
                    // Handles the ArgumentException from adding a key that is already in the
                    // dictionary; the first module loaded for that key is kept.
                    Logger.WriteFormat("LoadAddins :{0} Addin section contains duplicate entries for key [{1}]", appType.ToString(), item.Key);
                }
                catch (FileLoadException e)
                {
                    Logger.Write(String.Format(CultureInfo.InvariantCulture, "LoadAddins :{0} A file that was found could not be loaded. Assembly Location:[{1}]", appType.ToString(), item.Assembly));
                    Logger.Write(e);
                }
                catch (FileNotFoundException ex)
                {
                    Logger.Write(String.Format(CultureInfo.InvariantCulture, "LoadAddins :{0} A file that was found could not be loaded. Assembly Location:[{1}]", appType.ToString(), item.Assembly));
                    Logger.Write(ex);
                }
                catch (BadImageFormatException ex)
                {
                    // Raised when the file exists but is not a valid managed assembly for this
                    // process.
                    Logger.Write(String.Format(CultureInfo.InvariantCulture, "LoadAddins :{0} The assembly is not a .net dll. Assembly Location:[{1}]", appType.ToString(), item.Assembly));
                    Logger.Write(ex);
                }
            }
            // May be empty when nothing is configured or every item was skipped.
            return addins;
        }
    }
}
