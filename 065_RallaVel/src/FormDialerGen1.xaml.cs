/*
 * Dialer settings form bound to a PDOPanel through its DataContext. Two static routed commands
 * switch the panel's DialerEnabled flag on and off, and each is enabled only when it would change
 * that flag. A text box blocks typed text that isn't an integer, and a button runs the panel's
 * TestZonePool a hundred times.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace RallaVel
{
    /// <summary>
    /// Interaction logic for FormDialerGen1.xaml
    /// </summary>
    internal partial class FormDialerGen1 : UserControl
    {
        public FormDialerGen1()
        {
            InitializeComponent();
            // Radio buttons sharing a GroupName exclude each other across the window, so the name
            // carries a number from UniqueNumber.getNextNumber and the secondary button copies it
            // to form one pair.
            radioButtonPRIMARY_REPORTING_TECHNOLOGY_FLAG.GroupName = "GroupREPORTING" + UniqueNumber.getNextNumber(); ;
            radioButtonSECONDARY_REPORTING_TECHNOLOGY_FLAG.GroupName = radioButtonPRIMARY_REPORTING_TECHNOLOGY_FLAG.GroupName;
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            var panel = this.DataContext as PDOPanel;
            for (int i = 0; i < 100; i++)
            {
                panel.TestZonePool();
            }
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // e.Text holds only the newly typed text, so each keystroke is checked alone; a lone
            // minus sign or decimal point fails to parse and is blocked.
            int val;
            //If converting to a valid number, the text is not handled. Else invalid
            e.Handled = !int.TryParse(e.Text, out val);
            base.OnPreviewTextInput(e); //Must be called to ensure normal Key processing not bypassed.
        }


        private void XamMaskedEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            return;
        }


        static public RoutedCommand cmdAddDialer = new RoutedCommand();
        static public RoutedCommand cmdDeleteDialer = new RoutedCommand();

        private void XamNumericEditor_EditModeEnding(object sender, Infragistics.Windows.Editors.Events.EditModeEndingEventArgs e)
        {
        }



        private void cmdAddDialerExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PDOPanel pdoPanel = this.DataContext as PDOPanel;
            pdoPanel.DialerEnabled = true;
        }
        private void cmdAddDialerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            PDOPanel pdoPanel = this.DataContext as PDOPanel;
            // Stays false until the DataContext is a PDOPanel, which keeps the command disabled
            // rather than letting the Executed handler reach a null panel.
            e.CanExecute = pdoPanel != null && pdoPanel.DialerEnabled == false;
        }

        private void cmdDeleteDialerExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PDOPanel pdoPanel = this.DataContext as PDOPanel;
            pdoPanel.DialerEnabled = false;

        }
        private void cmdDeleteDialerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            PDOPanel pdoPanel = this.DataContext as PDOPanel;
            e.CanExecute = pdoPanel != null && pdoPanel.DialerEnabled == true;
        }
    }
}
