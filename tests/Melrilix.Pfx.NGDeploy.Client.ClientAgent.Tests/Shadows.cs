// Classes of 008, 011, 015, 017 and 022 whose members take WPF types, restated over WpfTypes.cs for the tests
// only, so the agent's sources compile and load under Mono. The message boxes are not shown in these tests.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using Unity;

namespace MELRILIX.CommonUIFramework.Controls
{
    public class PFXTreeViewItem : System.Windows.Controls.TreeViewItem
    {
    }

    public class PFXTreeView : System.Windows.Controls.TreeView
    {
    }

    public class PFXDataGrid : FrameworkElement
    {
    }

    public static class PFXMessageBoxN
    {
        public static IPFXMessageBoxResult Show(string text, string caption, PFXMessageBoxButtons buttons, PFXMessageBoxImage image) { throw new NotSupportedException(text); }

        public static IPFXMessageBoxResult Show(List<Inline> text, string caption, PFXMessageBoxButtons buttons, PFXMessageBoxImage image) { throw new NotSupportedException(caption); }

        public static IPFXMessageBoxResult Show(List<Inline> text, string caption, List<PFXMessageBoxCustomButtons> buttons, PFXMessageBoxImage image) { throw new NotSupportedException(caption); }
    }
}

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    public class WaitCursorIndicator : IDisposable
    {
        public WaitCursorIndicator(FrameworkElement owner) { }

        public void Dispose() { }
    }
}

// The install and preferences views (015, 017: XAML with Infragistics and WinForms parts), without their
// drawing; the tabs are opened with them.
namespace Melrilix.PFX.NGDeploy.Client.InstallUILayout.Views
{
    public class InstallUILayout : FrameworkElement, Infrastructure.Interfaces.IInstallUILayout
    {
        public Infrastructure.Interfaces.IInstallUILayoutPresentationModel Model { get; set; }

        public Infrastructure.IUType IUInstallType { get; set; }

        public IUnityContainer Container { get; set; }
    }
}

namespace Melrilix.Pfx.NGDeploy.Client.Preferences.Views
{
    public class PreferencesLayout : FrameworkElement, IPreferencesLayout
    {
        public IPreferencesPresentationModel Model { get; set; }

        public IUnityContainer Container { get; set; }

        public Microsoft.Practices.Prism.Events.IEventAggregator Aggregator { get; set; }
    }
}

// 022's upgrade wizards, which 010's UpgradeManager opens; not shown in these tests.
namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public class UpgradeWindow : Window
    {
        public UpgradeWindow(Microsoft.Practices.Prism.Regions.IRegionManager regions, IUnityContainer container) { }

        public bool SetPageCompleted { get; set; }

        public bool SetFinishButton { get; set; }

        public bool? ShowDialog() { throw new NotSupportedException(); }
    }

    public class ServerUpgradeWindow : UpgradeWindow
    {
        public ServerUpgradeWindow(Microsoft.Practices.Prism.Regions.IRegionManager regions, IUnityContainer container) : base(regions, container) { }
    }
}
