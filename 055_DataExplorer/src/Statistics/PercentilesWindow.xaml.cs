/*
 * A dialog around the percentile editor "editor" with Ok and Cancel buttons. Ok runs through a
 * command that is enabled only while Data holds at least one value. On Ok, the window closes with
 * a true result only when the editor's pending text commits successfully. The minimize and
 * maximize buttons are hidden once the native window exists.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows;
using System.Linq;

namespace DataExplorer.Statistics
{
    public partial class PercentilesWindow : Window
    {
		#region Fields
		// Using a DependencyProperty as the backing store for Data.
		public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(ObservableCollection<float>), typeof(PercentilesWindow), new UIPropertyMetadata(null));
		// Using a DependencyProperty as the backing store for ShowDefault.  This enables animation, styling, binding, etc...
		public static readonly DependencyProperty ShowDefaultProperty = DependencyProperty.Register("ShowDefault", typeof(bool), typeof(PercentilesWindow), new UIPropertyMetadata(true));
		#endregion

		#region Constructor
		public PercentilesWindow()
        {
            InitializeComponent();
        } 
		#endregion

		#region Properties
		protected override void OnSourceInitialized(System.EventArgs e)
		{
			base.OnSourceInitialized(e);
			// Hiding buttons needs the native window handle, which exists only from
			// OnSourceInitialized onward, not in the constructor.
			WpfUtilities.HideMinimizeAndMaximizeButtons(this);
		}

		public ObservableCollection<float> Data
        {
            get { return (ObservableCollection<float>)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        public bool ShowDefault
        {
            get { return (bool)GetValue(ShowDefaultProperty); }
            set { 
                SetValue(ShowDefaultProperty, value); 
            }
        }

        #endregion

        #region Event handling
        private void CommandBinding_CanExecuteOk(object sender, CanExecuteRoutedEventArgs e)
        {
            // A null Data or an empty Data disables Ok.
            e.CanExecute = Data != null && Data.Any();
        }

        private void CommandBinding_ExecutedOk(object sender, RoutedEventArgs e)
        {
            btnOk.Focus();
            // A failed commit leaves the window open with the editor's dialog shown; an empty text
            // box commits trivially.
            if (editor.CommitCurrentEdit()) DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the dialog with a false result.
            DialogResult = false;
		}

		private void crt_Loaded(object sender, RoutedEventArgs e)
		{
            // Focuses the editor, whose own Loaded handler also focuses its text box.
            editor.Focus();

		} 
		#endregion
	}
}
