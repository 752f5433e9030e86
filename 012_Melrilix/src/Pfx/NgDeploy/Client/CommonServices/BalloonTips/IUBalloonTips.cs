/*
 * Shows localized tray balloons for the IU flavour of the update workflow. Each override makes a
 * single ShowBalloonTip call with a 10000 ms timeout argument and a title and text looked up only
 * under PFXIUM keys. Failure and no-connection use the error icon and every other step uses the
 * info icon. Apart from the checking title, the title keys match those of DLMBalloonTips, so only
 * the body text differs between the two.
 */
using System.Windows.Forms;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.BalloonTips
{
  public class IUBalloonTips : BaseBalloonTips
  {
    /// <summary>
    /// Private, so every instance receives an icon and a localization service through the public
    /// constructor.
    /// </summary>
    private IUBalloonTips(){}
    public IUBalloonTips(NotifyIcon notifyIcon,IULocalizationService localizationService)
      :base(notifyIcon,localizationService)
    {
    }


    public override void CheckUpdates()
    {
      // The checking title key has no underscore after Tray, unlike the other title keys.
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_TrayTitleChecking"), LocalizationService.GetString("PFXIUM_Tray_Text_Checking"), ToolTipIcon.Info);
    }

    public override void UpdatesCompleted()
    {
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_Installed"), LocalizationService.GetString("PFXIUM_Tray_Text_installed"), ToolTipIcon.Info);
    }

    public override void UpdateFailed()
    {
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_Notall"), LocalizationService.GetString("PFXIUM_Tray_Text_Notall"), ToolTipIcon.Error);
    }

    public override void NoConnection()
    {
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_NoConn"), LocalizationService.GetString("PFXIUM_Tray_Text_NoConn"), ToolTipIcon.Error);
    }

    public override void UpdatesAreAvailable()
    {
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_available"), LocalizationService.GetString("PFXIUM_Tray_Text_available"), ToolTipIcon.Info);
    }

    public override void DownloadRelease()
    {
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_DownloadRelease"), LocalizationService.GetString("PFXIUM_Tray_Text_DownloadRelease"), ToolTipIcon.Info);
    }

    public override void DownloadCompleted()
    {
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_DownloadComplete"), LocalizationService.GetString("PFXIUM_Tray_Text_DownloadComplete"), ToolTipIcon.Info);
    }
  }
}
