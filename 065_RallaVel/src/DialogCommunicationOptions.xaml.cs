/*
 * A WPF dialog for editing a PDOCommunicationOptions object, which the caller must assign to it
 * before showing the window. On first load that object becomes the DataContext for the bindings,
 * ComPorts supplies the serial port names present on the machine, and OK or Cancel sets
 * DialogResult to close the dialog.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for DialogCommunicationOptions.xaml
    /// </summary>
    internal partial class DialogCommunicationOptions : Window
    {
        /// <summary>
        /// Makes the DataContext assignment happen once even if Loaded fires again.
        /// </summary>
        private Boolean _isloaded = false;
        public PDOCommunicationOptions it = null;

        public DialogCommunicationOptions()
        {
            InitializeComponent();
        }

        public CollectionView ComPorts
        {
            get
            {
                // Builds a new view on each read, so the port list is queried again each time.
                return new CollectionView(SerialPort.GetPortNames().ToList());
            }
        }


        void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Window_Loaded(Object sender, RoutedEventArgs e)
        {
            if (_isloaded)
                return;
            _isloaded = true;

            DataContext = it;
        }

        private void txt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int result;
            // Blocks any typed text that does not parse as an int, so "7" is accepted while "a" or
            // "-" is rejected.
            e.Handled = !int.TryParse(e.Text, out result);
            base.OnPreviewTextInput(e);
        }
    }
}
