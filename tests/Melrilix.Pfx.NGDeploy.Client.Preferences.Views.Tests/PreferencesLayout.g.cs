// What the XAML compiler makes of 017's ADM_ADIInstallUpdateMethod.xaml: the named controls and the
// handlers it wires (the selection handlers; the click handlers are user actions the tests do not take).
using System.Windows.Controls;

namespace Melrilix.Pfx.NGDeploy.Client.Preferences.Views
{
    public partial class PreferencesLayout
    {
        internal Control lblWelcomeMessage, lblAccountNumber, PreferencesHeaderLabel, btnAdvancedSettings, gradientLabel,
            txtBlkCheckUpdates, txtBlkCheckUpdatesDesc, AutomaticUpdates, lbAt, UpdateAutomatic, lblRadioDesc, UpdateNotify,
            lblRadioNotifyDesc, chkInstallallupdates, lblInstallallDesc, lblSysTray, ShowAlways, lblDownloads, SaveFilesTo,
            txtSaveFile, btnBrowse, AlwaysDisplayFolderDialouge, lblADISync, txtBlkAdiUpdatesDesc, cmdCheckADIUpdates,
            txtBlkAdiUpdatesNote, cmdRestoreDefaults;

        internal ComboBox ScheduleDayCombo, ScheduleTimeCombo;

        private void InitializeComponent()
        {
            foreach (var field in GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(Control)) field.SetValue(this, new Control());
            }
            ScheduleDayCombo = new ComboBox();
            ScheduleTimeCombo = new ComboBox();
            ScheduleDayCombo.SelectionChanged += ScheduleDayCombo_SelectionChanged;
            ScheduleTimeCombo.SelectionChanged += ScheduleTimeCombo_SelectionChanged;
        }
    }
}
