/*
 * Holds the bindable state of the update check: a check state, the lookup result and a start-up
 * flag, with State, WebFile and CheckAtStartUp raising a change notification when set. A new
 * instance starts in Checking with a result reporting no new version, and CheckForUpdatesAsync
 * then swaps in whatever the web lookup returns.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using DataExplorer.Properties;

namespace DataExplorer.Updater {

  public class UpdaterDataContext : ObservableModel {
    private bool staticLoadData;
    private State state;
    private WebFile webFile;
    private bool checkAtStartUp;

    /// <summary>
    /// Setting this raises no change notification, unlike the other properties.
    /// </summary>
    public bool StaticLoadData {
      get {
        return this.staticLoadData;
      }
      set {
        this.staticLoadData = value;
      }
    }

    public State State {
      get {
        return this.state;
      }
      set {
        this.state = value;
        this.OnPropertyChanged(nameof (State));
      }
    }

    public WebFile WebFile {
      get {
        return this.webFile;
      }
      set {
        this.webFile = value;
        this.OnPropertyChanged(nameof (WebFile));
      }
    }

    public bool CheckAtStartUp {
      get {
        return this.checkAtStartUp;
      }
      set {
        this.checkAtStartUp = value;
        this.OnPropertyChanged(nameof (CheckAtStartUp));
      }
    }

    public UpdaterDataContext() {
      this.StaticLoadData = false;
      this.State = DataExplorer.Updater.State.Checking;
      this.WebFile = new WebFile(new bool?(false));
    }

    /// <summary>
    /// Replaces only WebFile; State is left for the caller to update.
    /// </summary>
    public async Task CheckForUpdatesAsync(CancellationToken token) {
      WebFile result = await WebContentFacade.CheckForUpdatesAsync(token);
      this.WebFile = result;
    }
  }
}
