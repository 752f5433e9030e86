using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.ServiceProcess;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Microsoft.Win32;
using DirectoryEntry = System.DirectoryServices.DirectoryEntry;

namespace Melrilix.Pfx.NGDeploy.Client.Common.Helper
{
    public class IISConfigurationHelper
    {
        /// <summary>
        /// Points the IUHttpStreaming application of the default web site to newRepositoryLocation.
        /// </summary>
        /// <param name="oldRepositoryLocation"></param>
        /// <param name="newRepositoryLocation"></param>
        public static bool ConfigureIISRepositoryPath(string oldRepositoryLocation, string newRepositoryLocation)
        {
            string METHODNAME = "IISConfigurationHelper.ConfigureIISRepositoryPath";
            var returnValue = false;
            // The branch depends only on the registry version. If IIS 7 or later is installed but
            // W3SVC is not running, nothing is changed and false comes back; the ADSI branch is
            // not tried as a fallback.
            if (IsIIS7Installed())
            {
                if (IsIISRunning())
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, "IIS7");
                    try
                    {
                        // GetIIS7AssembliesPath returns an empty string when the DLL is missing,
                        // and LoadFile then throws. The catch below logs that, and the method
                        // returns false.
                        Assembly iis7Assemblies = Assembly.LoadFile(GetIIS7AssembliesPath());
                        AppDomain.CurrentDomain.Load(iis7Assemblies.GetName());

                        // The IIS types are resolved by name from the loaded assembly, so no
                        // compile-time reference is used. If a name is not found, GetType returns
                        // null and the first member lookup on it throws into the catch.
                        Type iis7ApplicationType = iis7Assemblies.GetType("Microsoft.Web.Administration.Application");
                        Type iis7SiteType = iis7Assemblies.GetType("Microsoft.Web.Administration.Site");
                        Type iis7SiteCollectionType = iis7Assemblies.GetType("Microsoft.Web.Administration.SiteCollection");
                        Type iis7ApplicationCollectionType = iis7Assemblies.GetType("Microsoft.Web.Administration.ApplicationCollection");
                        Type iis7ServerManagerType = iis7Assemblies.GetType("Microsoft.Web.Administration.ServerManager");
                        Type iis7VirtualDirectoryType = iis7Assemblies.GetType("Microsoft.Web.Administration.VirtualDirectory");
                        Type iis7VirtualDirectoryCollectionType = iis7Assemblies.GetType("Microsoft.Web.Administration.VirtualDirectoryCollection");

                        object[] param = new object[0];

                        // With an empty argument array and BindingFlags.CreateInstance, this runs
                        // ServerManager's parameterless constructor. That instance is the one
                        // whose Sites are edited and whose CommitChanges is invoked later.
                        object mgr = iis7Assemblies.CreateInstance("Microsoft.Web.Administration.ServerManager", false, BindingFlags.CreateInstance, null, param, null, null);

                        MethodInfo getConfig = iis7ServerManagerType.GetMethod("GetAdministrationConfiguration",
                                                                               Type.EmptyTypes, null);

                        MethodInfo commit = iis7ServerManagerType.GetMethod("CommitChanges",
                                                                            Type.EmptyTypes, null);
                        // GetAdministrationConfiguration is invoked on the manager before Sites is
                        // read, and its return value is not kept.
                        getConfig.Invoke(mgr, null);

                        object siteCollection = iis7ServerManagerType.GetProperty("Sites").GetValue(mgr, null);
                        // The cast only works if GetEnumerator returns an IEnumerator<T> over a
                        // reference type. C# covariance then lets it be viewed as
                        // IEnumerator<object>. The same pattern is used for applications and
                        // virtual directories below.
                        var iis7SiteCollectionTypeEnumerator = (IEnumerator<object>)iis7SiteCollectionType.GetMethod("GetEnumerator").Invoke(siteCollection, null);

                        while (iis7SiteCollectionTypeEnumerator.MoveNext())
                        {
                            object iis7Site = iis7SiteCollectionTypeEnumerator.Current;

                            if (iis7Site != null)
                            {
                                // The Name value is a boxed string, so Equals makes an ordinal,
                                // case-sensitive comparison against the literal site name.
                                if (iis7SiteType.GetProperty("Name").GetValue(iis7Site, null).Equals("Default Web Site"))
                                {
                                    object appCollection = iis7SiteType.GetProperty("Applications").GetValue(iis7Site, null);
                                    var iis7ApplicationCollectionEnumerator =
                                        (IEnumerator<object>)
                                        iis7ApplicationCollectionType.GetMethod("GetEnumerator").Invoke(appCollection, null);

                                    while (iis7ApplicationCollectionEnumerator.MoveNext())
                                    {
                                        object iis7Application = iis7ApplicationCollectionEnumerator.Current;
                                        PropertyInfo pathProperty = iis7ApplicationType.GetProperty("Path");
                                        if (iis7Application != null)
                                        {
                                            // Only the application whose Path is exactly
                                            // "/IUHttpStreaming" is changed; any difference in
                                            // case or a trailing slash skips it.
                                            if (pathProperty.GetValue(iis7Application, null).Equals("/IUHttpStreaming"))
                                            {
                                                object virtualDirCollection =
                                                    iis7ApplicationType.GetProperty("VirtualDirectories").
                                                    GetValue(iis7Application, null);

                                                var virtualDirCollectionEnumerator =
                                                    (IEnumerator<object>)
                                                    iis7VirtualDirectoryCollectionType.GetMethod(
                                                    "GetEnumerator").Invoke(virtualDirCollection, null);

                                                // Every virtual directory of the matched application
                                                // is rewritten, not only the first one.
                                                while (virtualDirCollectionEnumerator.MoveNext())
                                                {
                                                    object virtualDir = virtualDirCollectionEnumerator.Current;
                                                    var appHomePathProperty = iis7VirtualDirectoryType.GetProperty("PhysicalPath");

                                                    LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME,
                                                                                              String.Format(
                                                                                                  "Old Repository Location is {0}",
                                                                                                  appHomePathProperty.GetValue(virtualDir, null)));

                                                    // Both branches write newRepositoryLocation. The old
                                                    // location only decides whether the extra trace line
                                                    // is written, so the path is replaced whatever it
                                                    // held before.
                                                    if ((appHomePathProperty.GetValue(virtualDir, null)).Equals(oldRepositoryLocation))
                                                    {
                                                        LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, "Current physical path is same as old repository location");
                                                        appHomePathProperty.SetValue(virtualDir, newRepositoryLocation, null);
                                                    }
                                                    else
                                                    {
                                                        appHomePathProperty.SetValue(virtualDir, newRepositoryLocation, null);
                                                    }
                                                    LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME,
                                                                                              String.Format(
                                                                                                  "IIS7 is configured with {0}",
                                                                                                  newRepositoryLocation));
                                                    // The commit and the IIS reset happen inside the
                                                    // virtual-directory loop. An application with two
                                                    // virtual directories is therefore committed twice
                                                    // and restarts W3SVC twice.
                                                    commit.Invoke(mgr, null);
                                                    // The flag is set before ResetIIS, so if the reset
                                                    // throws, the catch logs the error and the method
                                                    // still returns true for a commit that succeeded.
                                                    returnValue = true;
                                                    // ResetIIS stops and starts W3SVC so that the
                                                    // committed physical path is served.
                                                    ResetIIS();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            LogHelper.LogHelperInstance.WriteErrorLog(METHODNAME, "Could not find IUHttpStreaming application under Default website");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteErrorLog(METHODNAME, "Could not find Default website");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any reflection, configuration or service exception ends up here. The
                        // result stays at whatever it was when the exception occurred.
                        LogHelper.LogHelperInstance.WriteErrorLog(METHODNAME, ex.ToString());

                    }
                }
            }
            else
            {
                // This branch is reached when InetStp is missing or reports a major version below
                // 7.
                LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, "IIS6");
                // The metabase root must exist and W3SVC must be running; otherwise the method
                // returns false without touching anything.
                if (DirectoryEntry.Exists("IIS://LocalHost/W3SVC") && IsIISRunning())
                {
                    var w3SvC = new DirectoryEntry("IIS://LocalHost/W3SVC");
                    try
                    {
                        foreach (DirectoryEntry site in w3SvC.Children)
                        {
                            // Children of W3SVC with other schema classes are skipped, so only web
                            // sites are considered.
                            if (site.SchemaClassName == "IIsWebServer")
                            {
                                // In the metabase, ServerComment holds the site's display name,
                                // and the string comparison here is ordinal and case-sensitive.
                                if ((String)site.Properties["ServerComment"].Value == "Default Web Site")
                                {
                                    var iis6Application = String.Format("IIS://LocalHost/W3SVC/{0}/ROOT/IUHttpStreaming", site.Name);
                                    if (DirectoryEntry.Exists(iis6Application))
                                    {
                                        LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, "Found IUHttpStreaming in IIS6");

                                        DirectoryEntry iis6AppEntries = new DirectoryEntry(iis6Application);
                                        var oldRepositoryIIS6 = (String)iis6AppEntries.Properties["Path"].Value;

                                        // When the application has no Path, the loop is left
                                        // without a change and the method returns false.
                                        if (String.IsNullOrEmpty(oldRepositoryIIS6))
                                        {
                                            break;
                                        }

                                        LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME,
                                                                                  String.Format(
                                                                                      "Old Repository Location is {0}",
                                                                                      oldRepositoryIIS6));

                                        if (oldRepositoryIIS6 == oldRepositoryLocation)
                                        {
                                            LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, "Current physical path is same as old repository location");
                                            iis6AppEntries.Properties["Path"].Value = newRepositoryLocation;
                                        }
                                        else
                                        {
                                            iis6AppEntries.Properties["Path"].Value = newRepositoryLocation;
                                        }
                                        // The new Path is written to the metabase before IIS is
                                        // reset, so the restarted service reads the new value.
                                        iis6AppEntries.CommitChanges();
                                        LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME,
                                                                                  String.Format(
                                                                                      "IIS6 is configured with {0}",
                                                                                      newRepositoryLocation));
                                        returnValue = true;
                                        ResetIIS();
                                        // Only the first site named Default Web Site is handled,
                                        // and each path out of this block breaks the loop.
                                        break;
                                    }
                                    LogHelper.LogHelperInstance.WriteErrorLog(METHODNAME,
                                                                              "Could not find IUHttpStreaming application under Default website");
                                    // This is reached when the default site has no IUHttpStreaming
                                    // application; false is returned.
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog(METHODNAME, ex.ToString());
                    }
                }
            }
            // The result is true only when a write was committed.
            return returnValue;
        }

