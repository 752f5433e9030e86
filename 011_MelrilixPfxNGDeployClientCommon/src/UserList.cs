/*
 * A serializable pair of a logon user name and a download path. The LogonUser property reads and
 * writes the _userName field.
 */
using System;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    [Serializable]
    public class UserList
    {
        private string _userName;
        private string _downloadPath;       

        public string LogonUser
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string DownloadPath
        {
            get { return _downloadPath; }
            set { _downloadPath = value; }
        }
    }
}
