/*
 * A serializable data holder for sync details: the observable SyncDetail rows, the most recent
 * sync date, the last download result, the current page number, and the update-in-progress and
 * database rollback flags.
 */
using System;
using System.Collections.ObjectModel;
using Melrilix.Pfx.NgDeploy.Client.OPServerCommon.SyncService;

namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon
{
    [Serializable]
    public class SyncDetailList
    {
        public ObservableCollection<SyncDetail> SyncDetailData { get; set; }
        
        public String RecentSyncDate { get; set; }

        public String LastDownloadResult { get; set; }

        public Int32 CurrentPage { get; set; }

        public bool UpdateInprogress { get; set; }
        public bool RollbackProductDB { get; set; }
        public bool RollbackIUDB { get; set; }

        public bool DbRollbackrequired { get; set; }
    }
}
