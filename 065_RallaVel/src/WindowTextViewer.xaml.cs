/*
 * Shows a text file as a monospaced flow document whose page width is set from the measured text,
 * so lines are laid out at their full width.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Windows.DockManager.Events;
using System.IO;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for WindowTextViewer.xaml
    /// </summary>
    partial class WindowTextViewer : WindowDoc
    {
        private bool _isloaded = false;

        public DetectorStatus it { get; set; }

        public WindowTextViewer()
        {
            this.InitializeComponent();
            it = new DetectorStatus();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Guards against Loaded being raised again, so the DataContext is assigned only once.
            if (_isloaded) { return; }
            _isloaded = true;

            this.DataContext = it;

        }

        private void CanAlwaysExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }



        public override void OpenFile(string filename)
        {
            // The paragraph's font is copied to tb1 below so that the measurement matches what the
            // document shows.
            Paragraph paragraph = new Paragraph() { FontSize = 12, FontFamily = new FontFamily("courier new") };
            paragraph.Inlines.Add(File.ReadAllText(filename));
            FlowDocument document = new FlowDocument(paragraph);
            FlowDocReader.Document = document;
            this.FileName = filename;

            tb1.FontFamily = paragraph.FontFamily;
            tb1.FontSize = paragraph.FontSize;

            tb1.AppendText(File.ReadAllText(filename));
            // tb1 serves only as a ruler: measured with unlimited space, its desired width is the
            // width of the widest line; for example, 600 gives a page width of 600 + 2 × 5 = 610,
            // after which tb1 is emptied and hidden.
            tb1.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            Size s = tb1.DesiredSize;
            double pagePadding = 5;
            document.PagePadding = new Thickness(pagePadding);
            document.PageWidth = s.Width + 2 * pagePadding;
            tb1.Text = string.Empty;
            tb1.Visibility = Visibility.Collapsed;

        }

    }
}
