/*
 * Shows localized tray balloons for the DLM flavour of the update workflow. Each override makes a
 * single ShowBalloonTip call: a title and a text, both looked up by resource key, with a 10000 ms
 * timeout argument. Failure and no-connection use the error icon, and every other step uses the
 * info icon. Most titles share the PFXIUM keys used by IUBalloonTips, while the texts and the
 * checking title use DLM keys.
 */
using System.Windows.Forms;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.BalloonTips
{
  public class DLMBalloonTips : BaseBalloonTips
  {
     /// <summary>
     /// Private, so callers can't build an instance without an icon and a localization service.
     /// </summary>
     private DLMBalloonTips(){}

      public DLMBalloonTips(NotifyIcon notifyIcon, IULocalizationService localizationService)
      : base(notifyIcon,localizationService)
    {
    }


    public override void CheckUpdates()
    {
      // The checking title comes from a DLM key, unlike the other titles, which reuse the shared
      // PFXIUM title keys.
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("DLM_TrayTitleChecking"), LocalizationService.GetString("DLM_Tray_Text_Checking"), ToolTipIcon.Info);
    }

    public override void UpdatesCompleted()
    {
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_Installed"), LocalizationService.GetString("DLM_Tray_Text_installed"), ToolTipIcon.Info);
    }

    public override void UpdateFailed()
    {
      // The error icon marks this balloon and the no-connection one as failures.
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_Notall"), LocalizationService.GetString("DLM_Tray_Text_Notall"), ToolTipIcon.Error);
    }

    public override void NoConnection()
    {
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_NoConn"), LocalizationService.GetString("DLM_Tray_Text_NoConn"), ToolTipIcon.Error);
    }

    public override void UpdatesAreAvailable()
    {
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_available"), LocalizationService.GetString("DLM_Tray_Text_available"), ToolTipIcon.Info);
    }

    public override void DownloadRelease()
    {
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_DownloadRelease"), LocalizationService.GetString("DLM_Tray_Text_DownloadRelease"), ToolTipIcon.Info);
    }

    public override void DownloadCompleted()
    {
      TipNotifyIcon.ShowBalloonTip(10000, LocalizationService.GetString("PFXIUM_Tray_Title_DownloadComplete"), LocalizationService.GetString("DLM_Tray_Text_DownloadComplete"), ToolTipIcon.Info);
    }
  }
}