        /// <summary>
        /// Checks whether the IUHttpStreaming application of the default web site points to repositoryLocation.
        /// </summary>
        /// <param name="repositoryLocation"></param>
        public static bool ConfigureIISRepositoryPath(string repositoryLocation)
        {
            // This overload walks the same IIS 7 and metabase paths as the two-argument version,
            // but it writes nothing and never resets IIS. It returns true only when the current
            // physical path equals repositoryLocation.
            string METHODNAME = "IISConfigurationHelper.ConfigureIISRepositoryPath";
            var returnValue = false;
            // As in the other overload, a detected IIS 7 with a stopped W3SVC returns false
            // without trying the metabase branch.
            if (IsIIS7Installed())
            {
                if (IsIISRunning())
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, "IIS7");
                    try
                    {
                        var iis7Assemblies = Assembly.LoadFile(GetIIS7AssembliesPath());
                        AppDomain.CurrentDomain.Load(iis7Assemblies.GetName());

                        var iis7ApplicationType = iis7Assemblies.GetType("Microsoft.Web.Administration.Application");
                        Type iis7SiteType = iis7Assemblies.GetType("Microsoft.Web.Administration.Site");
                        Type iis7SiteCollectionType = iis7Assemblies.GetType("Microsoft.Web.Administration.SiteCollection");
                        Type iis7ApplicationCollectionType = iis7Assemblies.GetType("Microsoft.Web.Administration.ApplicationCollection");
                        Type iis7ServerManagerType = iis7Assemblies.GetType("Microsoft.Web.Administration.ServerManager");
                        Type iis7VirtualDirectoryType = iis7Assemblies.GetType("Microsoft.Web.Administration.VirtualDirectory");
                        Type iis7VirtualDirectoryCollectionType = iis7Assemblies.GetType("Microsoft.Web.Administration.VirtualDirectoryCollection");

                        var param = new object[0];

                        var mgr = iis7Assemblies.CreateInstance("Microsoft.Web.Administration.ServerManager", false, BindingFlags.CreateInstance, null, param, null, null);

                        var getConfig = iis7ServerManagerType.GetMethod("GetAdministrationConfiguration",
                                                                               Type.EmptyTypes, null);

                        var commit = iis7ServerManagerType.GetMethod("CommitChanges",
                                                                            Type.EmptyTypes, null);
                        getConfig.Invoke(mgr, null);

                        var siteCollection = iis7ServerManagerType.GetProperty("Sites").GetValue(mgr, null);
                        var iis7SiteCollectionTypeEnumerator = (IEnumerator<object>)iis7SiteCollectionType.GetMethod("GetEnumerator").Invoke(siteCollection, null);

                        while (iis7SiteCollectionTypeEnumerator.MoveNext())
                        {
                            var iis7Site = iis7SiteCollectionTypeEnumerator.Current;

                            if (iis7Site != null)
                            {
                                if (iis7SiteType.GetProperty("Name").GetValue(iis7Site, null).Equals("Default Web Site"))
                                {
                                    var appCollection = iis7SiteType.GetProperty("Applications").GetValue(iis7Site, null);
                                    var iis7ApplicationCollectionEnumerator =
                                        (IEnumerator<object>)
                                        iis7ApplicationCollectionType.GetMethod("GetEnumerator").Invoke(appCollection, null);

                                    while (iis7ApplicationCollectionEnumerator.MoveNext())
                                    {
                                        var iis7Application = iis7ApplicationCollectionEnumerator.Current;
                                        var pathProperty = iis7ApplicationType.GetProperty("Path");
                                        if (iis7Application != null)
                                        {
                                            if (pathProperty.GetValue(iis7Application, null).Equals("/IUHttpStreaming"))
                                            {
                                                var virtualDirCollection =
                                                    iis7ApplicationType.GetProperty("VirtualDirectories").
                                                    GetValue(iis7Application, null);

                                                var virtualDirCollectionEnumerator =
                                                    (IEnumerator<object>)
                                                    iis7VirtualDirectoryCollectionType.GetMethod(
                                                    "GetEnumerator").Invoke(virtualDirCollection, null);

                                                while (virtualDirCollectionEnumerator.MoveNext())
                                                {
                                                    var virtualDir = virtualDirCollectionEnumerator.Current;
                                                    var appHomePathProperty = iis7VirtualDirectoryType.GetProperty("PhysicalPath");
                                                    // appHomePath is read once here so that the null
                                                    // check below can run before Equals is called on the
                                                    // same property value.
                                                    var appHomePath = appHomePathProperty.GetValue(virtualDir, null);

                                                    LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, String.Format("Old Repository Location is {0}", appHomePathProperty.GetValue(virtualDir, null)));

                                                    // The null check guards the Equals call on the
                                                    // physical path. A match changes nothing, so IIS
                                                    // is not restarted.
                                                    if (appHomePath != null && (appHomePathProperty.GetValue(virtualDir, null)).Equals(repositoryLocation))
                                                    {
                                                        LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, "Current physical path is same as old repository location");
                                                        // Once any virtual directory matches, the result
                                                        // stays true, even if a later directory has a
                                                        // different path.
                                                        returnValue = true;
                                                    }
                                                    // This trace line is written for every virtual
                                                    // directory, whether or not it matched.
                                                    LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, String.Format("IIS7 is configured with {0}", repositoryLocation));

                                                }
                                            }
                                        }
                                        else
                                        {
                                            LogHelper.LogHelperInstance.WriteErrorLog(METHODNAME, "Could not find IUHttpStreaming application under Default website");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteErrorLog(METHODNAME, "Could not find Default website");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception leaves the result as it stood. For example, a match found
                        // before a later failure still returns true.
                        LogHelper.LogHelperInstance.WriteErrorLog(METHODNAME, ex.ToString());
                    }
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, "IIS6");
                if (DirectoryEntry.Exists("IIS://LocalHost/W3SVC") && IsIISRunning())
                {
                    var w3SvC = new DirectoryEntry("IIS://LocalHost/W3SVC");
                    try
                    {
                        foreach (DirectoryEntry site in w3SvC.Children)
                        {
                            if (site.SchemaClassName == "IIsWebServer")
                            {
                                if ((String)site.Properties["ServerComment"].Value == "Default Web Site")
                                {
                                    var iis6Application = String.Format("IIS://LocalHost/W3SVC/{0}/ROOT/IUHttpStreaming", site.Name);
                                    if (DirectoryEntry.Exists(iis6Application))
                                    {
                                        LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, "Found IUHttpStreaming in IIS6");

                                        DirectoryEntry iis6AppEntries = new DirectoryEntry(iis6Application);
                                        var oldRepositoryIIS6 = (String)iis6AppEntries.Properties["Path"].Value;

                                        // A missing or empty Path ends the search and returns
                                        // false.
                                        if (String.IsNullOrEmpty(oldRepositoryIIS6))
                                        {
                                            break;
                                        }

                                        LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, String.Format("Old Repository Location is {0}", oldRepositoryIIS6));

                                        // The == operator on strings is ordinal and
                                        // case-sensitive, so "C:\Repo" and "c:\repo" count as
                                        // different locations.
                                        if (oldRepositoryIIS6 == repositoryLocation)
                                        {
                                            LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, "Current physical path is same as old repository location");
                                            // As in the IIS 7 branch, a match here does not
                                            // restart IIS.
                                            returnValue = true;
                                        }


                                        LogHelper.LogHelperInstance.WriteTraceLog(METHODNAME, String.Format("IIS6 is configured with {0}", repositoryLocation));

                                        // The loop ends after the default site has been checked,
                                        // whether or not the paths matched.
                                        break;
                                    }
                                    LogHelper.LogHelperInstance.WriteErrorLog(METHODNAME, "Could not find IUHttpStreaming application under Default website");
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog(METHODNAME, ex.ToString());
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Gets the path of the IIS 7 administration assembly.
        /// </summary>
        /// <returns></returns>

        private static String GetIIS7AssembliesPath()
        {
            // The empty string stands for "not found" and is what callers get when the DLL is
            // absent.
            String iis7AssebliesLocation = String.Empty;

            var systemDir = Environment.GetFolderPath(Environment.SpecialFolder.System);

            if (!String.IsNullOrEmpty(systemDir))
            {
                // With a system folder of C:\Windows\system32, this yields
                // C:\Windows\system32\inetsrv\Microsoft.Web.Administration.dll.
                var iis7AssembliesFile = Path.Combine(systemDir, @"inetsrv\Microsoft.Web.Administration.dll");
                if (File.Exists(iis7AssembliesFile))
                {
                    iis7AssebliesLocation = iis7AssembliesFile;
                }
            }
            return iis7AssebliesLocation;
        }

        /// <summary>
        /// Gets is the IIS 7 is installed.
        /// </summary>
        /// <returns></returns>
        private static bool IsIIS7Installed()
        {
            bool retValue = false;
            // The key is opened read-only. A missing key leaves retValue false, which sends
            // callers to the ADSI branch.
            using (RegistryKey parent = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\InetStp", false))
            {
                if (parent != null)
                {
                    // -1 is the default when a value is absent, and the check below treats it as
                    // "not installed".
                    var majorVer = (int)parent.GetValue("MajorVersion", -1);
                    var minorVer = (int)parent.GetValue("MinorVersion", -1);
                    if ((majorVer != -1) && (minorVer != -1))
                    {
                        // A MajorVersion of 10 gives true; 6 gives false. The minor version only
                        // has to be present.
                        if (majorVer >= 7)
                        {
                            retValue = true;
                        }
                    }
                }
                return retValue;
            }
        }

        /// <summary>
        /// Set the Repository path in IIS
        /// </summary>
        /// <param name="newRepositoryPath"></param>
        /// <returns></returns>
        public static bool SetIISRepositoryPath(String newRepositoryPath)
        {
            // An empty old location only affects which trace line the two-argument overload
            // writes. The path is still replaced, and that overload's result is returned
            // unchanged.
            return ConfigureIISRepositoryPath(String.Empty, newRepositoryPath);
        }

        /// <summary>
        /// Method to set process identity and website's anynomous user account for website
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="userPassword"></param>
        public static void SetAppPoolAndWebsiteCredentials(String domainAndUSerName, String userName, String userPassword)
        {
            DirectoryEntry directoryEntry = null;

            // Nothing in this method catches exceptions, so ADSI or service failures reach the
            // caller.
            directoryEntry = new DirectoryEntry("IIS://LocalHost/W3SVC/AppPools");
            if (directoryEntry != null)
            {
                foreach (DirectoryEntry appPool in directoryEntry.Children)
                {
                    // Only the pool named exactly IUHttpStreamingPool gets the new identity.
                    if (appPool.Name.Equals("IUHttpStreamingPool"))
                    {
                        appPool.InvokeSet("AppPoolIdentityType", new object[] { 3 }); // enum AppPoolIdentityType SpecificUser
                        // The account name is passed in domainAndUSerName form, and the password
                        // goes into WAMUserPass.
                        appPool.InvokeSet("WAMUserName", new object[] { domainAndUSerName });
                        appPool.InvokeSet("WAMUserPass", new object[] { userPassword });
                        // The identity is committed before the pool is started, so the start uses
                        // the new account.
                        appPool.CommitChanges();
                        appPool.Invoke("start", new object[] { });
                    }
                }
            }
            // The metabase path fixes the site key at 1, whatever key the default site has; each
            // child of that root is checked by name.
            directoryEntry = new DirectoryEntry("IIS://LocalHost/W3SVC/1/Root");
            if (directoryEntry != null)
            {
                foreach (DirectoryEntry directory in directoryEntry.Children)
                {
                    if (directory.Name.Equals("IUHttpStreaming") || directory.Name.Equals("IUGatewayManager"))
                    {
                        // Both IUHttpStreaming and IUGatewayManager get the same anonymous user
                        // and password as the app pool.
                        directory.Properties["AnonymousUserName"].Value = domainAndUSerName;
                        directory.Properties["AnonymousUserPass"].Value = userPassword;
                        directory.CommitChanges();
                    }
                }
            }
            // W3SVC is restarted after both the pool and the directory changes are committed.
            ResetIIS();
        }

        /// <summary>
        /// Reset IIS
        /// </summary>
        public static void ResetIIS()
        {
            // The service is addressed by the name W3SVC on the local machine name. The using
            // block disposes the controller after the restart.
            using (var serviceController = new ServiceController("W3SVC", Environment.MachineName))
            {
                if (serviceController.Status != ServiceControllerStatus.Running)
                {
                    // A service that is not running is only started; the code does not wait for it
                    // to reach Running.
                    serviceController.Start();
                }
                else
                {
                    serviceController.Stop();
                    // WaitForStatus without a timeout blocks until the service reports Stopped.
                    // The following Start is not awaited either.
                    serviceController.WaitForStatus(ServiceControllerStatus.Stopped);
                    serviceController.Start();
                }
            }
        }


        public static bool IsIISRunning()
        {
            try
            {
                // Any state other than Running, including StartPending, counts as not running.
                using (var serviceController = new ServiceController("W3SVC", Environment.MachineName))
                {
                    if (serviceController.Status == ServiceControllerStatus.Running)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                // Exceptions from the service lookup, for example when W3SVC is not installed, are
                // reported as not running.
                return false;
            }
        }

        public static string GetSiteIdFromWebSiteName(string website)
        {
            var entry = new DirectoryEntry("IIS://localhost/W3SVC");

            // Only web-server entries are matched, and their ServerComment is compared with a
            // culture-aware, case-insensitive comparison. The result is the metabase key of the
            // first match, or null if none matches.
            return entry.Children.Cast<DirectoryEntry>().Where(
                x => x.SchemaClassName == "IIsWebServer" &&
                     x.Properties["ServerComment"].Value.ToString().Equals(website, StringComparison.CurrentCultureIgnoreCase)).Select(x => x.Name).
                FirstOrDefault();
        }

        public static void StartWebsite()
        {
            // root/MicrosoftIISv2 is the IIS WMI provider namespace. Connect throws if that
            // namespace is absent, and nothing here catches the exception.
            var scope = new ManagementScope(new ManagementPath { Server = "localhost", NamespacePath = "root/MicrosoftIISv2" });

            scope.Connect();

            // The site key comes from the ADSI lookup, so a missing default site simply skips the
            // start.
            string siteId = GetSiteIdFromWebSiteName("Default Web Site");

            if (!string.IsNullOrEmpty(siteId))
            {
                // Backslashes and single quotes are escaped for the WQL string literal. A key of
                // "1" gives the condition Name = 'W3SVC/1'.
                var query =
                    new SelectQuery("SELECT * FROM IIsWebServer WHERE Name = 'W3SVC/" + siteId.Replace("\\", "\\\\").Replace("'", "\\'") + "'");

                using (var searcher = new ManagementObjectSearcher(scope, query))
                {
                    foreach (ManagementObject service in searcher.Get())
                    {
                        // Start is invoked on each object the query returns.
                        service.InvokeMethod("Start", new object[0]);
                    }
                }
            }
        }
    }
}
