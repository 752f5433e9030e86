/*
 * Abstract base for tray balloon notifications. It holds a tray icon and a localization service,
 * and each abstract method stands for one step of the update workflow that a subclass turns into a
 * localized balloon.
 */
using System.Windows.Forms;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.BalloonTips
{
  public abstract class BaseBalloonTips
  {
    protected NotifyIcon TipNotifyIcon { get; set; }
    protected IULocalizationService LocalizationService { set; get; }

    /// <summary>
    /// Leaves both properties null, so a subclass using it must set them before any balloon method
    /// runs.
    /// </summary>
    protected BaseBalloonTips(){}

    public BaseBalloonTips(NotifyIcon notifyIcon,IULocalizationService localizationService) 
    {
      TipNotifyIcon = notifyIcon;
      LocalizationService = localizationService;
    }

    public abstract void CheckUpdates();
    public abstract void UpdatesCompleted();
    public abstract void UpdateFailed();
    public abstract void NoConnection();
    public abstract void UpdatesAreAvailable();
    public abstract void DownloadRelease();
    public abstract void DownloadCompleted();   
  }
}
