/*
 * Fills the about box from the assembly: its product and company attributes, with their fallbacks,
 * and its four-part version, for example Version 1.2.0.0.
 */
using System.Windows;

namespace RallaVel
{
    /// <summary>
    /// The program's name, version and maker.
    /// </summary>
    internal partial class DialogHelpAbout : Window
    {
        public DialogHelpAbout()
        {
            InitializeComponent();
            textProduct.Text = Common.ApplicationAttributes.ProductName;
            textVersion.Text = "Version " + typeof(DialogHelpAbout).Assembly.GetName().Version;
            textCompany.Text = Common.ApplicationAttributes.CompanyName;
        }
    }
}
