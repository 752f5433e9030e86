namespace RallaVel.PanelConvert
{
    /// <summary>
    /// Converts the records of a configuration being opened to another panel model, record by
    /// record (PDOPanel.ReadFromStream). Nothing in RallaVel hands one in yet; every open passes none.
    /// </summary>
    interface IPanelConverter
    {
        bool IsTargetBigPanel();
        PDOflash_pfc_6500_pwr_supply ConvertToPDOflashPfc6500PwrSupply(PDOflash_pwr_supply powerSupply);
        PDOflash_system_options Convert(PDOflash_system_options item);
        PDOflash_zone Convert(PDOflash_zone item);
        PDOflash_zone_assignment_pool Convert(PDOflash_zone_assignment_pool item);
        PDOflash_pwr_supply Convert(PDOflash_pwr_supply item);
        PDOflash_pfc_6500_pwr_supply Convert(PDOflash_pfc_6500_pwr_supply item);
        PDOflash_psn_1000_pwr_supply Convert(PDOflash_psn_1000_pwr_supply item);
        PDOflash_dialer Convert(PDOflash_dialer item);
        PDOflash_ip_dialer Convert(PDOflash_ip_dialer item);
        PDOflash_drv_50 Convert(PDOflash_drv_50 item);
        PDOflash_led_16 Convert(PDOflash_led_16 item);
        PDOflash_rly_5 Convert(PDOflash_rly_5 item);
    }
}
