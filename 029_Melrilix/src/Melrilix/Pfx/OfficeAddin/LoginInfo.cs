/*
 * Plain holder for a login's user and firm GUIDs, user name and session id, with a static Instance
 * and a blank Empty.
 */
using System;

namespace Melrilix.Pfx.OfficeAddin
{
	public class LoginInfo
	{
		public static LoginInfo Instance;
		public static LoginInfo Empty = new LoginInfo();
		public System.Guid UserGuid {get;set;}
		public System.Guid FirmGuid {get;set;}
		public string UserName {get;set;}
        public String SessionGuid 
        {
            get;
            set;
        }
    }
}
