/*
 * A serializable wrapper holding a list of logon-user and download-path pairs.
 */
using System;
using System.Collections.Generic;
namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    [Serializable]
    public class InstallUserMetricsDownloadCollection
    {
       
        public List<UserList> DownloadPathCollection { get; set; }
    }
}
