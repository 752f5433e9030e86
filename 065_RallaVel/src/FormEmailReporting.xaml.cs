/*
 * A user control that shows email-reporting rows from the PDOPanel in its DataContext in an
 * Infragistics data grid, binding them once on the first Loaded event. When the grid's field
 * layout initializes, it hides the periodic detail status column for some panel kinds. The input
 * handlers keep space, comma, semicolon and double quote out of edited text, whether typed or
 * pasted, and swallow Space key presses in the grid.
 */
namespace RallaVel
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for FormEmailReporting.xaml
    /// </summary>
    partial class FormEmailReporting : UserControl
    {
        /// <summary>
        /// Set on the first Loaded event so that later Loaded events, which WPF raises again when
        /// the control re-enters the visual tree, do not rebind the grid.
        /// </summary>
        bool _isloaded = false;

        public FormEmailReporting()
        {
            InitializeComponent();
            this.xamDataGrid1.FieldLayoutInitializing += xamDataGrid1_FieldLayoutInitializing;
        }

        private void xamDataGrid1_FieldLayoutInitializing(object sender, Infragistics.Windows.DataPresenter.Events.FieldLayoutInitializingEventArgs e)
        {
            // Assumes DataContext is already a PDOPanel when the layout initializes; any other
            // type makes the cast throw.
            PDOPanel pp = (PDOPanel)DataContext;
            // The column is hidden only when the panel is flagged Is6006 or Is4064.
            if (pp.Is6006 || pp.Is4064)
            {
                xamDataGrid1.FieldLayouts[0].Fields["EMAIL_FLAG_PERIODIC_DET_STATUS"].Visibility = Visibility.Collapsed;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
                return;
            _isloaded = true;

            PDOPanel pp = (PDOPanel)DataContext;
            xamDataGrid1.DataSource = pp.PDOflash_email_reporting.GetEmailReportingWrapperData();
        }

        private void nameKeyDown(object sender, KeyEventArgs e)
        {
            PRISAVEXXamDataGrid.NameKeyDown(sender, e);
        }

        private bool IsInvalidChars(string s)
        {
            // Example: "a;b" gives index 1, so the text is invalid; "abc" gives -1 and is
            // accepted.
            return (-1 != s.IndexOfAny(" ,;\"".ToCharArray()));
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (IsInvalidChars(e.Text))
            {
                // Marking the event handled keeps the typed text out of the box.
                e.Handled = true;
            }
            base.OnPreviewTextInput(e);
        }

        private void xamDataGrid1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Swallows Space key presses anywhere in the grid.
                e.Handled = true;
                return;
            }
        }

        private void TextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = (String)e.DataObject.GetData(typeof(String));
                if (IsInvalidChars(text))
                {
                    e.CancelCommand();
                    return;
                }
            }
            else
            {
                // Data with no string format is also refused, so only plain text can be pasted.
                e.CancelCommand();
            }
        }

        private void xamDataGrid1_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            TextBox_Pasting(sender, e);
        }
    }
}
