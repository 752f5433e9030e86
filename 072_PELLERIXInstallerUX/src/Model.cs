/*
 * Wraps the bootstrapper application so views and view models reach its command line, engine and
 * bundle variables through one object, and holds the language and resource dictionary they share.
 * Most getters read engine string variables on each call and give an empty string when the
 * variable is undefined. The install folder getter can also rewrite that variable in the engine.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Windows;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace PELLERIX.InstallerUX
{
    /// <summary>
    /// Model provides global access to the top level mutable objects of this application and other useful things
    /// such as <see cref="Command"/> and <see cref="Engine"/> acting as a facade over <see cref="Bootstrapper"/>.
    /// </summary>
    public class Model : PropertyNotifyBase
    {
        Version version;
        ResourceDictionary resources;
        string language;
        
        public Model(BootstrapperApplication bootstrapper)
        {
            Bootstrapper = bootstrapper;
        }

        public ResourceDictionary Resources { get => resources; set => resources = value; }
        public string Language { get => language; set => language = value; }
        public BootstrapperApplication Bootstrapper { get; private set; }
        public Command Command { get => Bootstrapper.Command; }
        public Engine Engine { get => Bootstrapper.Engine; }
        public Version Version
        {
            get
            {
                // Computed on first access and cached. The value returned is the engine's
                // ProductVersion variable.
                if (null == version)
                {
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                    version = new Version(info.FileVersion);
                    version = Engine.VersionVariables["ProductVersion"];
                }
                return version;
            }
        }
        public string LaunchTarget
        {
            get
            {
                // Formatting expands bundle variable references inside the stored value before it
                // is returned.
                if (Engine.StringVariables.Contains("LaunchTarget"))
                    return Engine.FormatString(Engine.StringVariables["LaunchTarget"]);
                return "";
            }
        }
        public string LaunchTargetX64
        {
            get
            {
                if (Engine.StringVariables.Contains("LaunchTargetX64"))
                    return Engine.FormatString(Engine.StringVariables["LaunchTargetX64"]);
                return "";
            }
        }
        /// <summary>
        /// Only the InstallFolder setter sets this, and nothing resets it. Once it is true, the
        /// getter returns the stored value as given, with no formatting or folder rewriting.
        /// </summary>
        bool changedFromOutside = false;
        public string InstallFolder
        {
            get
            {
                if (Engine.StringVariables.Contains("InstallFolder"))
                {
                    if(changedFromOutside)
                        return Engine.StringVariables["InstallFolder"];
                    string s = Engine.FormatString(Engine.StringVariables["InstallFolder"]);
                    string pfs = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86);
                    string p64w = System.Environment.GetEnvironmentVariable("ProgramW6432");
                    // If the x86 program files path is empty, the ProgramW6432 value stands in for
                    // it. If ProgramW6432 is undefined, the x86 path stands in for it. Both
                    // prefixes are then usable below.
                    if (pfs == "")
                        pfs = p64w;
                    if (p64w == null)
                        p64w = pfs;
                    // When the formatted path starts with neither folder (compared lowercased),
                    // the raw value's bracketed tokens are replaced directly. For example, raw
                    // "[ProgramFiles64Folder]App" with ProgramW6432 "C:\Program Files" gives
                    // "C:\Program Files\App".
                    if (!s.ToLower().StartsWith(p64w.ToLower(), StringComparison.Ordinal) && !s.ToLower().StartsWith(pfs.ToLower(), StringComparison.Ordinal))
                    {
                        string ss = Engine.StringVariables["InstallFolder"];
                        s = ss.Replace("[ProgramFilesFolder]", pfs + "\\");
                        s = s.Replace("[ProgramFiles64Folder]", p64w + "\\");
                        // Stored back, so later reads start from the substituted path.
                        Engine.StringVariables["InstallFolder"] = s;
                    }
                    return s;
                }
                return "";
            }
            set {
                // Stored verbatim; the flag makes later reads return it unformatted.
                Engine.StringVariables["InstallFolder"] = value;
                changedFromOutside = true;
            }
        }
        public HttpWebRequest CreateWebRequest(string uri)
        {
	        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
	        request.UserAgent = "WixInstall" + Version.ToString();
	        return request;
        }
    }
}
