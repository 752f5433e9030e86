/*
 * Caches a list of pod names as an XML file, AvailablePods\AvailablePodsInfo.xml under WK in the
 * machine-wide common application data folder. It uses XmlSerializer on AvailablePodsData, which
 * holds a list of AvailablePod entries. Reads and writes share one static lock, so within a
 * process they never overlap. A read before any write returns null rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    public class AvailablePodHelper
    {
        /// <summary>
        /// Guards the cache file for both the reader and the writer; it has no effect on other
        /// processes.
        /// </summary>
        static object lockObj = new object();
        static string sourceCacheLocation = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
        static string sourceCacheDirectory = Path.Combine(sourceCacheLocation, "WK", @"AvailablePods");
        static string availablePodsInfoXML = Path.Combine(sourceCacheDirectory, "AvailablePodsInfo.xml");

        /// <summary>
        /// Reads the url information from the file, if the file is not present it returns null
        /// </summary>

        public static AvailablePodsData ReadAvailablePodsData()
        {
            lock (lockObj)
            {
                AvailablePodsData availablePodsData = null;
                if (!Directory.Exists(sourceCacheDirectory))
                {
                    return availablePodsData;
                }

                if (! File.Exists(availablePodsInfoXML))
                {
                    return availablePodsData;
                }

                // FileShare.ReadWrite lets the file be opened while another handle has it open for
                // writing; malformed XML makes Deserialize throw.
                using (FileStream fileStream = new FileStream(availablePodsInfoXML, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    XmlSerializer xmlDataFile = new XmlSerializer(typeof(AvailablePodsData));
                    availablePodsData = (AvailablePodsData)xmlDataFile.Deserialize(fileStream);
                }

                return availablePodsData;
            }
        }



        /// <summary>
        /// Writes availablePodsData to a file, if the file or directory is not present it creates one
        /// </summary>
        public static void WriteAvailablePodsData(AvailablePodsData availablePodsData)
        {
            lock (lockObj)
            {
                if (!Directory.Exists(sourceCacheDirectory))
                {
                    Directory.CreateDirectory(sourceCacheDirectory);
                }

                // StreamWriter(path) creates the file or overwrites an existing one, so each write
                // replaces the whole cached list.
                using (var writer = new StreamWriter(availablePodsInfoXML))
                {
                    var xmlDataFile = new XmlSerializer(typeof(AvailablePodsData));
                    xmlDataFile.Serialize(writer, availablePodsData);
                }
            }
        }
    }

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor and public get/set properties, which
    /// this class and AvailablePod provide.
    /// </summary>
    public class AvailablePodsData
    {
        public List<AvailablePod> AvailablePodList
        {
            get;
            set;
        }
    }

    public class AvailablePod
    {
        public string PodName
        {
            get;
            set;
        }

    }
}
