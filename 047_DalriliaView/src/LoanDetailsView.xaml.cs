/*
 * Loads the loan details layout and makes inputs select their full contents. The numbered GotFocus
 * handlers do this for TextBoxes when they gain focus. The currency editor does it when edit mode
 * starts. The TextChanged handler is wired to the XAML but has an empty body.
 */
namespace Dalrilia.View;
using Dalrilia.ViewModel;
using System.Windows.Controls;
using System.Windows;
using Infragistics.Windows.Editors.Events;
using Infragistics.Windows.Editors;

public partial class LoanDetailsView : UserControl
{
    public LoanDetailsView()
    {
        InitializeComponent();
    }

    private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
    }

    /// <summary>
    /// The eight GotFocus handlers have identical bodies, so a change in behavior has to be made in
    /// each of them. Every one of them needs a TextBox as its sender.
    /// </summary>
    private void TextBox_GotFocus(object sender, RoutedEventArgs e)
    {
        (sender as TextBox).SelectAll();
    }

    private void TextBox_GotFocus_1(object sender, RoutedEventArgs e)
    {
        (sender as TextBox).SelectAll();
    }

    private void TextBox_GotFocus_2(object sender, RoutedEventArgs e)
    {
        (sender as TextBox).SelectAll();
    }

    private void TextBox_GotFocus_3(object sender, RoutedEventArgs e)
    {
        (sender as TextBox).SelectAll();
    }

    private void TextBox_GotFocus_4(object sender, RoutedEventArgs e)
    {
        (sender as TextBox).SelectAll();
    }

    private void TextBox_GotFocus_5(object sender, RoutedEventArgs e)
    {
        (sender as TextBox).SelectAll();
    }

    private void TextBox_GotFocus_6(object sender, RoutedEventArgs e)
    {
        (sender as TextBox).SelectAll();
    }

    private void TextBox_GotFocus_7(object sender, RoutedEventArgs e)
    {
        (sender as TextBox).SelectAll();
    }

    /// <summary>
    /// This direct cast throws for a sender of the wrong type, unlike the as-casts above. The empty
    /// catch absorbs that, along with any failure in SelectAll.
    /// </summary>
    private void XamCurrencyEditor_EditModeStarted(object sender, EditModeStartedEventArgs e)
    {
        try
        {
            ((XamMaskedEditor)sender).SelectAll();
        }
        catch
        {
        }
    }
}
