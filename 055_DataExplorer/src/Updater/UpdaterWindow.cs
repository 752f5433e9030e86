using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using DataExplorer.Properties;

namespace DataExplorer.Updater {

  #pragma warning disable 1591

  public partial class UpdaterWindow : Window, System.Windows.Markup.IComponentConnector {
    private CancellationTokenSource cancellationTokenSource = new();
#if DUPLICATE_MEMBER // the decompiled connector: UpdaterWindow.xaml generates the fields, InitializeComponent and Connect
    internal CheckBox chkAtStartUp;
    internal Button btnOK;
    internal Button btnCancel;
    internal Button btnCancelCheck;
    private bool contentLoaded;
#endif

    public UpdaterWindow() {
      InitializeComponent();
    }

    private async void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
      if (!((bool) e.NewValue))
        return;
      if (this.DataContext is not UpdaterDataContext dataContext || dataContext.StaticLoadData)
        return;
      dataContext.State = State.Checking;
      cancellationTokenSource ??= new();
      await dataContext.CheckForUpdatesAsync(cancellationTokenSource.Token);
      if (!cancellationTokenSource.Token.IsCancellationRequested)
        dataContext.State = State.Checked;
      cancellationTokenSource.Dispose();
      cancellationTokenSource = null;
    }

    private void OnCancelCheckClick(object sender, RoutedEventArgs e) {
      cancellationTokenSource?.Cancel();
    }

    private void OnOkClick(object sender, RoutedEventArgs e) {
      if (this.DataContext is not UpdaterDataContext dataContext)
        return;
      if (dataContext.WebFile.Url != null) {
        (new Process() {
          StartInfo = {
            UseShellExecute = true,
            FileName = dataContext.WebFile.Url
          }
        }).Start();
      }
      Close();
    }

#if DUPLICATE_MEMBER // the decompiled connector (see above)
    [GeneratedCode("PresentationBuildTasks", "8.0.1.0"), DebuggerNonUserCode]
    public void InitializeComponent() {
      if (contentLoaded)
        return;
      contentLoaded = true;
      Application.LoadComponent(this, new Uri(
        "/DataExplorer;V2.50.0.0;component/updater/updaterwindow.xaml", UriKind.Relative));
    }

    [GeneratedCode("PresentationBuildTasks", "8.0.1.0"), EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
    void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
      switch (connectionId) {
        case 1:
          ((UpdaterWindow) target).IsVisibleChanged += new DependencyPropertyChangedEventHandler(this.OnIsVisibleChanged);
          break;
        case 2:
          this.chkAtStartUp = (CheckBox) target;
          break;
        case 3:
          this.btnOK = (Button) target;
          this.btnOK.Click += new RoutedEventHandler(this.OnOkClick);
          break;
        case 4:
          this.btnCancel = (Button) target;
          break;
        case 5:
          this.btnCancelCheck = (Button) target;
          this.btnCancelCheck.Click += new RoutedEventHandler(this.OnCancelCheckClick);
          break;
        default:
          this.contentLoaded = true;
          break;
      }
    }

#endif

    #pragma warning restore 1591
  }
}
