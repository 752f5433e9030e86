using System;
using System.Xml.Linq;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService
{
    /// <summary>
    /// Installs, reports and removes the plug-ins of one host application (Office or Acrobat).
    /// </summary>
    public interface IPluginUpdater
    {
        /// <summary>Gets the folder that the host application loads the plug-in files from.</summary>
        string PluginsFolder { get; }

        /// <summary>Gets the installed plug-ins as a <c>Products</c> element, or null when there are none.</summary>
        XElement GetPluginConfig();

        /// <summary>Removes a plug-in; returns an empty string, or the error text.</summary>
        string RemovePlugin(string productKey, string appType);

        /// <summary>Registers the plug-in files copied to the plugins folder; returns the <c>AppInstalled</c> element.</summary>
        XElement UpdatePlugin(Guid productGuid, string appType, string supportedVersion, bool isOpInstall);
    }
}
