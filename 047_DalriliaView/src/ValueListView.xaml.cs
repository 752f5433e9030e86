/*
 * Moves a list of values between the clipboard and the view model. Copying writes every value as
 * one tab-separated row, and pasting reads either one tab-separated row or one value per line back
 * into the items by their Index. Both handlers cast DataContext to ValueListViewModel and show any
 * failure in a message box. Entering edit mode on a value editor selects its whole text.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Menus;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Editors.Events;
using Dalrilia.Common;
using Dalrilia.ViewModel;
using Dalrilia.Model;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ValueListView.xaml
    /// </summary>

    public partial class ValueListView : UserControl
    {
        public ValueListView()
        {
            InitializeComponent();
        }

        private void XamMenuItemCopyToClipboard_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // Each value is followed by a tab, so values 1.5 and 2 give "1.5\t2\t": one
                // spreadsheet row with a trailing tab and no line break.
                foreach (ValueViewModel vvm in (((ValueListViewModel)DataContext).Collection))
                    sb.Append(
                        vvm.Value.ToString() + '\t');
                ClipboardCache.SetText(sb.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Cannot copy to clipboard" + Environment.NewLine + ex.Message, "Copy to Clipboard",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
        }

        private void XamMenuItemPasteFromExcel_Click(object sender, EventArgs e)
        {
            try
            {
                StringReader sr = new StringReader(ClipboardCache.GetText());
                string str = sr.ReadToEnd();
                // Blank or whitespace-only clipboard text, or a missing DataContext, leaves every
                // value unchanged.
                if (!string.IsNullOrEmpty(str.Trim()) && DataContext!=null)
                {
                    ValueListViewModel vlm = (ValueListViewModel)DataContext;
                    decimal d;

                    string[] ssplit = str.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    decimal.TryParse(ssplit[0].Trim(), out d);

                    string[] tsplit = ssplit[0].Split('\t');
                    // More than one cell in the first line means a row was copied, so "3\t4\t5"
                    // fills the items with Index 0, 1 and 2 with 3, 4 and 5. Otherwise each line
                    // holds one value.
                    if(tsplit.Length > 1)
                    {
                        //probably tab seperated numbers
                        foreach (ValueViewModel vvm in vlm.Collection)
                        {
                            // The loop stops at the first item whose Index is past the last cell.
                            // A cell that does not parse as a decimal in the current culture
                            // leaves that item's value as it was.
                            if (vvm.Index >= tsplit.Length) break;
                            if (decimal.TryParse(tsplit[vvm.Index].Trim(), out d))
                                vvm.Value = d;
                        }
                    }
                    else
                    {
                        foreach (ValueViewModel vvm in vlm.Collection)
                        {
                            if (vvm.Index >= ssplit.Length) break;
                            if (decimal.TryParse(ssplit[vvm.Index].Trim(), out d))
                                vvm.Value = d;
                        }
                    }
                }
            }
            catch (Exception ex)          
            {
                MessageBox.Show(
                    "Cannot update from clipboard" + Environment.NewLine + ex.Message, "Paste from Excel",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
        }

        private void value_EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
            ViewUtilities.SelectAll(sender);
        }
    }
}
