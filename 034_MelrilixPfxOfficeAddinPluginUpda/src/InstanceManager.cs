using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text;
using System.Threading;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService
{
    /// <summary>
    /// Class to manage a single instance of the Add-In manager.
    /// </summary>
    public class InstanceManager
    {
        /// <summary>
        /// The return value from native method, no error occurred.
        /// </summary>
        private const int NO_ERROR = 0;

        /// <summary>
        /// The return value from native method, when insufficient buffer.
        /// </summary>
        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// Determines whether this is first instance of same assembly.
        /// </summary>
        /// <param name="eventWaitHandle">
        /// If there is first instance of this application,
        /// event wait handle to signal first instance.
        /// </param>
        /// <returns>True if first instance of same assembly; otherwise, false.</returns>
        public static bool IsApplicationInstanceAlreadyRunning(out EventWaitHandle eventWaitHandle)
        {
            // The caller gets the opened handle when the event already exists, or the new handle
            // when this is the first instance.
            eventWaitHandle = null;
            bool isWaitHandleNotCreated = false;

            try
            {
                // Opens an event wait handle object by specified name.
                eventWaitHandle = EventWaitHandle.OpenExisting(IPCService.InstanceName);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // Eventhandle not created -> nobody is running
                isWaitHandleNotCreated = true;
            }

            // The named event is created, and false returned, only when opening it failed and
            // MonoInstanceLock.IsHeldElsewhere reports no holder. Holding the handle keeps the
            // name claimed for this process.
            if (isWaitHandleNotCreated && !MonoInstanceLock.IsHeldElsewhere(IPCService.InstanceName))
            {
                eventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset, IPCService.InstanceName);
                return false;
            }

            // This returns true when the event already exists or the name is held elsewhere.
            return true;
        }

        /// <summary>
        /// Start IPC server.
        /// </summary>
        public static void StartIpcServer()
        {
            // Create a dictionary to hold the IPC channel parameters
            Dictionary<string, string> ipcChannelParams = new Dictionary<string, string>();

            // Assign the IPC channels name to the Dictionary parameter
            ipcChannelParams.Add("portName", Common.IPCServiceConstants.ServerInstanceName);

            // Set the security level of the IPC channel
            string everyOnGroupName = GetCultureDependentEveryOneUserName();
            // With no resolved name, authorizedGroup is left unset and the channel keeps its
            // default access.
            if (!string.IsNullOrEmpty(everyOnGroupName))
            {
                ipcChannelParams.Add("authorizedGroup", everyOnGroupName);
            }

            // Create the server channel and register it
            IpcChannel ipcChannel = new IpcChannel(ipcChannelParams, null, null);
            // Passing false registers the channel without enforced security.
            ChannelServices.RegisterChannel(ipcChannel, false);

            // Register the remote object derived from MarshalByRef
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(IPCService), "IPCService", WellKnownObjectMode.Singleton);
        }

        /// <summary>
        /// Get the cluture dependent Un-translated Everyone of the localized OS.
        /// </summary>
        /// <returns>Cluture dependent Un-translated Everyone.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static string GetCultureDependentEveryOneUserName()
        {
            try
            {
                StringBuilder groupName = new StringBuilder();
                // A default StringBuilder has a capacity of 16, so the first call offers 16
                // characters. A longer name fails with ERROR_INSUFFICIENT_BUFFER and returns the
                // needed sizes in these variables.
                uint melrilixGroupName = Convert.ToUInt32(groupName.Capacity);
                StringBuilder referencedDomainName = new StringBuilder();
                uint melrilixReferencedDomainName = Convert.ToUInt32(referencedDomainName.Capacity);
                SID_NAME_USE sid_NAME_USE;
                // The SID is given as raw bytes. Its account name varies with the OS language, so
                // the name is looked up instead of written into the code.
                byte[] psid = new byte[] { 1, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0 };
                int lastError = 0;

                // Start to query name of account identifier (SID).
                if (NativeMethods.LookupAccountSid(null, psid, groupName, ref melrilixGroupName, referencedDomainName, ref melrilixReferencedDomainName, out sid_NAME_USE) == false)
                {
                    // Gets the last-error code value.
                    lastError = Marshal.GetLastWin32Error();
                    if (lastError == ERROR_INSUFFICIENT_BUFFER)
                    {
                        groupName.EnsureCapacity((int)melrilixGroupName);
                        referencedDomainName.EnsureCapacity((int)melrilixReferencedDomainName);
                        // This is reset so that a successful retry leaves NO_ERROR.
                        lastError = 0;
                        if (NativeMethods.LookupAccountSid(null, psid, groupName, ref melrilixGroupName, referencedDomainName, ref melrilixReferencedDomainName, out sid_NAME_USE) == false)
                        {
                            // Gets the last-error code value.
                            lastError = Marshal.GetLastWin32Error();
                        }
                    }
                }

                // Any other error, or a failed retry, yields an empty string, which StartIpcServer
                // treats as no group.
                if (lastError == NO_ERROR)
                {
                    return groupName.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            catch
            {
                // Exceptions also map to an empty string, so a failed lookup never stops the
                // server from starting.
                return string.Empty;
            }
        }
    }
}
