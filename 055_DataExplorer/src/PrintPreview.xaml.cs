namespace DataExplorer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Documents.Serialization;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using System.Windows.Xps.Serialization;
    using Microsoft.Win32;
    using DataExplorer.DAL;
    using DataExplorer.Reporting;
    using DataExplorer.Properties;

    /// <summary>
    /// Interaction logic for PrintPreview.xaml. This control does two things:
    /// Firstly it allows editing of report properties and printing of the report. 
    /// It has a print menu from which the user can choose to edit text, alarms,
    /// results, configuration, or images associated with the report. It also can 
    /// print the report to a printer.
    /// It is also the hub of all generated print content, it receives the content from all
    /// views and sends where it is required.
    /// The user passes their visuals that they want printing to the 
    /// GeneratePreview method. The control will generate the preview from the visuals.
    /// This control does not change it source.
    /// </summary>
    public partial class PrintPreview : UserControl
    {
        #region fields
        /// <summary>
        /// Tag of the logo button
        /// </summary>
        public const string LogoTag = "Logo";

        /// <summary>
        /// Tag of the image button
        /// </summary>
        public const string ImageTag = "Image";

        /// <summary>
        /// Tag of the signature button
        /// </summary>
        public const string SignatureTag = "Signature";

        /// <summary>
        /// The dialog controlling printing
        /// </summary>
        readonly PrintDialog _printDialog = new PrintDialog();

        /// <summary>
        /// The margin all around the page
        /// </summary>
        readonly System.Windows.Thickness _pageMargins = new System.Windows.Thickness(48, 48, 48, 96);

        /// <summary>
        /// Event handler that fires if the user clicks the Go Back button, user can choose to go back or cancel.
        /// </summary>
        public event EventHandler GoBack;
        #endregion fields

        #region constructor and destructor
        public PrintPreview()
        {
            InitializeComponent();
            
            // Focus is moved once the control is loaded, since focus moves before loading have no
            // effect.
            Loaded += new RoutedEventHandler(OnUCLoaded);

            // Ctrl+P is swallowed so the viewer's own print command cannot bypass the Print button
            // and its focus handling.
            this.Viewer.PreviewKeyDown += (sender, args) =>
                {
                    if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && args.Key == Key.P)
                        args.Handled = true;
                };
        }
        #endregion constructor and destructor

        #region helper methods
        /// <summary>
        /// Generates a preview for printing.
        /// </summary>
        /// <returns>The document generated</returns>
        FixedDocument GeneratePreview(Size size, System.Windows.Thickness margin, List<Visual> sourceVisuals, bool includeHyperlinks = false)
        {
            // A new Report is built on every call, so any handler on the old one must be removed
            // first or it is never released.
            _report = new Report();
            return _report.GenerateDocument(size, margin, sourceVisuals, includeHyperlinks);
        }

        /// <summary>
        /// Generates the preview of the given visuals and shows it in the viewer
        /// </summary>
        public void GeneratePreview(List<Visual> sourceVisuals)
        {
            _sourceVisuals = sourceVisuals;

            // Takes the data context from the first visual, so the list must be non-empty and its
            // first item a FrameworkElement.
            this.DataContext = (sourceVisuals[0] as FrameworkElement).DataContext;

            // Removed before GeneratePreview replaces _report; after that the old instance can no
            // longer be reached.
            if (_report != null)
                _report.Refresh -= UpdateDocument;

            this.Viewer.Document = GeneratePreview(new Size(_printDialog.PrintableAreaWidth,
                                                             _printDialog.PrintableAreaHeight),
                                                   _pageMargins,
                                                   sourceVisuals,
                                                   true);

            // Attached only after the document is set, so a refresh raised while generating does
            // not re-enter UpdateDocument.
            _report.Refresh += UpdateDocument;
        }

        /// <summary>
        /// Update/regenerate the document for preview.
        /// Cannot just set it as it fully loads and is not threaded, so MUST regenerate the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UpdateDocument(object sender, Report.TabEventArgs e)
        {
            // Hold focus information
            TextBox oldFocus = FocusManager.GetFocusedElement(FocusManager.GetFocusScope(Viewer)) as TextBox;
            // The tag of the focused text box is used later as a TagPage key and as the key to
            // find the matching box in the new document.
            object oldFocusTag = oldFocus == null ? null : oldFocus.Tag;
            int selectionStart = 0;
            int selectionLength = 0;

            if (oldFocus != null)
            {
                selectionStart = oldFocus.SelectionStart;
                selectionLength = oldFocus.SelectionLength;
            }

            // Clearing focus pushes the pending text into the bound properties before the document
            // is rebuilt from them.
            WpfUtilities.ClearFocus(oldFocus);
            if (_report != null)
                _report.Refresh -= UpdateDocument;

            FixedDocument newDocument = GeneratePreview(new Size(_printDialog.PrintableAreaWidth,
                                                             _printDialog.PrintableAreaHeight),
                                                   _pageMargins,
                                                   _sourceVisuals,
                                                   true);

            #region find the contenthost
            ScrollViewer contentHost = this.Viewer.Template.FindName("PART_ContentHost", this.Viewer) as ScrollViewer;
            // Without the template part the new document is dropped, the viewer is not updated,
            // and Refresh stays detached.
            if (contentHost == null)
                return;
            // The offsets are read before the document is swapped, because the swap resets the
            // scroll position.
            double vOffset = contentHost.ContentVerticalOffset;
            double hOffset = contentHost.ContentHorizontalOffset;
            #endregion find the contenthost

            this.Viewer.Document = newDocument;
            _report.Refresh += UpdateDocument;

            // Run at Background priority so the new pages are laid out before scrolling; otherwise
            // the offsets would be clamped to an empty extent.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                // Restores the vertical/horizontal offset in the document viewer after update
                contentHost.ScrollToVerticalOffset(vOffset);
                contentHost.ScrollToHorizontalOffset(hOffset);
                contentHost.UpdateLayout();

                MainViewDataContext dc = this.DataContext as MainViewDataContext;
                if (dc == null)
                    return;
                // Restores page of document
                if (oldFocusTag != null)
                    this.Viewer.GoToPage(dc.Properties.TagPage[(int)oldFocusTag]);

                // Restore focus from data keys
                this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
                {

                    // Set focus to hand saved tagpair with old focus
                    TextBox textbox = (from x in contentHost.GetVisualChildren<TextBox>()
                                       where x.Tag != null && x.Tag.Equals(oldFocusTag)
                                       select x).FirstOrDefault();
                    if (textbox != null)
                    {
                        // The old selection is applied to the new box; if the text is shorter,
                        // TextBox clamps the values.
                        textbox.SelectionStart = selectionStart;
                        textbox.SelectionLength = selectionLength;
                        textbox.Focus();
                    }
                }));
            }));
        }

        /// <summary>
        /// Prints a document with a 'PrintDialog'.
        /// </summary>
        public void Print(List<Visual> sourceVisuals)
        {
            bool? result = _printDialog.ShowDialog();

            if (result == true)
            {
                // Sized from the printable area of the printer just chosen, so the printed pages
                // can differ from the preview.
                FixedDocument doc = GeneratePreview(new Size(_printDialog.PrintableAreaWidth,
                                                             _printDialog.PrintableAreaHeight),
                                                   _pageMargins,
                                                   sourceVisuals);

                // Checked before PrintDocument, which needs a paginator.
                if (doc == null)
                    return;

                 _printDialog.PrintDocument(doc.DocumentPaginator, "Data Explorer Report");
            }
        }

        /// <summary>
        /// Prints a document with a 'PrintDialog'.
        /// </summary>
        void OnPrint(object sender, RoutedEventArgs e)
        {
            // Pushes the text being edited into the properties so the printed copy contains it.
            WpfUtilities.ClearFocus(this.Viewer);
            Print(_sourceVisuals);
        }

        #region save
        /// <summary>
        /// Writes the visuals to an Xps Document
        /// </summary>
        /// <returns>document</returns>
        public void ExportXps(List<Visual> sourceVisuals)
        {
            // Configure save file dialog box
            SaveFileDialog dialog = new SaveFileDialog();

            // Default directory
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            // Add '*' so that extensions that dont match this type are removed from the save file dialog
            dialog.Filter = string.Format("*{0}|*{0}", ".xps");
            // The filter index is 1-based, so this picks the single .xps entry.
            dialog.FilterIndex = 1;

            // Asks user to overwrite file 
            dialog.OverwritePrompt = true;

            // Show save file dialog box
            bool? result = dialog.ShowDialog();
            
            // Process save file dialog box results
            if (result == true)
            {
                // Save document
                using (FileStream writer = new FileStream(dialog.FileName, FileMode.Create))
                {
                    // Hyperlinks are left out of the saved file, unlike the preview, where they
                    // are included.
                    FixedDocument document = GeneratePreview(new Size(_printDialog.PrintableAreaWidth, _printDialog.PrintableAreaHeight), _pageMargins, sourceVisuals, false);
                    XpsSerializerFactory xpsManager = new XpsSerializerFactory();
                    SerializerWriter XpmanNew = xpsManager.CreateSerializerWriter(writer);
                    // The writer must finish before the stream is disposed, which is why writing
                    // stays inside the using block.
                    XpmanNew.Write(document);
                }

                // Open the file (which opens it in the default program for displaying '.xps' files)
                try
                {
                    Process process = new Process();
                    // Shell execute is needed to open a document file in its registered program;
                    // on .NET 8 the default is false.
                    process.StartInfo.UseShellExecute = true;
                    process.StartInfo.FileName = dialog.FileName;
                    process.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Application.Current.MainWindow.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }
        #endregion save

        #region event handlers
        /// <summary>
        /// Allow the user to go back
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The event arguments</param>
        void OnBackClick(object sender, RoutedEventArgs e)
        {
            NotifyGoBack();
        }

        void OnCheckChange(object sender, RoutedEventArgs e)
        {
            // The control stays disabled until the regeneration below runs, so clicks in between
            // cannot start a second rebuild.
            this.IsEnabled = false;

            // Re Generate
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                this.GeneratePreview(_sourceVisuals);
                this.IsEnabled = true;

                // A null sender, as passed by OnLoadImage, only regenerates and does not jump or
                // focus.
                object sender2 = null;
                CheckBox checkbox = sender as CheckBox;

                if (checkbox != null)
                {
                    bool? result = checkbox.IsChecked;

                    // Unchecking a section only hides it; there is nothing to jump to or focus.
                    if (result == false)
                        return;

                    sender2 = checkbox.Tag;
                }
                else
                {
                    Button button = sender as Button;

                    if (button != null)
                        sender2 = button.Tag;
                }

                if (sender2 != null)
                {
                    // Queued again so the page jump runs after the new document has been attached
                    // and laid out.
                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        // Jump to page in document based on which button was clicked
                        MainViewDataContext dc = this.DataContext as MainViewDataContext;
                        if (dc == null)
                            return;
                        // The tag must be an int; a non-int tag throws on this cast.
                        if (dc.Properties.TagPage.ContainsKey((int)sender2))
                            this.Viewer.GoToPage(dc.Properties.TagPage[(int)sender2]); 
                            
                            
                        // ApplicationIdle waits until the target page has rendered its text boxes.
                        Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
                        {
                            // Set focus from attached tag Property
                            TextBox textbox = (from x in this.Viewer.GetVisualChildren<TextBox>()
                                               where x.Tag != null && x.Tag.Equals(sender2)
                                               select x).FirstOrDefault();
                            if (textbox != null)
                                textbox.Focus();
                        }));
                    }));
                }
            }));
        }

        /// <summary>
        /// User wants to load a new logo.
        /// </summary>
        void OnLoadLogo(object sender, RoutedEventArgs e)
        {
            // Copy the properties data
            MainViewDataContext.Properties.Logo = Settings.Default.Logo;

            // Regenerate
            this.OnCheckChange(sender, e);
        }

        /// <summary>
        /// User wants to load a new signature.
        /// </summary>
        void OnLoadSignature(object sender, RoutedEventArgs e)
        {
            // Copy the properties data
            MainViewDataContext.Properties.Signature = Settings.Default.Signature;

            // Regenerate
            this.OnCheckChange(sender, e);
        }

        /// <summary>
        /// User wants to load a new image into the image placeholder.
        /// </summary>
        void OnLoadImage(object sender, RoutedEventArgs e)
        {
            // Show an openfile dialog
            OpenFileDialog dlg = new OpenFileDialog();

            // The first entry is the combined image filter, which FilterIndex 1 selects by
            // default.
            dlg.Filter = Properties.Resources.Filter_AllImageTypes + "|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|" +
                         "BMP (*.bmp)|*.bmp|GIF (*.gif)|*.gif|JPEG (*.jpg,*.jpeg)|*.jpg;*.jpeg|PNG (*.png)|*.png|TIFF (*.tif, *.tiff)|*.tif;*.tiff|" +
                         Properties.Resources.Filter_AllFiles + "|*.*";

            dlg.FilterIndex = 1;

            if (dlg.ShowDialog() == true)
            {
                // The whole file is read into memory and stored as raw bytes in the properties.
                using (FileStream filestream = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read))
                {
                    // Read the data in
                    byte[] data = new byte[filestream.Length];
                    // Read may return fewer bytes than asked for; the rest of the buffer then
                    // stays zero.
                    filestream.Read(data, 0, data.Length);
                    filestream.Flush();

                    // Any errors? just return
                    if (data.ToImageSource() == null)
                    {
                        TaskDialog.ShowError(string.Format(Properties.Resources.Error_UnableToReadImage, dlg.FileName), null, null);
                        return;
                    }

                    Button src = sender as Button;
                    if (src == null)
                        return;
                    // A button without a Tag throws here; an unknown tag stores nothing but the
                    // preview is still regenerated.
                    switch (src.Tag.ToString())
                    {
                        case LogoTag:
                            MainViewDataContext.Properties.Logo = data;
                            break;
                        case ImageTag:
                            MainViewDataContext.Properties.ReportImage = data;
                            break;
                        case SignatureTag:
                            MainViewDataContext.Properties.Signature = data;
                            break;
                    }

                    // A null sender is passed so the rebuild does not try to jump to a page for
                    // the image button's tag.
                    this.OnCheckChange(null, e);
                }
            }
        }

        /// <summary>
        /// Notify parent of visiblity changes, if the tab is made invisible save all the unsaved
        /// print options to disk.
        /// </summary>
        /// <param name="sender">The event source</param>
        /// <param name="e">The event</param>
        void IsVisibleChanged_(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Saving happens only when the control is hidden, not when it becomes visible.
            if (((bool)e.NewValue) == false)
            {
                if (MainViewDataContext != null)
                {
                    // Clearing focus first commits the text being edited, so HasChanged includes
                    // it.
                    WpfUtilities.ClearFocus(this.Viewer);
                    MainViewDataContext dc = this.DataContext as MainViewDataContext;
                    if (dc == null)
                        return;

                    // Writes only changed properties, and only when the source is writable.
                    if (dc.Properties.HasChanged && MainViewDataContext.IsWritable)
                        MainViewDataContext.UpdateProperties();
                }
            }
        }

        /// <summary>
        /// Open a propertyproject window, allowing the user to edit properties from the 
        /// current data.
        /// </summary>
        void OnClickEdit(object sender, RoutedEventArgs e)
        {
            WpfUtilities.ClearFocus(this.Viewer);
            PropertiesProjectWindow window = new PropertiesProjectWindow();

            MainViewDataContext dc = this.DataContext as MainViewDataContext;
            window.Owner = Application.Current.MainWindow;

            // The window must create its own PropertiesRow as its data context; otherwise nothing
            // is edited.
            PropertiesRow propTarget = window.DataContext as PropertiesRow;


            if ((propTarget == null) || (dc == null))
                return;

            // Manually copy data
            propTarget.ReportTitleVisible = dc.Properties.ReportTitleVisible;
            // The values are copied into the window's own row, so cancelling the window leaves the
            // report untouched.
            propTarget.ReportTitle = dc.Properties.ReportTitle;
            propTarget.StartEndDateVisible = dc.Properties.StartEndDateVisible;
            propTarget.ReportFirstPageCommentVisible = dc.Properties.ReportFirstPageCommentVisible;
            propTarget.ReportFirstPageComment = dc.Properties.ReportFirstPageComment;
            propTarget.ConfigurationVisible = dc.Properties.ConfigurationVisible;
            propTarget.ReportBodyCommentVisible = dc.Properties.ReportBodyCommentVisible;
            propTarget.ReportBodyComment = dc.Properties.ReportBodyComment;
            propTarget.ReportResultsVisible = dc.Properties.ReportResultsVisible;
            propTarget.ReportLastPageCommentVisible = dc.Properties.ReportLastPageCommentVisible;
            propTarget.ReportLastPageComment = dc.Properties.ReportLastPageComment;
            propTarget.LogoVisible = dc.Properties.LogoVisible;
            propTarget.Logo = dc.Properties.Logo;
            propTarget.SignatureVisible = dc.Properties.SignatureVisible;
            propTarget.Signature = dc.Properties.Signature;
            propTarget.ReportImageVisible = dc.Properties.ReportImageVisible;
            propTarget.ReportImage = dc.Properties.ReportImage;

            bool? p = window.ShowDialog();

            if (p == true)
            {
                // Save data back
                dc.Properties.ReportTitleVisible = propTarget.ReportTitleVisible;
                dc.Properties.ReportTitle = propTarget.ReportTitle;
                dc.Properties.StartEndDateVisible = propTarget.StartEndDateVisible;
                dc.Properties.ReportFirstPageCommentVisible = propTarget.ReportFirstPageCommentVisible;
                dc.Properties.ReportFirstPageComment = propTarget.ReportFirstPageComment;
                dc.Properties.ConfigurationVisible = propTarget.ConfigurationVisible;
                dc.Properties.ReportBodyCommentVisible = propTarget.ReportBodyCommentVisible;
                dc.Properties.ReportBodyComment = propTarget.ReportBodyComment;
                dc.Properties.ReportResultsVisible = propTarget.ReportResultsVisible;
                dc.Properties.ReportLastPageCommentVisible = propTarget.ReportLastPageCommentVisible;
                dc.Properties.ReportLastPageComment = propTarget.ReportLastPageComment;
                dc.Properties.LogoVisible = propTarget.LogoVisible;
                dc.Properties.Logo = propTarget.Logo;
                dc.Properties.SignatureVisible = propTarget.SignatureVisible;
                dc.Properties.Signature = propTarget.Signature;
                dc.Properties.ReportImageVisible = propTarget.ReportImageVisible;
                dc.Properties.ReportImage = propTarget.ReportImage;
                // Saved straight away, unlike the other edits, which are saved only when the
                // control is hidden.
                dc.UpdateProperties();

                // The sender is a menu item, so the rebuild below finds no tag to jump to.
                this.OnCheckChange(sender, e);
            }
        }
        #endregion event handlers

        /// <summary>
        /// Convience method to forward go back event to users.
        /// </summary>
        protected void NotifyGoBack()
        {
            // Raised on this thread with empty arguments; nothing happens if no handler is
            // attached.
            if (GoBack != null)
                GoBack(this, new System.EventArgs());
        }

        /// <summary>
        /// Quick access to the main data context (used alot in this class
        /// </summary>
        public MainViewDataContext MainViewDataContext
        {
            // Null whenever the data context is not a MainViewDataContext.
            get { return base.DataContext as MainViewDataContext; }
        }
        #endregion helper methods

        #region state and loading
        private List<Visual> _sourceVisuals;
        private Report _report;

        /// <summary>
        /// On page loading
        /// </summary>
        void OnUCLoaded(object sender, RoutedEventArgs e)
        {
            // Moves focus into the control so keyboard input works without clicking first.
            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
        #endregion
    }
}
