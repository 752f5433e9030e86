/*
 * Keeps a download history for each install type as an XML file in the machine-wide isolated store
 * for this assembly. GetFileName chooses the file. GetPastDownloadList deserializes it.
 * WriteIntoDownloadStatusFile reads that list, replaces earlier failed records for the same
 * product and path, appends the new record and rewrites the file. ClearRecord rebuilds the file
 * from a list the caller passes in. Every write recreates the whole file, so whichever call writes
 * last decides what is stored.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    using Melrilix.Pfx.NGDeploy.Client.Common;
    using Melrilix.Pfx.NGDeploy.Client.Enitities;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;
    using Infrastructure.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// View past downloads service
    /// </summary>
    public class ViewPastDownloadsService : IViewPastDownloadsService
    {
        /// <summary>
        /// Removed collection
        /// </summary>
        private ObservableCollection<DownloadDetail> removedcollection;

        /// <summary>
        /// Gets a list of past downloads
        /// </summary>
        public ObservableCollection<DownloadDetail> PastDownloadList { get; private set; }

        /// <summary>
        /// Clears the record
        /// </summary>
        /// <param name="downloaddetailsList">The downloaddetails list.</param>
        /// <param name="productInstallType">Type of the product install.</param>
        /// <returns></returns>
        public bool ClearRecord(ObservableCollection<DownloadDetail> downloaddetailsList, IUProductInstallType productInstallType)
        {
            // Starts an empty list that will replace the stored file. Unselected entries are
            // copied into it unchanged; selected ones are filtered below.
            DownloadDetailList pastDownloads = new DownloadDetailList();
            pastDownloads.PastDownloadList = new ObservableCollection<DownloadDetail>();
            this.removedcollection = new ObservableCollection<DownloadDetail>();
            for (int i = 0; i < downloaddetailsList.Count; i++)
            {
                if (downloaddetailsList[i].IsSelected)
                {
                    // A selected DLM entry whose product name is "TAX" in any letter case is kept
                    // and flagged IsDeleted. Other selected entries leave the file and go to
                    // removedcollection. Example: under DLM, with items A, B and C where B is
                    // selected with product "Tax", all three are written and B has IsDeleted true.
                    if (productInstallType == IUProductInstallType.DLM && downloaddetailsList[i].ProductName.ToUpper() == "TAX")
                    {
                        downloaddetailsList[i].IsDeleted = true;
                        pastDownloads.PastDownloadList.Add(downloaddetailsList[i]);
                    }
                    else
                    {
                        // removedcollection is replaced on every call, so it holds only the
                        // entries removed by the latest ClearRecord.
                        this.removedcollection.Add(downloaddetailsList[i]);
                    }
                }
                else
                {
                    pastDownloads.PastDownloadList.Add(downloaddetailsList[i]);
                }
            }

            // The store is per machine and per assembly, so every user of this assembly on the
            // machine shares these files.
            IsolatedStorageFile isoFile = IsolatedStorageFile.GetMachineStoreForAssembly();

            // FileMode.Create truncates any existing file, so afterwards the stored list is
            // exactly pastDownloads. Errors in opening or serializing propagate to the caller, so
            // true is the only value this method returns.
            using (var writer = new StreamWriter(new IsolatedStorageFileStream(GetFileName(productInstallType), FileMode.Create, FileAccess.Write, isoFile)))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(DownloadDetailList));
                serializer.Serialize(writer, pastDownloads);
            }

            isoFile.Dispose();
            isoFile.Close();

            return true;
        }

        /// <summary>
        /// Gets the past download list.
        /// </summary>
        /// <param name="productInstallType">Type of the product install.</param>
        /// <returns></returns>
        public DownloadDetailList GetPastDownloadList(IUProductInstallType productInstallType)
        {
            DownloadDetailList pastDownloads = null;
            try
            {
                IsolatedStorageFile isoFile = IsolatedStorageFile.GetMachineStoreForAssembly();
                // Passing the file name as the search pattern returns an empty array when the file
                // does not exist. The method then returns null without logging anything.
                string[] fileNames = isoFile.GetFileNames(this.GetFileName(productInstallType));

                if (fileNames.Length == 0)
                {
                    return null;
                }

                using (var reader = new StreamReader(new IsolatedStorageFileStream(this.GetFileName(productInstallType), FileMode.Open, isoFile)))
                {
                    var serializer = new XmlSerializer(typeof(DownloadDetailList));
                    pastDownloads = (DownloadDetailList)serializer.Deserialize(reader);
                }
            }
            catch (Exception exception)
            {
                // Any failure in opening or deserializing is logged, and null is returned.
                LogHelper.LogHelperInstance.WriteAuditLog("User -Preferences", exception.Message);
            }

            return pastDownloads;
        }

        /// <summary>
        /// Writes the download status into downloadstatus.xml file.
        /// </summary>
        /// <param name="downloadDetail">The download detail.</param>
        /// <param name="productInstallType">Type of the product install.</param>
        /// <returns></returns>
        public bool WriteIntoDownloadStatusFile(DownloadDetail downloadDetail, IUProductInstallType productInstallType)
        {
            bool success = false;
            if (downloadDetail != null)
            {
                IsolatedStorageFile isoFile = IsolatedStorageFile.GetMachineStoreForAssembly();
                // Because GetPastDownloadList returns null for a missing or unreadable file, the
                // list then starts empty. Rewriting it below replaces any unreadable earlier
                // contents.
                DownloadDetailList pastDownloads = this.GetPastDownloadList(productInstallType);
                if (pastDownloads == null)
                {
                    pastDownloads = new DownloadDetailList();
                }

                if (pastDownloads.PastDownloadList == null)
                {
                    pastDownloads.PastDownloadList = new ObservableCollection<DownloadDetail>();
                }

                // Only earlier records with the same ProductToken and DownloadPath whose status is
                // Failed are removed. A retry after a failure therefore leaves a single record.
                // Earlier records with any other status stay, so one product can have several
                // entries.
                List<DownloadDetail> existingFailedStatus = (from x in pastDownloads.PastDownloadList
                                                             where
                                                             x.ProductToken == downloadDetail.ProductToken && x.DownloadStatus == DownloadStatus.Failed && x.DownloadPath == downloadDetail.DownloadPath
                                                             select x).ToList();
                if (existingFailedStatus != null)
                {
                    foreach (var item in existingFailedStatus)
                    {
                        pastDownloads.PastDownloadList.Remove(item);
                    }
                }

                // The new record goes at the end, so the stored list follows the order of the
                // writes.
                pastDownloads.PastDownloadList.Add(downloadDetail);

                // The whole list is written again with FileMode.Create, replacing the previous
                // file contents.
                using (var writer = new StreamWriter(new IsolatedStorageFileStream(this.GetFileName(productInstallType), FileMode.Create, FileAccess.Write, isoFile)))
                {
                    var serializer = new XmlSerializer(typeof(DownloadDetailList));
                    serializer.Serialize(writer, pastDownloads);
                }

                isoFile.Dispose();
                isoFile.Close();

                success = true;
            }

            // The result is false only when downloadDetail is null; in that case nothing is read
            // or written.
            return success;
        }

        #region private methods        

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <param name="productInstallType">Type of the product install.</param>
        /// <returns></returns>
        private string GetFileName(IUProductInstallType productInstallType)
        {
            string fileName = string.Empty;
            // Each install type maps to its own file, so the download histories of different
            // install types never mix.
            if (productInstallType == IUProductInstallType.ProSystemFxOffline)
                fileName = "DownloadStatus.xml";
            if (productInstallType == IUProductInstallType.OPClient)
                fileName = "DownloadOPClientStatus.xml";
            if (productInstallType == IUProductInstallType.OPServer)
                fileName = "DownloadOPServerStatus.xml";
            if (productInstallType == IUProductInstallType.DLM)
                fileName = "DLMDownloadStatus.xml";
            return fileName;
        }

        /// <summary>
        /// Removes from cache.
        /// </summary>
        /// <param name="downloaddetail">The downloaddetail.</param>
        private void RemoveFromCache(DownloadDetail downloaddetail)
        {
            int index = -1;
            // Finds only the first entry whose ProductToken equals the given one. Later entries
            // with the same token stay in the list.
            for (int i = 0; i < this.PastDownloadList.Count; i++)
            {
                if (this.PastDownloadList[i].ProductToken.Equals(downloaddetail.ProductToken))
                {
                    index = i;
                    break;
                }
            }

            // Removes the entry from the in-memory PastDownloadList only; the stored file is not
            // rewritten here.
            if (index != -1)
                this.PastDownloadList.RemoveAt(index);
        }
        #endregion private methods

    }
}
