/*
 * Plain settings object shaped like ConfigurableValues, with three differences: it uses
 * List<String> where that class uses arrays, it keeps a separate email list beside each domain
 * list, and it has no serialization attributes.
 */
using System;
using System.Collections.Generic;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    public class EmailConfiguration
    {
        public string LogFile { get; set; }
        public string SMTPServer { get; set; }
        public string SMTPPort { get; set; }
        public bool OverrideFromEmail { get; set; }
        public bool OverrideToEmail { get; set; }
        public bool OverrideCcEmail { get; set; }
        public bool OverrideBccEmail { get; set; }
        public string FromEmail { get; set; }
        public string ToEmail { get; set; }
        public string CcEmail { get; set; }
        public string BccEmail { get; set; }
        public string NonSMTP_ErrorNotificationList { get; set; }

        /// <summary>
        /// Here the allow lists share one switch named UseWhiteBlackListingDomains. All four lists
        /// are null until they are assigned.
        /// </summary>
        public bool UseWhiteBlackListingDomains { get; set; }
        public List<String> WhiteListDomains { get; set; }
        public List<String> WhiteListEmails { get; set; }
        public bool UseBlackListingDomains { get; set; }
        public List<String> BlackListDomains { get; set; }
        public List<String> BlackListEmails { get; set; }

        public bool FilterDuplicateEmailAddresses { get; set; }
    }
}
