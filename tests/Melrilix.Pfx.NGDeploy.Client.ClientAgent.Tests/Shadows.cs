// Classes of 008, 011 and 060 whose members take WPF types, restated over WpfTypes.cs for the tests only, so
// the shell's source compiles and loads under Mono. The message boxes are not shown in these tests.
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

namespace Infrastructure.Interfaces
{
    public interface IUpdateUILayout
    {
        MELRILIX.CommonUIFramework.Controls.PFXDataGrid UpdateDatagrid { get; }
    }
}
