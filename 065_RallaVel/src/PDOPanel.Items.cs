using System.Collections.ObjectModel;
using System.IO;

namespace RallaVel
{
    /// <summary>A flash record of a panel as the panel's record lists hold it.</summary>
    internal interface IPDOFlashItem
    {
        void WriteStruct(MemoryStream ms);
        void ReadStruct(MemoryStream ms);
    }

    internal sealed partial class PDOPanel
    {
        /// <summary>A panel always holds a dialer and an IP dialer; they count as records only once added (DialerEnabled, IPReportingEnabled).</summary>
        public PDOPanel()
        {
            PDOflash_dialer = new PDOflash_dialer { Panel = this };
            PDOflash_ip_dialer = new PDOflash_ip_dialer { Panel = this };
        }

        /// <summary>The panel's own records, in the order read.</summary>
        public ObservableCollection<IPDOFlashItem> PDOFlashItems { get; } = new ObservableCollection<IPDOFlashItem>();

        /// <summary>The records a network configuration adds (network definition, annunciators, building access, pseudo points, zone building references).</summary>
        public ObservableCollection<IPDOFlashItem> PDONetworkFlashItems { get; } = new ObservableCollection<IPDOFlashItem>();

        public PDOflash_system_options PDOflash_system_options { get; set; }
        public PDOflash_ethernet_id PDOflash_ethernet_id { get; set; }
        public PDOflash_email PDOflash_email { get; set; }
        public PDOflash_user_profiles PDOflash_user_profiles { get; set; }
        public PDOflash_job_details PDOflash_job_details { get; set; }
        public PDOflash_prog_board_relays PDOflash_prog_board_relays { get; set; }
        public PDOflash_dialer PDOflash_dialer { get; set; }
        public PDOflash_ip_dialer PDOflash_ip_dialer { get; set; }
        public PDOflash_cross_zone PDOflash_cross_zone { get; set; }
        public PDOflash_email_reporting PDOflash_email_reporting { get; set; }
        public PDOflash_oem_code_options PDOflash_oem_code_options { get; set; }
        public PDOflash_network_dialer_panel_mask PDOflash_network_dialer_panel_mask { get; set; }
        public PDOflash_network_ip_dialer_panel_mask PDOflash_network_ip_dialer_panel_mask { get; set; }

        /// <summary>A configuration without e-mail reminders or smoke control gets empty ones (ReadFromStream adds them).</summary>
        public PDOflash_email_reminders PDOflash_email_reminders { get; set; } = new PDOflash_email_reminders();
        public PDOflash_smk_ctrl PDOflash_smk_ctrl { get; set; } = new PDOflash_smk_ctrl();

        private PDOflash_zone _PDOflash_zone;
        private PDOflash_zone_assignment_pool _PDOflash_zone_asssignment_pool;
    }
}
