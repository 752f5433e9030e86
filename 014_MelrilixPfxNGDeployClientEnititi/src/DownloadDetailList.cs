/*
 * Serializable wrapper holding one settable observable collection of download detail entries.
 */
using System;
using System.Collections.ObjectModel;

namespace Melrilix.Pfx.NGDeploy.Client.Enitities
{
    [Serializable]
    public class DownloadDetailList
    {
        public ObservableCollection<DownloadDetail> PastDownloadList { get; set; }
    }
}
