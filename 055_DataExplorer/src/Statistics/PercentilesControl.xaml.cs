/*
 * Maintains a list of percentile values in the Data collection. A value typed into the text box,
 * with or without a trailing "%", is parsed and rounded to one decimal. It is then checked against
 * 0.1 to MaxValue and appended to Data unless an equal value is already there. Selecting a list
 * item puts its value into the text box, and clearing the text clears the selection again. The
 * delete button removes the selected item from the collection behind the list's view or, with
 * nothing selected, the typed value from Data.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections;

namespace DataExplorer.Statistics
{
    public partial class PercentilesControl : UserControl
    {
		#region Fields
		/// <summary>
		/// Upper bound for accepted values; the lower bound 0.1 is written directly into both range
		/// checks.
		/// </summary>
		private const float MaxValue = 99.9f;

		// Using a DependencyProperty as the backing store for Data.
		public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(ObservableCollection<float>), typeof(PercentilesControl), new UIPropertyMetadata(null));
		// Using a DependencyProperty as the backing store for ShowDefault.  This enables animation, styling, binding, etc...
		public static readonly DependencyProperty ShowDefaultProperty = DependencyProperty.Register("ShowDefault", typeof(bool), typeof(PercentilesControl), new UIPropertyMetadata(true));
		#endregion

		#region Constructor
		public PercentilesControl()
        {
            InitializeComponent();
		}
        #endregion

        #region Properties
        public ObservableCollection<float> Data
        {
            get { return (ObservableCollection<float>)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        public bool ShowDefault
        {
            get { return (bool)GetValue(ShowDefaultProperty); }
            set { SetValue(ShowDefaultProperty, value); }
        }
        #endregion

        #region Events handling
        /// <summary>
        /// Starts with an empty, focused text box so the user can type a value straight away.
        /// </summary>
        private void crt_Loaded(object sender, RoutedEventArgs e)
        {
            txtMain.Clear();
            txtMain.Focus();
        }

        private void lstMain_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lstMain == null) return;  //(e umoždňuje se zavolat dříve, než je lstMain vytvořen)

            if (lstMain.SelectedValue == null)
            {
                if (txtMain.Text != string.Empty) txtMain.Clear();
            }
            else
            {
                // For example, a selected value of 25 shows as "25.0 %", a form that
                // CommitCurrentEdit accepts again once the "%" is trimmed; the decimal separator
                // follows the current culture.
                txtMain.Text = string.Format("{0:0.0} %", lstMain.SelectedValue);
            }
            // Selecting the whole text lets the next keystroke replace the shown value instead of
            // appending to it.
            txtMain.SelectAll();
            txtMain.Focus();
        }

        private void txtMain_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Deselecting raises SelectionChanged again, where the empty-text guard prevents a
            // second Clear.
            if (txtMain.Text == string.Empty) lstMain.SelectedIndex = -1;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            CommitCurrentEdit();

            // The null check is needed because the Enter key handler calls this method with null
            // arguments.
            if (e != null) e.Handled = true;
        }

        private void btnDelMod_Click(object sender, RoutedEventArgs e)
        {
            if (lstMain.SelectedIndex != -1)  // Pokud je vybrána nějaká položka v menu - smaže ji
            {
                var lcv = lstMain.ItemsSource as ListCollectionView;
                if (lcv == null) return;

                var list = lcv.SourceCollection as IList;
                if (list == null) return;

                // Removal goes through the view's source collection, not the view, so the
                // underlying list itself loses the item.
                list.Remove(lstMain.SelectedItem);

                txtMain.Clear();
                txtMain.Focus();
            }
            else                    // Pokud není vybrána žádná položka v menu - smaže hodnotu z textového pole
            {
                //Kontrola správnosti:
                var lnText = txtMain.Text;
                // For example, "12.5 %" becomes "12.5 " here and "12.5" after Trim.
                if (lnText.EndsWith("%")) lnText = lnText.TrimEnd('%');
                lnText = lnText.Trim();

                try
                {
                    float ln = float.Parse(lnText);
                    // Rounding makes typed values match stored ones exactly, so 12.46 becomes 12.5
                    // and Contains below can find it.
                    ln = (float)Math.Round(ln, 1);

                    if (ln < 0.1f || ln > MaxValue)
                    {
                        TaskDialog.ShowWarning(string.Format(Properties.Resources.Text_TheValueMustBeBetween, 0.1f, MaxValue), Properties.Resources.Text_EditLn, Window.GetWindow(this));
                        txtMain.SelectAll();
                        txtMain.Focus();
                        return;
                    }

                    // A valid value that is not in Data is silently ignored, apart from clearing
                    // the text box.
                    if (Data.Contains(ln)) Data.Remove(ln);

                    txtMain.Clear();
                    txtMain.Focus();
                }
                catch(Exception)
                {
                    // Reached when parsing fails, for example on letters or an empty string left
                    // after trimming.
                    TaskDialog.ShowInformation(Properties.Resources.Text_ThisIsNotAValidValue, Properties.Resources.Text_EditLn, Window.GetWindow(this));
                    txtMain.SelectAll();
                    txtMain.Focus();
                }
            }
        }

        private void btnDelAll_Click(object sender, RoutedEventArgs e)
        {
            var lcv = lstMain.ItemsSource as ListCollectionView;
            if (lcv == null) return ;

            var list = lcv.SourceCollection as IList;
            if (list == null) return ;

            // Empties the whole source collection, not just the filtered or sorted view of it.
            list.Clear();
            txtMain.Clear();
            txtMain.Focus();
        }

        private void txtMain_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter acts like the Ok button; the key is marked handled so it does not reach
                // the text box.
                btnOk_Click(sender, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Up || (e.Key == Key.Down))
            {
                if (lstMain.SelectedIndex != -1)            //Pokud je nějaká položka vybrána
                {
                    switch (e.Key)                          //Posouvá výběr v seznamu nahoru nebo dolů, pokud to jde
                    {
                        // Moving down stops at the last item and moving up stops at the first; the
                        // selection does not wrap.
                        case Key.Down: if (lstMain.SelectedIndex < lstMain.Items.Count - 1) lstMain.SelectedIndex++; break;
                        case Key.Up: if (lstMain.SelectedIndex > 0) lstMain.SelectedIndex--; break;
                    }
                }
                else                                        //Jinak se jednoduše vybere první položka v seznamu
                {
                    // With nothing selected, either arrow key selects the first item, if there is
                    // one.
                    if (lstMain.Items.Count > 0) lstMain.SelectedIndex = 0;
                }

                // Marking arrow keys handled keeps them from moving the caret in the text box.
                e.Handled = true;
            }
        }

        private void btnDefault_Click(object sender, RoutedEventArgs e)
        {
            // Data is cleared and refilled in place, so anything bound to this same
            // ObservableCollection instance receives the change notifications.
            this.Data.Clear();
            // OfType skips setting entries that are not floats; ToArray takes a snapshot before
            // Data is modified.
            foreach (var ln in Properties.Settings.Default.Ln.OfType<float>().ToArray())
            {
                this.Data.Add(ln);
            }
        }
        #endregion

        /// <summary>
        /// Returns true when the text box is empty, when a new value was added, or when the value
        /// was already present. Returns false after showing a dialog when the text is not a number
        /// or lies outside 0.1 to MaxValue. The hosting window calls it before closing.
        /// </summary>
        public bool CommitCurrentEdit()
        {
            //Vezme se poslední napsaný text:
            var lastLnText = txtMain.Text;

            //Pokud je text v TextBoxu prázdný, nepožaduje se korektní hodnota
            if (lastLnText == string.Empty)
            {
                return true;  //Korektní ukončení
            }

            //Kontrola správnosti:
            var lnText = lastLnText;
            if (lnText.EndsWith("%")) lnText = lnText.TrimEnd('%');
            lnText = lnText.Trim();

            try
            {
                // Parsing uses the current culture, matching the format used when a list value is
                // shown.
                float ln = float.Parse(lnText);
                ln = (float)Math.Round(ln, 1);

                if (ln < 0.1f || ln > MaxValue)
                {
                    TaskDialog.ShowWarning(string.Format(Properties.Resources.Text_TheValueMustBeBetween, 0.1f, MaxValue), Properties.Resources.Text_EditLn, Window.GetWindow(this));
                    txtMain.SelectAll();
                    txtMain.Focus();
                    return false;  //Hodnota není korektní
                }

                //Všechno je v pořádku, přidá se nová hodnota

                lstMain.SelectedIndex = -1;  // Ruší se označení existující hodnoty v seznamu

                //Pokud je již přidaná, znovu se jen označí
                if (Data.Contains(ln))
                {
                    txtMain.Text = lastLnText;  //(Text se obnoví, protože se nastavením SelectedIndex = -1 vyčistil.)
                    txtMain.SelectAll();
                }
                else
                {
                    // New values go to the end of Data; this method does not sort them.
                    Data.Add(ln);
                    txtMain.Clear();
                }

                txtMain.Focus();
                return true;  //Korektní ukončení
            }
            catch (Exception)
            {
                TaskDialog.ShowInformation(Properties.Resources.Text_ThisIsNotAValidValue, Properties.Resources.Text_EditLn, Window.GetWindow(this));
                txtMain.SelectAll();
                txtMain.Focus();
                return false;  //Hodnota není korektní
            }
		}
	}

	public class NotEmptyToTrueConverter : IValueConverter
    {
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null maps to false, and any other value maps to true exactly when its ToString
            // result is non-empty.
            if (o == null) return false;
            else if (o.ToString() != string.Empty) return true;
            return false;
        }
        // No need to implement converting back on a one-way binding 
        public object ConvertBack(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only conversion from source to target is supported.
            throw new NotSupportedException();
        }
    }


}
