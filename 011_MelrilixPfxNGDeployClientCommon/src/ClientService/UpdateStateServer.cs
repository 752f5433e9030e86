/*
 * Stores two runtime state records as DataContract XML files in this assembly's machine-scoped
 * isolated store: UpdateWcfServiceRuntimeInfo for the update service and
 * PatchInstallationRuntimeInfo for a patch install. Each type has a Read overload and a Write
 * overload. Read sets its out parameter to null when the file has not been written yet. Write
 * creates the file or replaces it. All four methods lock on the same object, so within one process
 * a read and a write never interleave, even when they touch different files.
 */
using System;
using System.Runtime.Serialization;
using System.IO.IsolatedStorage;
using System.IO;
using System.Xml;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NGDeploy.Client.Common.ClientService
{
    /// <summary>
    /// Used serilaize and deserialize the update code during update process
    /// </summary>
    public static class UpdateStateServer
    {
        /// <summary>
        /// A single lock object guards both files, so writing one record also blocks readers of the
        /// other.
        /// </summary>
        static object _lockObj = new object();
        /// <summary>
        /// Read and Write for UpdateWcfServiceRuntimeInfo must use this same name inside the
        /// isolated store.
        /// </summary>
        static string _runtimeInfoSerial = "UpdateWcfServiceRuntimeInfo.xml";
        static string _runtimePatchInfoSerial = "PatchRuntimeInfo.xml";

        public static void Read(out UpdateWcfServiceRuntimeInfo runtimeInfo)
        {
            lock (_lockObj)
            {
                IsolatedStorageFile isf = IsolatedStorageFile.GetMachineStoreForAssembly();

                // GetFileNames with the exact file name works as an existence test. An empty array
                // means nothing has been written, and the caller gets null instead of an
                // exception.
                if (isf.GetFileNames(_runtimeInfoSerial).Length == 0)
                {
                    runtimeInfo = null;
                }

                else
                {
                    using (IsolatedStorageFileStream iss = new IsolatedStorageFileStream(_runtimeInfoSerial, FileMode.Open, FileAccess.Read, isf))
                    {
                        // The reader uses default quotas. ReadObject with verifyObjectName set to
                        // true throws when the root element does not match the
                        // UpdateWcfServiceRuntimeInfo contract.
                        XmlDictionaryReader xdr = XmlDictionaryReader.CreateTextReader(iss, new XmlDictionaryReaderQuotas());
                        DataContractSerializer ser = new DataContractSerializer(typeof(UpdateWcfServiceRuntimeInfo));
                        runtimeInfo = (UpdateWcfServiceRuntimeInfo)ser.ReadObject(xdr, true);

                        xdr.Close();
                    }
                }
            }
        }

        public static void Write(UpdateWcfServiceRuntimeInfo runtimeInfo)
        {
            // Any failure here is logged and swallowed, so the caller cannot tell whether the
            // state was saved. The PatchInstallationRuntimeInfo overload below lets exceptions
            // reach its caller instead.
            try
            {
                lock (_lockObj)
                {
                    IsolatedStorageFile isf = IsolatedStorageFile.GetMachineStoreForAssembly();

                    // FileMode.Create truncates an existing file, so each write replaces the whole
                    // record rather than appending to it.
                    using (IsolatedStorageFileStream iss = new IsolatedStorageFileStream(_runtimeInfoSerial, FileMode.Create, FileAccess.Write, isf))
                    {
                        DataContractSerializer ser = new DataContractSerializer(typeof(UpdateWcfServiceRuntimeInfo));

                        ser.WriteObject(iss, runtimeInfo);
                    }

                    isf.Close();
                    isf.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateWcfServiceRuntimeInfo exception ", ex);
            }

        }

        public static void Read(out PatchInstallationRuntimeInfo runtimeInfo)
        {
            lock (_lockObj)
            {
                IsolatedStorageFile isf = IsolatedStorageFile.GetMachineStoreForAssembly();

                // This uses the same existence test as the other Read. A missing patch file yields
                // null instead of throwing.
                if (isf.GetFileNames(_runtimePatchInfoSerial).Length == 0)
                {
                    runtimeInfo = null;
                }

                else
                {
                    using (IsolatedStorageFileStream iss = new IsolatedStorageFileStream(_runtimePatchInfoSerial, FileMode.Open, FileAccess.Read, isf))
                    {
                        XmlDictionaryReader xdr = XmlDictionaryReader.CreateTextReader(iss, new XmlDictionaryReaderQuotas());
                        DataContractSerializer ser = new DataContractSerializer(typeof(PatchInstallationRuntimeInfo));
                        runtimeInfo = (PatchInstallationRuntimeInfo)ser.ReadObject(xdr, true);

                        xdr.Close();
                    }
                }
            }
        }

        public static void Write(PatchInstallationRuntimeInfo runtimeInfo)
        {
            lock (_lockObj)
            {
                IsolatedStorageFile isf = IsolatedStorageFile.GetMachineStoreForAssembly();

                // There is no try/catch here, so I/O and serialization errors reach the caller.
                // FileMode.Create replaces any earlier patch state.
                using (IsolatedStorageFileStream iss = new IsolatedStorageFileStream(_runtimePatchInfoSerial, FileMode.Create, FileAccess.Write, isf))
                {
                    DataContractSerializer ser = new DataContractSerializer(typeof(PatchInstallationRuntimeInfo));

                    ser.WriteObject(iss, runtimeInfo);
                }
            }
        }
    }
}
