/*
 * Serializable data contract for mail-sending settings. It holds the log file, SMTP host and port,
 * and override switches for each header with their replacement addresses. It also holds an error
 * notification list, arrays of allowed and blocked domains each with an on/off switch, and a
 * duplicate-address filter flag.
 */
using System;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    [DataContract()]
    [Serializable()]
    public class ConfigurableValues
    {
        [DataMember()]
        public string LogFile { get; set; }

        [DataMember()]
        public string SMTPServer { get; set; }

        /// <summary>
        /// The port is kept as text, so callers must parse it before using it as a number.
        /// </summary>
        [DataMember()]
        public string SMTPPort { get; set; }

        [DataMember()]
        public bool OverrideFromEmail { get; set; }

        [DataMember()]
        public bool OverrideToEmail { get; set; }

        [DataMember()]
        public bool OverrideCcEmail { get; set; }

        [DataMember()]
        public bool OverrideBccEmail { get; set; }

        [DataMember()]
        public string FromEmail { get; set; }

        [DataMember()]
        public string ToEmail { get; set; }

        [DataMember()]
        public string CcEmail { get; set; }

        [DataMember()]
        public string BccEmail { get; set; }

        [DataMember()]
        public string NonSMTP_ErrorNotificationList { get; set; }

        /// <summary>
        /// Each domain array is paired with its own boolean switch. The arrays are null until they
        /// are set.
        /// </summary>
        [DataMember()]
        public bool UseWiteListingDomains { get; set; }

        [DataMember()]
        public String[] WhiteListingDomains { get; set; }

        [DataMember()]
        public bool UseBlackListingDomains { get; set; }

        [DataMember()]
        public String[] BlackListingDomains { get; set; }

        [DataMember()]
        public bool FilterDuplicateEmailAddresses { get; set; }
    }
}
