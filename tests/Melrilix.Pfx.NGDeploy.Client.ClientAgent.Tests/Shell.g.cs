// What the XAML compiler makes of 010's Shell.xaml: the named elements and the handler it wires.
using System.Windows;
using System.Windows.Controls;
using MELRILIX.CommonUIFramework.Controls;

namespace Melrilix.Pfx.NGDeploy.Client.ClientAgent
{
    public partial class Shell
    {
        internal FrameworkElement grdMain, grdRightContent, btnHelpIcon, IUContentSpace, sprButton, grdButtons, btnSave,
            btnCancelUpdate, btnCancel, lblAccountNo, LeftNavBg, grdLeft, sclvwrLeftNav;

        internal PFXTreeView trvLeftNav;

        private void InitializeComponent()
        {
            foreach (var field in GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(FrameworkElement)) field.SetValue(this, new FrameworkElement());
            }
            trvLeftNav = new PFXTreeView();
            StateChanged += Window_StateChanged;
        }
    }
}
