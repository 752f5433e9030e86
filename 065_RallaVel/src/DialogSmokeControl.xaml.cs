/*
 * Edits smoke control options through a second wrapper. The XAML binds to the
 * SmokeControlOptionsWrapper property, which returns that second wrapper. Only OK copies its it
 * value back into the wrapper the caller passed in, so Cancel leaves the caller's it field as it
 * was.
 */
using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for DialogSmokeControl.xaml
    /// </summary>
    internal partial class DialogSmokeControl : Window
    {
        SmokeControlOptionsWrapper _SmokeControlOptionsWrapper;
        SmokeControlOptionsWrapper _SmokeControlOptionsWrapperCopyWhileEditing;

        public DialogSmokeControl(SmokeControlOptionsWrapper SmokeControlOptionsWrapper)
        {
            _SmokeControlOptionsWrapper = SmokeControlOptionsWrapper;

            // Starts with the same it value as the caller's wrapper, and edits go through this
            // object until OK.
            _SmokeControlOptionsWrapperCopyWhileEditing = new SmokeControlOptionsWrapper {it = SmokeControlOptionsWrapper.it };
            DataContext = this;

            InitializeComponent();
        }


        public SmokeControlOptionsWrapper SmokeControlOptionsWrapper
        {
            get { return _SmokeControlOptionsWrapperCopyWhileEditing ; }
        }


        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Assigning it back here is the only point where the caller's wrapper changes.
            _SmokeControlOptionsWrapper.it = _SmokeControlOptionsWrapperCopyWhileEditing.it;

            DialogResult = true;
        }


        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }


        bool _isloaded = false;
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded == true) return;
            _isloaded = true;
            DataContext = this; //here because it will obliterate the binding when loading series panel
        }


    }
}
