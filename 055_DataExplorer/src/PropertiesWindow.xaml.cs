/*
 * Dialog code for editing a PropertiesRow, which must already be the DataContext when the
 * constructor runs, because the constructor subscribes to its PropertyChanged. Image files chosen
 * by the user are checked by decoding them, then stored as bytes on the row. The change handler
 * then refreshes the matching preview. The remove buttons restore either nothing or the saved
 * defaults, depending on IsInPreferences. OK and Cancel set DialogResult, which leaves the caller
 * to keep or discard the edits.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using DataExplorer;
using DataExplorer.DAL;
using System.Windows.Controls.Primitives;
using System.IO;

namespace DataExplorer
{
    /// <summary>
    /// Interaction logic for PropertiesProjectWindow.xaml
    /// </summary>
    public partial class PropertiesProjectWindow : Window
    {
        #region Private Members
        /// <summary>
        /// Decides what the remove buttons restore, so it should be set before the user can click
        /// them.
        /// </summary>
        private bool _IsInPreferences;
        #endregion Private Members

        #region Constructor
        public PropertiesProjectWindow()
        {
            InitializeComponent();

            //Fix width of the window for small screens (like netbooks)
            if (SystemParameters.PrimaryScreenWidth < 800)
            {
                // For example, on a 768-pixel-wide screen the window is narrowed to 640 so it
                // fits.
                Width = 640;
            }

            // Focus is set on Loaded so the title box gets the keyboard once the window is shown.
            Loaded += (s, e) =>
            {
                txtTitle.Focus();
            };

            (DataContext as PropertiesRow).PropertyChanged += (sender, e) =>
            {
                // Previews follow the bound row, so setting Logo, ReportImage or Signature from
                // any code path updates the matching Image control. Other property names are
                // ignored.
                switch (e.PropertyName)
                {
                    case "Logo":
                        var PropertiesRow = DataContext as PropertiesRow;
                        if (PropertiesRow != null)
                        {
                            imgLogo.Source = WpfUtilities.ToImageSource(PropertiesRow.Logo);
                        }
                        break;
                    case "ReportImage":
                        var PropertiesRow1 = DataContext as PropertiesRow;
                        if (PropertiesRow1 != null)
                        {
                            imgReportImage.Source = WpfUtilities.ToImageSource(PropertiesRow1.ReportImage);
                        }
                        break;
                    case "Signature":
                        var PropertiesRow2 = DataContext as PropertiesRow;
                        if (PropertiesRow2 != null)
                        {
                            imgSignature.Source = WpfUtilities.ToImageSource(PropertiesRow2.Signature);
                        }
                        break;
                }
            };


            //Convert default logo and signature from Resource Stream to ImageSource
            imgDefaultLogo.Source = WpfUtilities.ToImageSource(WpfUtilities.GetDefaultLogo());
            // The default previews come from embedded resources and are set once, independent of
            // the row.
            imgDefaultSignature.Source = WpfUtilities.ToImageSource(WpfUtilities.GetDefaultSignature());
        }
        #endregion Constructor

        #region Private Methods

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting all text on focus makes typing replace the old value.
            var TextBox = sender as TextBox;
            if (TextBox != null)
                TextBox.SelectAll();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            // In a window opened with ShowDialog, setting DialogResult closes it and returns this
            // value to the caller.
            this.DialogResult = false;
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void OpenImageFromFileClick(object sender, RoutedEventArgs e)
        {
            //Image file to open
            var openFileDialog = new OpenFileDialog();

            // Filter entries alternate label and pattern. FilterIndex is 1-based, so 1 preselects
            // the combined image entry.
            openFileDialog.Filter = Properties.Resources.Filter_AllImageTypes + "|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|" + //All supported image types
                                    "BMP (*.bmp)|*.bmp|" +
                                    "GIF (*.gif)|*.gif|" +
                                    "JPEG (*.jpg,*.jpeg)|*.jpg;*.jpeg|" +
                                    "PNG (*.png)|*.png|" +
                                    "TIFF (*.tif, *.tiff)|*.tif;*.tiff|" +
                                    Properties.Resources.Filter_AllFiles + "|*.*";

            openFileDialog.FilterIndex = 1;

            if (openFileDialog.ShowDialog() == true)
            {
                byte[] imageData;

                // Check that image can be successfully converted to ImageSource
                using (var s = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read))
                {
                    imageData = new byte[s.Length];
                    s.Read(imageData, 0, imageData.Length);
                    s.Flush();

                    if (WpfUtilities.ToImageSource(imageData) == null)
                    {
                        TaskDialog.ShowError(string.Format(Properties.Resources.Error_UnableToReadImage, openFileDialog.FileName), null, this);
                        return;
                    }
                }

                // Logo, Signature or ReportImage
                var PropertiesRow = this.DataContext as PropertiesRow;
                if (PropertiesRow == null)
                    return;

                // The button's Tag selects the target: "Logo", "Image" (meaning ReportImage) or
                // "Signature". Any other tag leaves the row unchanged.
                var b = sender as Button;
                if (b == null)
                    return;

                switch (b.Tag.ToString())
                {
                    case "Logo":
                        PropertiesRow.Logo = imageData;
                        break;

                    case "Image":
                        PropertiesRow.ReportImage = imageData;
                        break;

                    case "Signature":
                        PropertiesRow.Signature = imageData;
                        break;
                }
            }
        }

        private void btnRemoveLogo_Click(object sender, RoutedEventArgs e)
        {
            var PropertiesRow = this.DataContext as PropertiesRow;
            if (PropertiesRow != null)
            {
                // In preferences mode the logo is cleared. Otherwise it reverts to the logo stored
                // in application settings, and the change handler then updates the preview.
                PropertiesRow.Logo = IsInPreferences ? null : Properties.Settings.Default.Logo;
            }
        }

        private void btnRemoveSignature_Click(object sender, RoutedEventArgs e)
        {
            var PropertiesRow = this.DataContext as PropertiesRow;
            if (PropertiesRow != null)
            {
                // Same rule as the logo: null in preferences mode, otherwise the signature from
                // application settings.
                PropertiesRow.Signature = IsInPreferences ? null : Properties.Settings.Default.Signature;
            }
        }
        #endregion Private Methods

        #region Public Methods
        /// <summary>
        /// Set by the opener to say whether the dialog edits preferences rather than a project's
        /// own properties.
        /// </summary>
        public bool IsInPreferences
        {
            get { return _IsInPreferences; }
            set { _IsInPreferences = value; }
        }
        #endregion Public Methods
    }
}
