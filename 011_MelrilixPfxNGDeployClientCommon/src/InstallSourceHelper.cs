/*
 * Caches install-source metadata for products, their patches and additional source locations in
 * one XmlSerializer file. The file sits in a fixed subfolder of the machine-wide common
 * application data directory. WriteInstallSource creates the folder when needed and replaces the
 * file with the whole InstallSourceMetaData tree. ReadInstallSource returns null when the folder
 * or file is missing; otherwise it deserializes that tree. Both methods lock on the same object,
 * so threads in one process read and write one at a time. The classes below define the XML shape,
 * so renaming a public property changes its element name and older files no longer fill it.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml.Serialization;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// This class helps us to save and cache install source information
    /// </summary>
    public static class InstallSourceHelper
    {
        private static object _lockObj = new object();
        /// <summary>
        /// CommonApplicationData is a machine-wide folder, so the cache is shared by every user on
        /// the computer instead of kept per user.
        /// </summary>
        private static string _sourceCacheLocation = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        private static string _sourceCacheDirectory = Path.Combine(_sourceCacheLocation, "ELDETEC\\InstallSourceInfo");
        /// <summary>
        /// This is the full path of the single cache file that both methods use.
        /// </summary>
        private static string _installSourceInfoXML = Path.Combine(_sourceCacheDirectory, "InstallSourceInfo.xml");

        /// <summary>
        /// Reads the install source
        /// </summary>
        /// <returns></returns>
        public static InstallSourceMetaData ReadInstallSource()
        {
            lock (_lockObj)
            {
                InstallSourceMetaData cachedInstallSourceMetaData = null;

                // A missing folder or file is not treated as an error. The caller gets null, the
                // same result as when nothing was ever written.
                if (!Directory.Exists(_sourceCacheDirectory))
                {
                    return cachedInstallSourceMetaData;
                }

                if (!File.Exists(_installSourceInfoXML))
                {
                    return cachedInstallSourceMetaData;
                }

                // FileShare.ReadWrite lets this read open the file even while another handle has
                // it open for writing.
                using (FileStream fs = new FileStream(_installSourceInfoXML, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(InstallSourceMetaData));

                    // A file that is not valid XML for InstallSourceMetaData makes Deserialize
                    // throw, and that exception is not caught here.
                    cachedInstallSourceMetaData = (InstallSourceMetaData)xs.Deserialize(fs);
                };

                return cachedInstallSourceMetaData;
            }
        }

        /// <summary>
        /// Writes the install source.
        /// </summary>
        /// <param name="installSourceInfo">The install source info.</param>
        public static void WriteInstallSource(InstallSourceMetaData installSourceInfo)
        {
            lock (_lockObj)
            {
                if (!Directory.Exists(_sourceCacheDirectory))
                {
                    // CreateDirectory also builds any missing parent folders, so the first write
                    // on a new machine does not fail on the path.
                    Directory.CreateDirectory(_sourceCacheDirectory);
                }

                // Serialize the informmation - overriding any older version of xml.
                using (StreamWriter writer = new StreamWriter(_installSourceInfoXML))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(InstallSourceMetaData));
                    serializer.Serialize(writer, installSourceInfo);
                };
            }
        }
    }

    /// <summary>
    /// XmlRoot with no name keeps the class name as the root element name.
    /// </summary>
    [XmlRoot]
    public class InstallSourceMetaData
    {
        /// <summary>
        /// The property has no initializer, so it is null on a new instance and stays null after
        /// reading a file that has no list element.
        /// </summary>
        public List<ProductMetaData> ProductMetaDataList { get; set; }
    }

    /// <summary>
    ///     Holds Metadata about a product
    /// </summary>
    public class ProductMetaData
    {
        public string ProductName { get; set; }

        public string ProductGuid { get; set; }

        public string ProductVersion { get; set; }

        public string InstallSource { get; set; }

        public string SetUpUri { get; set; }

        public string LocalPackage { get; set; }

        public long OriginalPackageSize { get; set; }

        public long LocalPackageSize { get; set; }

        // The variable list paths are for the maintenance and repair installations
        public string LocalVariableListPath { get; set; }

        public string ServerVariableListPath { get; set; }

        public List<PatchMetaData> PatchMetaDataList { get; set; }

        // List of additional source object
        public List<AdditionalSource> AdditionalSourceList { get; set; }

    }

    public class PatchMetaData
    {
        public string PatchName { get; set; }
        public string PatchVersion { get; set; }

        public string InstallSource { get; set; }

        public string PatchUri { get; set; }

        public string LocalPackage { get; set; }

        public long OriginalPackageSize { get; set; }

        public long LocalPackageSize { get; set; }

        public string PatchGuid { get; set; }

        public bool IsUninstallPatchRequired { get; set; }
    }

    public class AdditionalSource
    {
        public string AdditionalSourceUri { get; set; }

        public string AdditionalSourceLocalPath { get; set; }
    }
}
