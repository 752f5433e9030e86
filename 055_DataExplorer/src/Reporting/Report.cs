/*
 * Builds a paginated WPF FixedDocument report from the live main view: title, date range,
 * comments, an image, the configuration, chart snapshots, a cursor or marker readout, result
 * tables copied from a XamDataGrid, and a signature. The placement methods share the current page
 * and a running vertical cursor, top. Each one adds an element at top, measures it and advances
 * top. On overflow it moves the element to a fresh page, where top restarts below the logo.
 * AddPage registers a page with the document at most once. In multi-value mode, text sections
 * become bound, editable boxes that raise Refresh when edits push them across a page boundary.
 */
using DataExplorer.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Data;
using LightningChartLib.WPF.Charting;
using Infragistics.Windows.DataPresenter;
using DataExplorer.DAL;
using DataExplorer.Markers;

namespace DataExplorer.Reporting
{
    // TordeZo holds a global namespace Resources (its hidden-string runtime), which would hide the class.
    using Resources = DataExplorer.Properties.Resources;

    /// <summary>
    /// One instance keeps the layout state of the document being generated in its fields.
    /// GenerateDocument resets document, pageCount and newTag at the start of each run, and the
    /// first NewPage call resets page and top, so the same instance can build a new document on
    /// each call.
    /// </summary>
    public class Report
    {
        /// <summary>
        /// Payload of Refresh. TagIndex is the Tag of the editable box whose size change triggered
        /// the event. NewPage is true when that box or the signature no longer fits on its page,
        /// and false when it would fit back on the earlier page.
        /// </summary>
        public class TabEventArgs : EventArgs
        {
            public int TagIndex { get; set; }
            public bool NewPage { get; set; }
        }
        /// <summary>
        /// Raised only from the SizeChanged handlers wired to editable comment boxes and to the
        /// signature, and only while the relevant box has keyboard focus. The document itself is
        /// not laid out again here.
        /// </summary>
        public event EventHandler<TabEventArgs> Refresh;

        /// <summary>
        /// One cell of a table row for AddRow(List&lt;DataRow&gt;): its text, column width in
        /// device-independent units, font and colors, and an optional group header
        /// (ColumnSpanLabel) shared by ColumnSpan adjacent cells.
        /// </summary>
        class DataRow
        {
            public string Value { get; set; }
            /// <summary>
            /// Column width. AddRow clamps it to the printable width and uses the running sum of
            /// widths to decide where the row continues on another page.
            /// </summary>
            public double Width { get; set; }
            public bool Bold { get; set; }
            public bool Italic { get; set; }
            public double FontSize { get; set; }
            public Brush Background { get; set; }
            public Brush Foreground { get; set; }
            /// <summary>
            /// When false, the cell is drawn without grid lines, as for the title, date and
            /// category rows.
            /// </summary>
            public bool Border { get; set; }
            /// <summary>
            /// Stretch here, Left for TextAlignment and None for TextTrimming act as "not set":
            /// AddRow copies them to the TextBlock only when they differ.
            /// </summary>
            public VerticalAlignment VerticalAlignment { get; set; }
            public TextAlignment TextAlignment { get; set; }

            /// <summary>
            /// When not None, AddRow also gives the text 3 units of horizontal padding on each
            /// side.
            /// </summary>
            public TextTrimming TextTrimming { get; set; }
            /// <summary>
            /// When set, AddRow draws a 10x10 black-outlined swatch filled with this brush to the
            /// left of the text.
            /// </summary>
            public Brush IconBrush { get; set; }

            /// <summary>
            /// A non-empty value marks the cell as a child of a field group. In header mode,
            /// consecutive cells with equal labels form one group, and the label is drawn once
            /// across ColumnSpan columns.
            /// </summary>
            public string ColumnSpanLabel { get; set; }
            public int ColumnSpan { get; set; }

            /// <summary>
            /// Defaults to a width of 100. Group cells built with this constructor either set Width
            /// directly or have it overwritten afterwards from the matching header cell.
            /// </summary>
            public DataRow()
            {
                Value = string.Empty;
                Width = 100;
                Bold = false;
                Italic = false;
                FontSize = 12;
                Background = null;
                Foreground = null;
                Border = true;
                VerticalAlignment = VerticalAlignment.Stretch;
                TextAlignment = TextAlignment.Left;
            }

            /// <summary>
            /// Text cell with a narrower default width of 75. Callers set Width in the initializer
            /// or copy it from the header cell after adding it.
            /// </summary>
            public DataRow(string value)
            {
                this.Value = value;
                this.Width = 75;
                this.Bold = false;
                this.FontSize = 12;
                this.Background = null;
                this.Foreground = null;
                Border = true;
                VerticalAlignment = VerticalAlignment.Stretch;
                TextAlignment = TextAlignment.Left;
            }
        }

        /// <summary>
        /// Height of the logo strip at the top of every page. NewPage resets top to this value, so
        /// content always starts below the strip, even when no logo is drawn.
        /// </summary>
        public const double LogoHeight = 34;
        public const double ReportImageHeight = 140;
        /// <summary>
        /// Upper bound on the signature image height in GenerateDocument; a shorter bitmap keeps
        /// its own height.
        /// </summary>
        public const double SignatureHeight = 70;

        /// <summary>
        /// Incremented by every NewPage call in this run, so it is the 1-based number of the most
        /// recently created page. AddComment stores it in TagPage.
        /// </summary>
        private int pageCount;
        private int newTag;
        /// <summary>
        /// Vertical cursor on the current page, in device-independent units. Elements carry Margin
        /// = margin, so an element set at top is drawn margin.Top lower. This is why measured
        /// heights have the margin subtracted before they are added to top.
        /// </summary>
        private double top;
        private FixedDocument document;
        private Thickness margin;
        /// <summary>
        /// The page the Add methods currently write to. AddRow may move it to later pages and back
        /// to an earlier one while it lays a wide row across several pages.
        /// </summary>
        private FixedPage page;
        /// <summary>
        /// Logo bytes that NewPage draws on each page, or null when the logo is hidden.
        /// </summary>
        private byte[] logo;
        private bool isMultiValueReport = false;

        /// <summary>
        /// Unbounded size used to measure elements at their natural height.
        /// </summary>
        private static readonly Size infinteSize = new Size(double.PositiveInfinity, double.PositiveInfinity);

        /// <summary>
        /// Background shown while an editable text box has focus; the LostFocus handlers clear it
        /// again.
        /// </summary>
        private static readonly Brush ResultBackgroundHeaderRow2 = Brushes.Bisque;
        /// <summary>
        /// Grid lines and fill for header rows (linesInFirstRow) in AddRow.
        /// </summary>
        private static readonly Brush ResultCellBorder = new SolidColorBrush(Color.FromRgb(0xb9, 0xb9, 0xb9));
        private static readonly Brush ResultRowBackground = new SolidColorBrush(Color.FromRgb(0xf4, 0xf4, 0xf4));
        /// <summary>
        /// Lighter grid line used for body rows in AddRow.
        /// </summary>
        private static readonly Brush ResultCellBorder2 = new SolidColorBrush(Color.FromRgb(0xee, 0xee, 0xee));

        /// <summary>
        /// Snapshots a laid-out element into a 96-DPI bitmap of its ActualWidth by ActualHeight, so
        /// one bitmap pixel equals one device-independent unit. Returns null when either dimension
        /// truncates to zero, for example an element that was never shown, or one that is 0.6 wide.
        /// </summary>
        private static RenderTargetBitmap CreateRTB(FrameworkElement c)
        {
            if ((int)c.ActualWidth > 0 && (int)c.ActualHeight > 0)
            {
                RenderTargetBitmap result = new RenderTargetBitmap(
                        (int)c.ActualWidth,
                        (int)c.ActualHeight, 96, 96, PixelFormats.Pbgra32);
                // A white rectangle is rendered first, so transparent areas of the element appear
                // white in the bitmap rather than transparent.
                Rectangle rectangle = new Rectangle();
                rectangle.Width = c.ActualWidth;
                rectangle.Height = c.ActualHeight;
                rectangle.Fill = Brushes.White;
                rectangle.Arrange(new Rect(0, 0, rectangle.Width, rectangle.Height));
                result.Render(rectangle);
                // The element is drawn through a VisualBrush into a DrawingVisual at origin 0,0.
                // This captures it at its own size, independent of its offset inside its parent.
                DrawingVisual dv = new DrawingVisual();
                using (DrawingContext ctx = dv.RenderOpen())
                {
                    VisualBrush vb = new VisualBrush(c);
                    ctx.DrawRectangle(vb, null, new Rect(new Point(), new Size(c.ActualWidth, c.ActualHeight)));
                }
                result.Render(dv);
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a blank page sized from the paginator's PageSize, or copied from the given page
        /// when one is passed. It increments the page counters, draws the logo and resets top. It
        /// does not add the page to the document or make it current. Callers first register the
        /// outgoing page with AddPage and then assign the result to page.
        /// </summary>
        private FixedPage NewPage(DocumentPaginator pager, FixedPage page = null)
        {
            pageCount++;
            newTag++;
            FixedPage newPage = new FixedPage();
            if (page == null)
            {
                newPage.Width = pager.PageSize.Width;
                newPage.Height = pager.PageSize.Height;
            }
            else
            {
                newPage.Width = page.Width;
                newPage.Height = page.Height;
            }

            if (logo != null)
            {
                // The logo is requested at the printable width and right-aligned inside a
                // LogoHeight strip. For example, a 794-wide page with margins of 48 on each side
                // gives 698.
                int width = (int)System.Math.Round(newPage.Width - margin.Left - margin.Right);
                BitmapImage bitmapImage = WpfUtilities.ToBitmapImage(logo, width);

                Image image = new Image();
                image.Source = bitmapImage;
                image.Margin = margin;
                image.Width = width;
                image.Height = LogoHeight;
                image.HorizontalAlignment = HorizontalAlignment.Right;

                newPage.Children.Add(image);
            }

            // Every newly created page restarts layout here, which is why each overflow branch
            // places the moved element at the reset top.
            top = LogoHeight;  // One need to change this is Logo size is changed

            return newPage;
        }

        /// <summary>
        /// Registers the current page with the document unless a PageContent already wraps it, so
        /// it may be called repeatedly for the same page. The check compares each PageContent.Child
        /// with page.
        /// </summary>
        private void AddPage()
        {
            PageContent pageContent = new PageContent();
            if (document.Pages.Select(d => d.Child).FirstOrDefault(p => p.Equals(page)) == null)
            {
                ((IAddChild)pageContent).AddChild(page);
                document.Pages.Add(pageContent);
            }
        }

        /// <summary>
        /// Lays out the whole report in order and returns the document. The children list is
        /// positional: [0] is the main LightningChart, whose DataContext must be a
        /// MainViewDataContext; [1] is a second chart; [2] is the results XamDataGrid; [3] is a
        /// spectral chart. Index 3 is always read, so the list needs at least four entries.
        /// multiValue replaces the static title and comments with bound, editable boxes.
        /// </summary>
        public FixedDocument GenerateDocument(Size size, Thickness margin, System.Collections.Generic.List<Visual> children, bool multiValue = false)
        {
            // Value converters are called directly to turn dates, durations, numbers and enums
            // into report text, and labels into column widths.
            WidthLabelConverter widthLabelConverter = new WidthLabelConverter();
            TimeSpanValueConverter timespanValueConverter = new TimeSpanValueConverter();
            FullDateTimeValueConverter dateTimeValueConverter = new FullDateTimeValueConverter();
            ResultsDateTimeValueConverter dateTimeValueConverter2 = new ResultsDateTimeValueConverter();
            FloatValueConverter floatValueConverter = new FloatValueConverter();
            EnumValueToDecriptionConverter enumDescriptionConverter = new EnumValueToDecriptionConverter();
            MarkerTypeColorConverter markerTypeColorConverter = new MarkerTypeColorConverter();

            // Resets the per-run state; page and top are set by the NewPage call below.
            document = new FixedDocument();
            pageCount = 0;
            newTag = 0;
            document.DocumentPaginator.PageSize = size;

            isMultiValueReport = multiValue;
            this.margin = margin;

            // The main chart's data context supplies every report setting and value used below.
            LightningChart chart1 = children[0] as LightningChart;
            MainViewDataContext context = chart1.DataContext as MainViewDataContext;

            // With the logo visible but none configured, the default logo is used.
            this.logo = context.Properties.LogoVisible ? (context.Properties.Logo ?? WpfUtilities.GetDefaultLogo()) : null;

            page = NewPage(document.DocumentPaginator);
            // Recreated on each run. AddComment maps each comment's tag to the page number it
            // lands on.
            context.Properties.TagPage = new Dictionary<int, int>();
            if (context.Properties.ReportTitleVisible)
            {
                // Multi-value reports show an editable, bound title box with tag 0; otherwise the
                // title is fixed bold text at size 20.
                if (multiValue)
                    AddTextBox(context.Properties, nameof(context.Properties.ReportTitle), FontWeights.Bold, 20, 0);
                else
                    AddRow(context.Properties.ReportTitle, FontWeights.Bold, 20);
                // Each top section is followed by a 10-unit gap.
                top += 10;
            }

            if (context.Properties.StartEndDateVisible)
            {
                // The start and end lines are two-cell rows without borders: a 50-wide label
                // followed by a 140-wide formatted date.
                AddRow(
                new List<DataRow> {
                    new DataRow(Properties.Resources.Text_StartColon)
                    {
                        Width = 50,
                        Border = false,
                        FontSize = 12
                    },
                    new DataRow((string)dateTimeValueConverter.Convert(context.FromRange, null, null, System.Globalization.CultureInfo.CurrentCulture))
                    {
                        Width = 140,
                        Border = false,
                        FontSize = 12
                    }
                },
                false);

                AddRow(
                new List<DataRow> {
                    new DataRow(Properties.Resources.Text_EndColon)
                    {
                        Width = 50,
                        Border = false,
                        FontSize = 12
                    },
                    new DataRow((string)dateTimeValueConverter.Convert(context.ToRange, null, null, System.Globalization.CultureInfo.CurrentCulture))
                    {
                        Width = 140,
                        Border = false,
                        FontSize = 12
                    }
                },
                false);

                top += 10;
            }

            if (context.Properties.ReportFirstPageCommentVisible)
            {
                // The first-page comment always gets a fixed 120-unit area at font size 12; in
                // multi-value mode it is editable with tag 1.
                if (multiValue)
                    AddReportFirstPageComment(context.Properties, nameof(context.Properties.ReportFirstPageComment), 120, 12, 1);
                else
                    AddReportFirstPageComment(context.Properties.ReportFirstPageComment, 120, 12);
                top += 10;
            }

            if (context.Properties.ReportImageVisible && context.Properties.ReportImage != null)
            {
                // Here, width and height describe the printable area: the page size minus the
                // margins.
                double width = page.Width - margin.Left - margin.Right;
                double height = page.Height - margin.Top - margin.Bottom;

                BitmapImage bitmapImage = WpfUtilities.ToBitmapImage(context.Properties.ReportImage, (int)System.Math.Round(width));
                // Aspect ratio of the loaded bitmap, used to keep its proportions when the width
                // is capped.
                double ratio = bitmapImage.Width / bitmapImage.Height;

                // Leaves less space below the image when the configuration block follows it.
                double spaceUnderImage = context.Properties.ConfigurationVisible ? 10 : 20;

                Image image1 = new Image();
                image1.Source = bitmapImage;
                // The width is capped at the printable width, and the height follows from the
                // ratio. For example, a 1200x600 bitmap on a 698-wide area becomes 698x349.
                image1.Width = bitmapImage.Width > width ? width : bitmapImage.Width;
                image1.Height = image1.Width / ratio;
                image1.HorizontalAlignment = HorizontalAlignment.Left;
                image1.VerticalAlignment = VerticalAlignment.Top;
                image1.Margin = margin;

                // Unlike most sections, the image is checked before it is placed. It starts a new
                // page when the image plus its spacing would reach the printable height.
                if (top + image1.Height + spaceUnderImage >= height)
                {
                    GoToNextPage();
                }

                FixedPage.SetTop(image1, top);
                page.Children.Add(image1);

                top += image1.Height + spaceUnderImage;
            }

            if (context.Properties.ConfigurationVisible)
            {
                // Two-column grid: an auto-sized label column and a star-sized value column, one
                // row per header info pair, below a bold heading row.
                Grid grid = new Grid();
                grid.Margin = margin;

                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0, GridUnitType.Auto) });
                grid.ColumnDefinitions.Add(new ColumnDefinition());

                grid.Width = page.Width - margin.Left - margin.Right;

                int rowNr = 0;

                grid.RowDefinitions.Add(new RowDefinition());

                TextBlock header = new TextBlock();
                header.Text = Properties.Resources.Text_Configuration;
                header.Padding = new Thickness(2);
                header.FontWeight = FontWeights.Bold;
                Grid.SetColumn(header, 0);
                Grid.SetRow(header, rowNr);
                Grid.SetColumnSpan(header, 3);
                grid.Children.Add(header);

                rowNr++;
                // Each tuple gives the label (Item1) and the value (Item2) of one row.
                foreach (Tuple<string, string> tuple in context.GetHeaderInfo())
                {
                    grid.RowDefinitions.Add(new RowDefinition());
                    AddInfoRow(tuple.Item1, 0, rowNr, grid);
                    AddInfoRow(tuple.Item2, 1, rowNr, grid);
                    rowNr++;
                }

                FixedPage.SetTop(grid, top);
                page.Children.Add(grid);
                // Measured at its fixed width with unbounded height. DesiredSize includes the
                // margin, which is subtracted because top excludes it.
                grid.Measure(new Size(grid.Width, double.PositiveInfinity));
                top += grid.DesiredSize.Height - grid.Margin.Top - grid.Margin.Bottom;

                top += 10;

                // When the block reaches the printable height, it is moved whole to a new page and
                // is not split.
                if (top >= page.Height - margin.Top - margin.Bottom)
                {
                    page.Children.Remove(grid);

                    AddPage();
                    page = NewPage(document.DocumentPaginator);

                    page.Children.Add(grid);

                    FixedPage.SetTop(grid, top);
                    top += grid.DesiredSize.Height - grid.Margin.Top - grid.Margin.Bottom;

                    top += 10;
                }
            }

            // The charts
            if (Properties.Settings.Default.ChartsPaperScaleInReport)
                ConvertChart1(chart1, chart1.ActualWidth, chart1.ActualHeight);
            else
                AddImage(CreateRTB(chart1), chart1.ActualWidth, chart1.ActualHeight);

            // Both chart paths above scale the chart to the printable width and keep its on-screen
            // aspect ratio. This gap separates it from the legend or readout that follows.
            top += 10;

            // The rows shown in the chart. A printed legend is built from them only when the
            // chart's first legend box is hidden and at least one row exists.
            var rows = context.MidsList.FilterForCharts(true, context);
            if (!chart1.ViewXY.LegendBoxes[0].Visible && rows.Any())
            {
                WrapPanel wrapPanelLegend = new WrapPanel();
                wrapPanelLegend.Margin = margin;
                wrapPanelLegend.Width = page.Width - wrapPanelLegend.Margin.Left - wrapPanelLegend.Margin.Right;
                // Every legend entry gets the width of the widest label, so entries in the wrap
                // panel line up in columns.
                var legendMaxWidth = rows.Max(x => (double)widthLabelConverter.Convert(x.OffsetNameWithAudit, null, null, System.Globalization.CultureInfo.CurrentCulture));
                foreach (var marker in rows)
                {
                    StackPanel stackPanel = new StackPanel();
                    stackPanel.Orientation = Orientation.Horizontal;
                    Rectangle rectangle = new Rectangle();
                    // Each entry is a short 20-wide line stroked in the row's color, followed by
                    // the row's name.
                    rectangle.Stroke = ColorsSelector.FromIndexToBrush(marker.Color);
                    rectangle.StrokeThickness = 2;
                    rectangle.Width = 20;
                    rectangle.Height = 2;
                    rectangle.Margin = new Thickness(2);
                    stackPanel.Children.Add(rectangle);
                    TextBlock textBlock = new TextBlock();
                    textBlock.FontSize = 12;
                    textBlock.Text = marker.OffsetNameWithAudit;
                    textBlock.Width = legendMaxWidth;
                    stackPanel.Children.Add(textBlock);

                    wrapPanelLegend.Children.Add(stackPanel);
                }

                FixedPage.SetTop(wrapPanelLegend, top);
                page.Children.Add(wrapPanelLegend);
                wrapPanelLegend.Measure(infinteSize);
                top += wrapPanelLegend.DesiredSize.Height - wrapPanelLegend.Margin.Top - wrapPanelLegend.Margin.Bottom;
            }

            // Readout under the chart while the cursor is locked. The first matching case wins, in
            // this order: selected marker, marker type, audit interval, file marker, and otherwise
            // the plain cursor position.
            if (context.Cursor.Locked)
            {
                if (context.Cursor.MarkerLocked && context.SelectedMarker != null)
                {
                    StringBuilder marker = new StringBuilder();
                    // Produces the resource labels for marker, type, start and duration, followed
                    // by their values. In the start time, FFF prints up to three fractional-second
                    // digits and drops trailing zeros.
                    marker.Append(string.Format("{3}: {4}={0} {5}={1:yyyy-MM-dd HH:mm:ss.FFF} {6}={2}",
                        context.SelectedMarker.Type.ExtendedDescription,
                        context.SelectedMarker.StartDate,
                        timespanValueConverter.Convert(context.SelectedMarker.Duration, null, null, System.Globalization.CultureInfo.CurrentCulture),
                        Resources.Text_Marker,
                        Resources.Text_Type,
                        Resources.Text_Start,
                        Resources.Text_Duration));

                    // Appends " name=value unit" for each enabled result row. Statistic rows are
                    // skipped while statistics still require calculation, and RTA rows appear only
                    // when their octave setting matches ShowOneOctave.
                    foreach (MidRow row in context.MidsList.ResultEnabledMids.Where(r => r.Result))
                    {
                        if (!row.Stat || !context.StatsCalculationRequired)
                        {
                            if (row.Type != MidType.RTA || context.ShowOneOctave == row.OneOctave)
                            {
                                string value = (string)floatValueConverter.Convert(row.MarkerValue, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                marker.Append(" " + row.OffsetName + "=" + value + " " + row.Unit);
                            }
                        }
                    }

                    // Printed at the full printable width so the long readout wraps within it.
                    AddRow(marker.ToString(), FontWeights.Normal, 12, true, TextAlignment.Left, TextWrapping.Wrap);

                    // Notes get a label line and a justified paragraph of their own below the
                    // readout.
                    if (!string.IsNullOrEmpty(context.SelectedMarker.Notes))
                    {
                        AddRow(Properties.Resources.Text_Notes, FontWeights.Normal, 12, true, TextAlignment.Left, TextWrapping.Wrap);
                        AddRow(context.SelectedMarker.Notes, FontWeights.Normal, 12, true, TextAlignment.Justify, TextWrapping.Wrap);
                    }
                }
                else if (context.Cursor.MarkerLocked && context.SelectedMarkerType != null)
                {
                    StringBuilder markerType = new StringBuilder();
                    MarkerTypeTotalRow markerTypeTotal = context.MarkerTypeTotals.FirstOrDefault(m => m.ID == context.SelectedMarkerType.ID);
                    // A marker type without a totals entry shows a zero duration.
                    TimeSpan? duration = (markerTypeTotal == null) ? TimeSpan.Zero : markerTypeTotal.Duration;
                    markerType.Append(string.Format("{2}: {3}={0} {4}={1}",
                        context.SelectedMarkerType.ExtendedDescription,
                        timespanValueConverter.Convert(duration, null, null, System.Globalization.CultureInfo.CurrentCulture),
                        Resources.Text_MarkerType,
                        Resources.Text_Type,
                        Resources.Text_Duration));

                    foreach (MidRow row in context.MidsList.ResultEnabledMids.Where(r => r.Result))
                    {
                        if (!row.Stat || !context.StatsCalculationRequired)
                        {
                            if (row.Type != MidType.RTA || context.ShowOneOctave == row.OneOctave)
                            {
                                string value = (string)floatValueConverter.Convert(row.MarkerValue, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                markerType.Append(" " + row.OffsetName + "=" + value + " " + row.Unit);
                            }
                        }
                    }

                    AddRow(markerType.ToString(), FontWeights.Normal, 12, true, TextAlignment.Left, TextWrapping.Wrap);
                }
                else if (context.Cursor.MarkerLocked && context.SelectedAuditInterval != null)
                {
                    StringBuilder auditint = new StringBuilder();
                    auditint.Append(string.Format("{2}: {3}={0:yyyy-MM-dd HH:mm:ss.FFF} {4}={1}",
                        context.SelectedAuditInterval.StartDate,
                        timespanValueConverter.Convert(context.SelectedAuditInterval.Duration, null, null, System.Globalization.CultureInfo.CurrentCulture),
                        Resources.Text_AuditInterval,
                        Resources.Text_Start,
                        Resources.Text_Duration));

                    foreach (MidRow row in context.MidsList.ResultEnabledMids.Where(r => r.Result))
                    {
                        if (!row.Stat || !context.StatsCalculationRequired)
                        {
                            if (row.Type != MidType.RTA || context.ShowOneOctave == row.OneOctave)
                            {
                                string value = (string)floatValueConverter.Convert(row.MarkerValue, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                auditint.Append(" " + row.OffsetName + "=" + value + " " + row.Unit);
                            }
                        }
                    }

                    AddRow(auditint.ToString(), FontWeights.Normal, 12, true, TextAlignment.Left, TextWrapping.Wrap);
                }
                else if (context.Cursor.MarkerLocked && context.SelectedFileMarker != null)
                {
                    StringBuilder fileMarker = new StringBuilder();
                    fileMarker.Append(string.Format("{2}: {3}={0:yyyy-MM-dd HH:mm:ss.FFF} {4}={1}",
                        context.SelectedFileMarker.StartDate,
                        timespanValueConverter.Convert(context.SelectedFileMarker.Duration, null, null, System.Globalization.CultureInfo.CurrentCulture),
                        Resources.Text_File,
                        Resources.Text_Start,
                        Resources.Text_Duration));

                    foreach (MidRow row in context.MidsList.ResultEnabledMids.Where(r => r.Result))
                    {
                        if (!row.Stat || !context.StatsCalculationRequired)
                        {
                            if (row.Type != MidType.RTA || context.ShowOneOctave == row.OneOctave)
                            {
                                string value = (string)floatValueConverter.Convert(row.MarkerValue, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                fileMarker.Append(" " + row.OffsetName + "=" + value + " " + row.Unit);
                            }
                        }
                    }

                    AddRow(fileMarker.ToString(), FontWeights.Normal, 12, true, TextAlignment.Left, TextWrapping.Wrap);
                }
                else
                {
                    StringBuilder cursor = new StringBuilder();
                    cursor.Append(string.Format("{1}: {2}={0:yyyy-MM-dd HH:mm:ss.FFF}", context.Cursor.Position, Resources.Text_Cursor, Resources.Text_Position));

                    foreach (MidRow row in context.MidsList.All.Where(r => r.Visible))
                    {
                        // Because && binds tighter than ||, a statistic row is listed only when
                        // statistics are not pending and AuditInterval is non-zero; non-statistic
                        // rows always pass this test.
                        if (!row.Stat || !context.StatsCalculationRequired && context.AuditInterval != 0)
                        {
                            if (row.Type != MidType.RTA || context.ShowOneOctave == row.OneOctave)
                            {
                                string value = (string)floatValueConverter.Convert(row.CursorValue, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                // This case uses OffsetNameWithAudit, while the marker cases above
                                // use OffsetName.
                                cursor.Append(" " + row.OffsetNameWithAudit + "=" + value + " " + row.Unit);
                            }
                        }
                    }

                    AddRow(cursor.ToString(), FontWeights.Normal, 12, true, TextAlignment.Left, TextWrapping.Wrap);
                }
            }

            top += 10;

            // Second chart
            LightningChart chart2 = children[1] as LightningChart;
            // The spectral chart takes the second slot when it sits in grid column 0.
            LightningChart spectralChart = children[3] as LightningChart;

            if (spectralChart != null && Grid.GetColumn(spectralChart) == 0)
                chart2 = spectralChart;

            // The second chart, with its RTA and tone lines, prints only when a spectral layout is
            // active.
            if (context.SpectralLayout != SpectralLayout.None && chart2 != null)
            {
                if (Properties.Settings.Default.ChartsPaperScaleInReport)
                    ConvertChart1(chart2, chart2.ActualWidth, chart2.ActualHeight);
                else
                    AddImage(CreateRTB(chart2), chart2.ActualWidth, chart2.ActualHeight);

                // Cursor position
                if (context.Cursor.Locked)
                {
                    // RTA
                    if (context.Cursor.RtaFrequency != null)
                    {
                        StringBuilder rta = new StringBuilder();
                        // Cursor time, frequency in Hz, and the RTA value with one decimal in dB,
                        // labelled with RtaPrefix.
                        rta.AppendFormat("{4}: {0:yyyy-MM-dd HH:mm:ss.FFF} {5}={1} Hz {2}={3:0.0} dB", context.Cursor.Position, context.Cursor.RtaFrequency, context.RtaPrefix, context.Cursor.RtaValue, Resources.Text_Cursor, Resources.Text_Frequency);
                        AddRow(rta.ToString(), FontWeights.Normal, 12, true, TextAlignment.Left, TextWrapping.Wrap);
                    }
                }

                // Tone line: the description of the ShowTones enum value, the tones label, and the
                // cursor's tone string.
                if (context.Cursor.Tones != null && context.Cursor.Tones.Any())
                {
                    StringBuilder tones = new StringBuilder();
                    tones.AppendFormat("{0} " + Resources.Text_Tones + ": {1}", enumDescriptionConverter.Convert(context.ShowTones, null, null, System.Globalization.CultureInfo.CurrentCulture), context.Cursor.ToneString);
                    AddRow(tones.ToString(), FontWeights.Normal, 12, true, TextAlignment.Left, TextWrapping.Wrap);
                }
                top += 20;
            }

            // Report Body Comment
            if (context.Properties.ReportBodyCommentVisible)
            {
                // Body comment: editable with tag 3 in multi-value mode, otherwise static wrapped
                // text.
                if (multiValue)
                    AddComment(context.Properties, nameof(context.Properties.ReportBodyComment), 12, 3);
                else
                    AddRow(context.Properties.ReportBodyComment, FontWeights.Normal, 12, true);
            }

            // Markers
            FixedPage page2 = null;
            // The results tables always begin on a new page.
            if (context.Properties.ReportResultsVisible)
            {
                GoToNextPage();

                // Location of the first table, used to place the last page comment and the signature
                page2 = page;

                XamDataGrid dataGrid = children[2] as XamDataGrid;
                // Top-level category records that have children; each one becomes a separate
                // table.
                var dataGridRecords = dataGrid.Records.OfType<DataRecord>().Where(x => ((Record)x).HasChildren == true).ToList();
                // anyStart becomes true when any marker-type record under any category has an
                // expanded child, which means marker detail rows will print. The marker column
                // then widens by 20 to match the 20-unit indent cell that those rows start with.
                bool anyStart = false;
                foreach (var parentRecord in dataGridRecords)
                {
                    var aa = parentRecord.ChildRecords.Where(x => ((Record)x).HasChildren == true);
                    foreach (var childRecord in aa)
                    {
                        if (childRecord.ChildRecords.Any(x => x.IsExpanded == true))
                            anyStart = true;
                    }
                }
                double markerColumnWidth = anyStart ? 20 + context.MarkerTypeWidth : context.MarkerTypeWidth;

                foreach (DataRecord record in dataGridRecords)
                {
                    // Set "Cathegory" header
                    List<DataRow> header = new();
                    // Category title spanning the description, start and duration columns plus 20,
                    // in bold at size 20 and without borders.
                    header.Add(
                        new DataRow((record.DataItem as MarkerSummaryRow).Title)
                        {
                            Width = 20 + markerColumnWidth + context.StartWidth + context.DurationWidth,
                            Bold = true,
                            FontSize = 20,
                            Border = false,
                        });

                    AddRow(header, false);

                    // Set "Marker" header
                    FieldLayout fieldLayout = dataGrid.FieldLayouts["Master"];
                    // Header row built from the visible fields of the grid's "Master" layout, in
                    // display order. The data rows below walk the same fields in the same order,
                    // so their cells match the header by index.
                    List<DataRow> headerCells1 = new List<DataRow>();
                    foreach (FieldItem field in fieldLayout.FieldItems.Where(x => x.Visibility == Visibility.Visible))
                    {
                        // Each visible child of a field group becomes its own header cell that
                        // carries the group label and the count of visible children. A lone child
                        // takes the group's width instead of its own.
                        if (field is FieldGroup fieldGroup)
                        {
                            var fs = fieldGroup.Children.Where(x => x.Visibility == Visibility.Visible).ToList();
                            foreach (FieldItem fieldItem in fs)
                            {
                                double width;
                                if (fs.Count() == 1)
                                {
                                    width = (fieldGroup.Width.Value).Value;
                                }
                                else
                                {
                                    width = (fieldItem.Width.Value).Value;
                                }

                                headerCells1.Add(
                                    new DataRow()
                                    {
                                        Value = fieldItem.Label.ToString(),
                                        ColumnSpanLabel = fieldGroup.Label.ToString(),
                                        ColumnSpan = fs.Count, // number of children columns
                                        Width = width,
                                        VerticalAlignment = VerticalAlignment.Center,
                                        TextAlignment = TextAlignment.Right,
                                    });
                            }
                            continue;
                        }

                        string fieldName = field.Name;
                        string fieldHeaderString = field.Label.ToString();
                        // Known fields take their widths from the context; ID and Markers produce
                        // no column.
                        switch (fieldName)
                        {
                            case "Description":
                                headerCells1.Add(
                                    new DataRow(fieldHeaderString)
                                    {
                                        Width = markerColumnWidth,
                                        VerticalAlignment = VerticalAlignment.Center
                                    });
                                break;
                            case "StartDate":
                                headerCells1.Add(
                                    new DataRow(fieldHeaderString)
                                    {
                                        Width = context.StartWidth,
                                        VerticalAlignment = VerticalAlignment.Center
                                    });
                                break;
                            case "Duration":
                                headerCells1.Add(
                                    new DataRow(fieldHeaderString)
                                    {
                                        Width = context.DurationWidth,
                                        VerticalAlignment = VerticalAlignment.Center
                                    });
                                break;
                            case "Notes":
                                headerCells1.Add(
                                    new DataRow(fieldHeaderString)
                                    {
                                        Width = context.NotesWidth,
                                        VerticalAlignment = VerticalAlignment.Center
                                    });
                                break;
                            case "ID":
                                continue;
                            case "Markers":
                                continue;
                            default:
                                // Other fields are numeric columns whose label holds at least two
                                // lines separated by '\n'. The longer of the first two lines,
                                // passed through the width converter, sets the column width.
                                var lls = fieldHeaderString.Split('\n');
                                string text2 = lls[0].Length > lls[1].Length ? lls[0] : lls[1];
                                double width1 = (double)widthLabelConverter.Convert(text2, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                headerCells1.Add(
                                    new DataRow(fieldHeaderString)
                                    {
                                        Width = width1,
                                        VerticalAlignment = VerticalAlignment.Center,
                                        TextAlignment = TextAlignment.Right
                                    });
                                break;
                        }
                    }
                    // true draws this row as a header: bordered, shaded, with a label row above
                    // the grouped cells.
                    AddRow(headerCells1, true);

                    // New row for each marker, run through childrencolumns

                    foreach (ExpandableFieldRecord startRecord in record.ChildRecords)
                    {
                        // Each child of an expandable record is a marker-type total; its cells
                        // follow the Master header field by field.
                        foreach (Record markerTypeRecord in startRecord.ChildRecords)
                        {
                            // Type marker summary
                            MarkerTypeTotalRow markerTypeTotalRow = (markerTypeRecord as DataRecord).DataItem as MarkerTypeTotalRow;
                            List<DataRow> cells1 = new List<DataRow>();
                            foreach (FieldItem fieldItem in fieldLayout.FieldItems.Where(x => x.Visibility == Visibility.Visible))
                            {
                                if (fieldItem is FieldGroup fieldGroup)
                                {
                                    // Cells of this record whose field is visible and belongs to
                                    // the group with the same label, one per visible child.
                                    var columnsWithChildrenToAdd = ((DataRecord)markerTypeRecord).Cells.Where(
                                        x => ((FieldItem)x.Field).Visibility == Visibility.Visible &&
                                        ((FieldItem)x.Field)?.ParentFieldGroup?.Label == fieldGroup.Label).ToList();

                                    foreach (Cell column in columnsWithChildrenToAdd)
                                    {
                                        var value = (string)floatValueConverter.Convert(column.Value, null, null, System.Globalization.CultureInfo.CurrentCulture);

                                        cells1.Add(new DataRow()
                                        {
                                            Value = value,
                                            Bold = true,
                                            ColumnSpanLabel = fieldGroup.Label.ToString(),
                                            ColumnSpan = columnsWithChildrenToAdd.Count, // number of children columns 
                                            TextAlignment = TextAlignment.Right
                                        });
                                        // The width is copied from the header cell at the same
                                        // position, so each value sits under its heading. This
                                        // relies on cells1 and headerCells1 being filled in the
                                        // same order with the same skips.
                                        cells1[cells1.Count - 1].Width = headerCells1[cells1.Count - 1].Width;
                                    }
                                    continue;
                                }
                                switch (fieldItem.Name)
                                {
                                    case "Description":
                                        cells1.Add(
                                            new DataRow(markerTypeTotalRow.Description)
                                            {
                                                Width = markerColumnWidth,
                                                Bold = true,
                                                FontSize = 12,
                                            });
                                        break;
                                    case "StartDate":
                                        var value0 = (string)dateTimeValueConverter2.Convert(markerTypeTotalRow.StartDate, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                        cells1.Add(
                                            new DataRow(value0)
                                            {
                                                Width = context.StartWidth,
                                                Bold = true,
                                                FontSize = 12,
                                            });
                                        break;
                                    case "Duration":
                                        var value1 = (string)timespanValueConverter.Convert(markerTypeTotalRow.Duration, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                        cells1.Add(
                                            new DataRow(value1)
                                            {
                                                Width = context.DurationWidth,
                                                Bold = true,
                                                FontSize = 12,
                                            });
                                        break;
                                    case "Notes":
                                        cells1.Add(
                                            new DataRow(string.Empty)
                                            {
                                                Width = context.NotesWidth
                                            });
                                        break;
                                    case "ID":
                                        continue;
                                    case "Markers":
                                        continue;
                                    default:
                                        // The numeric value is read from the record cell whose
                                        // name matches the field's name.
                                        string value = (string)floatValueConverter.Convert(((DataRecord)markerTypeRecord).Cells[fieldItem.Name].Value, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                        cells1.Add(new DataRow(value)
                                        {
                                            Bold = true,
                                            FontSize = 12,
                                            TextAlignment = TextAlignment.Right
                                        });
                                        cells1[cells1.Count - 1].Width = headerCells1[cells1.Count - 1].Width;
                                        break;
                                }
                            }
                            // Total row, colored
                            if (markerTypeTotalRow.ID == 1000)
                            {
                                // The colors for the total row come from application resources;
                                // FindResource throws when a key is not found.
                                foreach (DataRow item in cells1)
                                {
                                    item.Background = Application.Current.FindResource("ResultBackground") as Brush;
                                    item.Foreground = Application.Current.FindResource("ResultForeground") as Brush;
                                }
                            }
                            // Plain body row: light grid lines and a fixed height of 10 plus the
                            // font size, with no label row.
                            AddRow(cells1, false);

                            //Markers
                            if (markerTypeTotalRow.Markers != null)
                            {
                                // Marker detail rows appear only when some record is expanded and
                                // this one is as well.
                                if (anyStart && markerTypeRecord.IsExpanded)
                                {
                                    // Detail header built from the "Details" layout. It starts
                                    // with the same 20-unit empty indent cell as the marker rows
                                    // below.
                                    FieldLayout fieldLayoutMarkers = dataGrid.FieldLayouts["Details"];
                                    List<DataRow> cellsParent1 = new List<DataRow>() { new DataRow() { Value = string.Empty, Width = 20 } };

                                    foreach (FieldItem fieldItem in fieldLayoutMarkers.FieldItems.Where(x => x.Visibility == Visibility.Visible))
                                    {
                                        if (fieldItem is FieldGroup fieldGroup)
                                        {
                                            var columnsWithChildrenToAdd = fieldGroup.Children.Where(x => x.Visibility == Visibility.Visible).ToList();
                                            foreach (FieldItem fieldItem1 in columnsWithChildrenToAdd)
                                            {
                                                double width;
                                                if (columnsWithChildrenToAdd.Count() == 1)
                                                {
                                                    width = (fieldGroup.Width.Value).Value;
                                                }
                                                else
                                                {
                                                    width = (fieldItem1.Width.Value).Value;
                                                }

                                                cellsParent1.Add(
                                                    new DataRow()
                                                    {
                                                        Value = fieldItem1.Label.ToString(),
                                                        ColumnSpanLabel = fieldGroup.Label.ToString(),
                                                        ColumnSpan = columnsWithChildrenToAdd.Count, // number of children columns
                                                        Width = width,
                                                        TextAlignment = TextAlignment.Right,
                                                    });
                                            }
                                            continue;
                                        }

                                        string fieldName1 = fieldItem.Name;
                                        string fieldHeaderStr = fieldItem.Label.ToString();
                                        switch (fieldName1)
                                        {
                                            case "Type":
                                                cellsParent1.Add(
                                                    new DataRow(fieldHeaderStr)
                                                    {
                                                        Width = context.MarkerTypeWidth,
                                                    });
                                                break;
                                            case "StartDate":
                                                cellsParent1.Add(
                                                    new DataRow(fieldHeaderStr)
                                                    {
                                                        Width = context.StartWidth,
                                                    });
                                                break;
                                            case "Duration":
                                                cellsParent1.Add(
                                                    new DataRow(fieldHeaderStr)
                                                    {
                                                        Width = context.DurationWidth,
                                                    });
                                                break;
                                            case "Notes":
                                                cellsParent1.Add(
                                                    new DataRow(fieldHeaderStr)
                                                    {
                                                        Width = context.NotesWidth,
                                                    });
                                                break;
                                            case "ID":
                                                continue;
                                            default:
                                                // Same rule as the master header: the longer of the
                                                // first two label lines sets the width.
                                                string[] ss = fieldHeaderStr.Split('\n');
                                                string text = ss[0].Length > ss[1].Length ? ss[0] : ss[1];

                                                double headerWidth = (double)widthLabelConverter.Convert(text, null, null, System.Globalization.CultureInfo.CurrentCulture);

                                                cellsParent1.Add(
                                                    new DataRow(fieldHeaderStr)
                                                    {
                                                        Width = headerWidth,
                                                        TextAlignment = TextAlignment.Right,
                                                    });
                                                break;
                                        }
                                    }

                                    // Markers for type
                                    foreach (ExpandableFieldRecord markerRecord in ((DataRecord)markerTypeRecord).ChildRecords)
                                    {
                                        // Each expandable child of the marker-type record holds
                                        // the individual marker records.
                                        foreach (Record r in markerRecord.ChildRecords)
                                        {
                                            MarkerRow markerRow = (r as DataRecord).DataItem as MarkerRow;
                                            List<DataRow> cells2 = new List<DataRow>() { new DataRow() { Value = string.Empty, Width = 20 } };

                                            foreach (FieldItem fieldItem in fieldLayoutMarkers.FieldItems.Where(x => x.Visibility == Visibility.Visible))
                                            {
                                                if (fieldItem is FieldGroup fieldGroup)
                                                {
                                                    var columnsWithChildrenToAdd = ((DataRecord)r).Cells.Where(
                                                        x => ((FieldItem)x.Field).Visibility == Visibility.Visible &&
                                                        ((FieldItem)x.Field)?.ParentFieldGroup?.Label == fieldGroup.Label).ToList();

                                                    foreach (Cell column in columnsWithChildrenToAdd)
                                                    {
                                                        var value = (string)floatValueConverter.Convert(column.Value, null, null, System.Globalization.CultureInfo.CurrentCulture);

                                                        cells2.Add(new DataRow()
                                                        {
                                                            Value = value,
                                                            ColumnSpanLabel = fieldGroup.Label.ToString(),
                                                            ColumnSpan = columnsWithChildrenToAdd.Count, // number of children columns 
                                                            TextAlignment = TextAlignment.Right
                                                        });
                                                        // Widths come from the detail header cell at the
                                                        // same index, which keeps values under their
                                                        // headings.
                                                        cells2[cells2.Count - 1].Width = cellsParent1[cells2.Count - 1].Width;
                                                    }
                                                    continue;
                                                }
                                                switch (fieldItem.Name)
                                                {
                                                    case "Type":
                                                        // The type cell shows a color swatch taken from the
                                                        // marker type's color, beside its description.
                                                        Brush brush = (Brush)markerTypeColorConverter.Convert(markerRow.Type.Color, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                                        cells2.Add(
                                                            new DataRow(markerRow.Type.ExtendedDescription)
                                                            {
                                                                Width = context.MarkerTypeWidth,
                                                                IconBrush = brush
                                                            });
                                                        break;
                                                    case "StartDate":
                                                        string value0 = (string)dateTimeValueConverter2.Convert(markerRow.StartDate, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                                        cells2.Add(
                                                            new DataRow(value0)
                                                            {
                                                                Width = context.StartWidth,
                                                            });
                                                        break;
                                                    case "Duration":
                                                        string value1 = (string)timespanValueConverter.Convert(markerRow.Duration, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                                        cells2.Add(
                                                            new DataRow(value1)
                                                            {
                                                                Width = context.DurationWidth,
                                                            });
                                                        break;
                                                    case "Notes":
                                                        // Notes may be null and are cut off with an ellipsis
                                                        // rather than wrapped, since body rows have a fixed
                                                        // height.
                                                        cells2.Add(
                                                            new DataRow(markerRow.Notes ?? string.Empty)
                                                            {
                                                                Width = context.NotesWidth,
                                                                TextTrimming = TextTrimming.CharacterEllipsis,
                                                            });
                                                        break;
                                                    case "ID":
                                                        continue;
                                                    default:
                                                        string value1x = (string)floatValueConverter.Convert(((DataRecord)r).Cells[fieldItem.Name].Value, null, null, System.Globalization.CultureInfo.CurrentCulture);
                                                        cells2.Add(new DataRow(value1x)
                                                        {
                                                            TextAlignment = TextAlignment.Right,
                                                        });
                                                        cells2[cells2.Count - 1].Width = cellsParent1[cells2.Count - 1].Width;
                                                        break;
                                                }
                                            }

                                            AddRow(cells2, false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // When page2 is not the last page in the document, the tables added pages after it,
            // and the comment starts on a new page after them. When page2 is last, the comment
            // continues below the tables.
            if (context.Properties.ReportLastPageCommentVisible)
            {
                top += 20;
                if (page2 != null)
                {
                    var aa = document.Pages.Select(p => p.Child).ToList();
                    var index = aa.IndexOf(page2);
                    if (index + 1 != document.Pages.Count)
                    {
                        GoToNextPage();
                    }
                }

                // Editable with tag 2 in multi-value mode.
                if (multiValue)
                    AddComment(context.Properties, nameof(context.Properties.ReportLastPageComment), 12, 2);
                else
                    AddRow(context.Properties.ReportLastPageComment, FontWeights.Normal, 12, true);
            }

            if (context.Properties.SignatureVisible)
            {
                top += 20;
                // The same move to a new page is done here only when no last-page comment has
                // already done it.
                if (!context.Properties.ReportLastPageCommentVisible)
                {
                    if (page2 != null)
                    {
                        var aa = document.Pages.Select(p => p.Child).ToList();
                        var index = aa.IndexOf(page2);
                        if (index + 1 != document.Pages.Count)
                        {
                            GoToNextPage();
                        }
                    }
                }

                // Printable width, used both for the bitmap request and for the image box.
                int width2 = (int)System.Math.Round(page.Width - margin.Left - margin.Right);
                // The page the signature is first placed on. The SizeChanged handler compares the
                // image's parent with it to tell whether the signature has since moved.
                FixedPage signaturePage = page;

                BitmapImage bitmapImage = WpfUtilities.ToBitmapImage(context.Properties.Signature ?? WpfUtilities.GetDefaultSignature(), width2);

                Image image = new();
                image.Source = bitmapImage;
                image.Margin = margin;
                image.Width = width2;
                image.Height = System.Math.Min(bitmapImage.Height, SignatureHeight); // Ensure do not expand beyond the set limit.
                // Stretch.None keeps the bitmap at its own pixel size inside the box; with right
                // alignment, it sits against the right margin.
                image.Stretch = Stretch.None;
                image.HorizontalAlignment = HorizontalAlignment.Right;
                image.VerticalAlignment = VerticalAlignment.Top;

                FixedPage.SetTop(image, top);

                if (multiValue)
                {
                    // Keeps the signature below the last page comment while it is edited
                    TextBox textBox;
                    // The last-page comment box is expected to be the last child of the current
                    // page, where AddComment leaves it.
                    if (context.Properties.ReportLastPageCommentVisible)
                    {
                        textBox = page.Children[page.Children.Count - 1] as TextBox;
                        if (textBox != null)
                        {
                            // While the signature is on its original page, it is kept 20 units
                            // below the bottom of the comment. While the comment is focused,
                            // Refresh is raised with true when the signature no longer fits the
                            // printable height, and with false when the signature sits on another
                            // page but would fit here again.
                            textBox.SizeChanged += (sender, e) =>
                            {
                                double proposedTop = FixedPage.GetTop(textBox) + textBox.ActualHeight + 20;

                                FixedPage p = image.Parent as FixedPage;
                                if (Equals(p, signaturePage)) FixedPage.SetTop(image, proposedTop);

                                if (!textBox.IsFocused) return;
                                if (Equals(p, signaturePage) && image.ActualHeight + proposedTop > page.Height - this.margin.Top - this.margin.Bottom)
                                {
                                    OnRefresh((int)textBox.Tag, true);
                                    return;
                                }
                                if (!Equals(p, signaturePage) && image.ActualHeight + proposedTop < page.Height - this.margin.Top - this.margin.Bottom)
                                    OnRefresh((int)textBox.Tag, false);
                            };
                        }
                    }

                    page.Children.Add(image);
                    image.Measure(new Size(image.Width, double.PositiveInfinity));
                    top += image.DesiredSize.Height - image.Margin.Top - image.Margin.Bottom;

                    // The page is registered before the overflow check, so the page the signature
                    // came from stays in the document when the signature moves to a new one.
                    AddPage();
                    if (top >= page.Height - margin.Top - margin.Bottom)
                    {
                        page.Children.Remove(image);

                        AddPage();
                        page = NewPage(document.DocumentPaginator);

                        page.Children.Add(image);

                        FixedPage.SetTop(image, top);
                        top += image.DesiredSize.Height - image.Margin.Top - image.Margin.Bottom;
                    }
                }
                else
                {
                    page.Children.Add(image);
                }
            }

            // Add page to pager anyway
            AddPage();

            return document;
        }

        /// <summary>
        /// Registers the current page and makes a brand-new page current, with top reset to
        /// LogoHeight. Unlike GoToNextPage2, it never reuses an existing page.
        /// </summary>
        private void GoToNextPage()
        {
            AddPage();
            page = NewPage(document.DocumentPaginator);
        }

        /// <summary>
        /// Moves to the page after the current one in the document when there is one, leaving top
        /// unchanged; otherwise it registers the current page and appends a new one. AddRow uses it
        /// so that each continuation of a wide row lands on the page already reserved for it.
        /// </summary>
        private void GoToNextPage2()
        {
            var fixedPages = document.Pages.Select(p => p.Child).ToList();

            // Get the current page    
            int currentPageIndex = fixedPages.IndexOf(page);

            // Continue on the following page if it exists
            if (currentPageIndex != -1 && currentPageIndex < fixedPages.Count - 1)
            {
                page = fixedPages[currentPageIndex + 1];
            }
            else
            {
                // Create a new page if you are at the last page
                GoToNextPage();
            }
        }

        /// <summary>
        /// Raises Refresh with the tag of the box that triggered it and whether a new page is
        /// wanted.
        /// </summary>
        internal void OnRefresh(int tagIndex, bool newPage)
        {
            Refresh?.Invoke(this, new TabEventArgs() { TagIndex = tagIndex, NewPage = newPage });
        }

        /// <summary>
        /// Adds a single-line editable box bound to the named property of source, limited to 80
        /// characters and tagged with tagIndex, then places it and moves it on overflow like other
        /// elements. TextBox.Text binds two-way by default, so edits are written back to source.
        /// </summary>
        private void AddTextBox(INotifyPropertyChanged source, string path, FontWeight fontWeight, double fontSize, object tagIndex, TextAlignment textAlignment = TextAlignment.Left, TextWrapping multiLineWrap = TextWrapping.WrapWithOverflow)
        {
            TextBox textBox = new();

            Binding reportTitleBinding = new Binding();
            reportTitleBinding.Path = new PropertyPath(path);
            reportTitleBinding.Source = source;
            BindingOperations.SetBinding(textBox, TextBox.TextProperty, reportTitleBinding);

            textBox.FontSize = fontSize;
            textBox.FontWeight = fontWeight;
            textBox.TextWrapping = multiLineWrap;
            textBox.TextAlignment = textAlignment;
            
            textBox.Margin = margin;
            textBox.MaxLength = 80;
            textBox.Width = page.Width - margin.Left - margin.Right;
            textBox.MaxLines = 1;
            textBox.Tag = tagIndex;
            // Borderless, so it reads like printed text; focus highlights it with a tinted
            // background.
            textBox.BorderThickness = new Thickness(0);
            textBox.GotFocus += (b, c) => textBox.Background = ResultBackgroundHeaderRow2;
            // On losing focus, the text scrolls back to its start and the highlight is removed.
            textBox.LostFocus += (b, c) =>
                {
                    textBox.ScrollToHome();
                    textBox.ClearValue(Control.BackgroundProperty);
                };

            FixedPage.SetTop(textBox, top);
            page.Children.Add(textBox);

            textBox.Measure(infinteSize);
            top += textBox.DesiredSize.Height - textBox.Margin.Top - textBox.Margin.Bottom;

            if (top >= page.Height - margin.Top - margin.Bottom)
            {
                page.Children.Remove(textBox);

                AddPage();
                page = NewPage(document.DocumentPaginator);

                page.Children.Add(textBox);

                FixedPage.SetTop(textBox, top);
                top += textBox.DesiredSize.Height - textBox.Margin.Top - textBox.Margin.Bottom;
            }
        }

        /// <summary>
        /// Bound, multi-line first-page comment inside a transparent border of fixed height. The
        /// page reserves exactly that height, whatever the text length.
        /// </summary>
        private void AddReportFirstPageComment(INotifyPropertyChanged source, string path, double height, double fontSize, object tagIndex)
        {
            // Sets a border of height consistent with the target
            var border = new Border()
            {
                BorderBrush = Brushes.Transparent,
                BorderThickness = new Thickness(0),
                Width = page.Width - margin.Left - margin.Right,
                Height = height,
                Margin = margin
            };

            var reportFirstPageComment = new TextBox();
            Binding reportReportFirstPageCommentBinding = new Binding();
            reportReportFirstPageCommentBinding.Path = new PropertyPath(path);
            reportReportFirstPageCommentBinding.Source = source;
            BindingOperations.SetBinding(reportFirstPageComment, TextBox.TextProperty, reportReportFirstPageCommentBinding);
            reportFirstPageComment.FontSize = fontSize;
            reportFirstPageComment.BorderThickness = new Thickness(0);
            reportFirstPageComment.AcceptsReturn = true;
            reportFirstPageComment.Width = page.Width - margin.Left - margin.Right;
            reportFirstPageComment.TextWrapping = TextWrapping.WrapWithOverflow;
            reportFirstPageComment.GotFocus += (b, c) => reportFirstPageComment.Background = ResultBackgroundHeaderRow2;
            reportFirstPageComment.LostFocus += (b, c) =>
            {
                reportFirstPageComment.ScrollToHome();
                reportFirstPageComment.ClearValue(Control.BackgroundProperty);
            };
            // While the box is unfocused, wheel input is marked handled, so the box does not
            // scroll its text.
            reportFirstPageComment.PreviewMouseWheel += (sender, e) => e.Handled = !reportFirstPageComment.IsFocused;
            // Line limit derived from the reserved height: 120 / (12 + 4) = 7.5, which truncates
            // to 7.
            reportFirstPageComment.MaxLines = (int)(height / (fontSize + 4));
            reportFirstPageComment.Tag = tagIndex; // Annotation no is passed as a tag
            border.Child = reportFirstPageComment;
            FixedPage.SetTop(border, top);
            page.Children.Add(border);

            // top advances by the fixed height, not by the measured size of the text.
            top += height;

            if (top >= page.Height - margin.Top - margin.Bottom)
            {
                page.Children.Remove(reportFirstPageComment);

                AddPage();
                page = NewPage(document.DocumentPaginator);

                page.Children.Add(reportFirstPageComment);

                FixedPage.SetTop(reportFirstPageComment, top);
                top += height;
            }
        }

        /// <summary>
        /// Adds a bound, multi-line comment that grows with its text up to maxHeight and records
        /// its page number in properties.TagPage. SizeChanged is wired so that, while the comment
        /// is edited, it raises Refresh when the text outgrows the space left on its page or
        /// shrinks back into it.
        /// </summary>
        private void AddComment(PropertiesRow properties, string path, double fontSize, int tagIndex)
        {
            FixedPage commentPage = page;
            // Space left below top at creation time. For example, 1043 printable units with top at
            // 900 leaves 143. The handler below keeps using this value.
            double availableHeight = page.Height - margin.Top - margin.Bottom - top;
            // A comment can be at most one full printable page tall, minus the logo strip.
            double maxHeight = page.Height - LogoHeight - margin.Top - margin.Bottom;

            TextBox textBox = new TextBox();
            textBox.Margin = margin;
            Binding commentBinding = new Binding();
            commentBinding.Path = new PropertyPath(path);
            commentBinding.Source = properties;
            BindingOperations.SetBinding(textBox, TextBox.TextProperty, commentBinding);
            textBox.FontSize = fontSize;
            textBox.BorderThickness = new Thickness(0);
            textBox.AcceptsReturn = true;
            textBox.Width = page.Width - margin.Left - margin.Right;
            textBox.TextWrapping = TextWrapping.WrapWithOverflow;
            textBox.MaxHeight = maxHeight;
            textBox.Tag = tagIndex;
            // Starts as the number of the page being written; the SizeChanged handler and the
            // overflow branch adjust it.
            properties.TagPage[tagIndex] = pageCount;

            textBox.GotFocus += (b, c) => textBox.Background = ResultBackgroundHeaderRow2;
            textBox.LostFocus += (b, c) =>
            {
                textBox.ScrollToHome();
                textBox.ClearValue(Control.BackgroundProperty);
            };
            textBox.PreviewMouseWheel += (sender, e) => e.Handled = !textBox.IsFocused;

            FixedPage.SetTop(textBox, top);
            page.Children.Add(textBox);
            // The template content is loaded and a layout pass forced before the handlers are
            // attached and the box is measured.
            textBox.Template.LoadContent();
            textBox.UpdateLayout();

            // Moves the comment to another page when it grows beyond or shrinks within the available height
            textBox.SizeChanged += (b, c) =>
            {
                if (!textBox.IsFocused) return;

                FixedPage p = textBox.Parent as FixedPage;
                // Growing beyond the remaining space on the original page increases its recorded
                // page by one and raises Refresh with true; shrinking back on another page
                // decreases it and raises Refresh with false.
                if (Equals(p, commentPage) && textBox.ActualHeight > availableHeight)
                {
                    properties.TagPage[tagIndex] = properties.TagPage[tagIndex] + 1;
                    OnRefresh(tagIndex, true);
                    return;
                }
                if (!Equals(p, commentPage) && textBox.ActualHeight < availableHeight)
                {
                    properties.TagPage[tagIndex] = properties.TagPage[tagIndex] - 1;
                    OnRefresh(tagIndex, false);
                }
            };

            // When the element just before it on the page is also a text box, focused resizes of
            // that box raise Refresh with that box's own tag and false.
            if (page.Children.IndexOf(textBox) > 0 && page.Children[page.Children.IndexOf(textBox) - 1] is TextBox)
            {
                TextBox previous = page.Children[page.Children.IndexOf(textBox) - 1] as TextBox;
                previous.SizeChanged += (b, c) =>
                {
                    if (!previous.IsFocused) return;
                    OnRefresh((int)previous.Tag, false);
                };
            }

            // Measured against the full page width. The margin is subtracted from the desired
            // height because top excludes it.
            textBox.Measure(new Size(page.Width, double.PositiveInfinity));
            textBox.Arrange(new Rect(textBox.DesiredSize));
            double height = textBox.DesiredSize.Height - margin.Top - margin.Bottom;
            top += height;

            if (top >= page.Height - margin.Top - margin.Bottom)
            {
                page.Children.Remove(textBox);

                GoToNextPage();

                page.Children.Add(textBox);

                FixedPage.SetTop(textBox, top);
                top += height;
                properties.TagPage[tagIndex] = pageCount;
            }
        }

        /// <summary>
        /// Places an image scaled to the printable width at the aspect ratio of width and height.
        /// For example, an 800x400 chart on a 698-wide area becomes 698x349. A null source, as
        /// CreateRTB returns for an unsized element, still reserves the space.
        /// </summary>
        private void AddImage(ImageSource source, double width, double height)
        {
            double targetWidth = page.Width - margin.Left - margin.Right;
            double aspectRatio = width / height;
            double targetHeight = targetWidth / aspectRatio;

            Image image = new Image();
            image.Source = source;
            image.Margin = margin;
            image.Width = targetWidth;
            image.Height = targetHeight;
            FixedPage.SetTop(image, top);
            page.Children.Add(image);

            top += image.Height;

            if (top >= page.Height - margin.Top - margin.Bottom)
            {
                page.Children.Remove(image);

                GoToNextPage();

                page.Children.Add(image);

                FixedPage.SetTop(image, top);
                top += image.Height;
            }
        }

        /// <summary>
        /// Puts one text cell with 2 units of padding into the given row and column; callers add
        /// the RowDefinition first.
        /// </summary>
        private static void AddInfoRow(string value, int column, int row, Grid mGrid)
        {
            TextBlock cellValue = new TextBlock();
            cellValue.Text = value;
            cellValue.Padding = new Thickness(2);
            Grid.SetColumn(cellValue, column);
            Grid.SetRow(cellValue, row);
            mGrid.Children.Add(cellValue);
        }

        /// <summary>
        /// Draws a 10x10 black-outlined square at top on the given page, offset by margin.
        /// </summary>
        private static void AddMarker(FixedPage page, Thickness margin, double top)
        {
            Rectangle rectangle = new Rectangle();
            rectangle.Stroke = Brushes.Black;
            rectangle.StrokeThickness = 1;
            rectangle.Width = 10;
            rectangle.Height = 10;
            rectangle.Margin = margin;

            FixedPage.SetTop(rectangle, top);
            page.Children.Add(rectangle);
        }

        /// <summary>
        /// Static first-page comment: wrapped text in a border 3 units shorter than height, while
        /// top advances by the full height, which leaves a 3-unit gap below.
        /// </summary>
        private void AddReportFirstPageComment(string reportFirstPageComment, double height, double fontSize)
        {
            Border border = new Border();
            border.BorderBrush = Brushes.Transparent;
            border.BorderThickness = new Thickness(1);
            border.Width = page.Width - margin.Left - margin.Right;
            border.Height = height - 3;
            border.Margin = margin;

            TextBlock textBlock = new TextBlock();
            textBlock.Text = reportFirstPageComment;
            textBlock.FontSize = fontSize;
            textBlock.TextWrapping = TextWrapping.WrapWithOverflow;
            border.Child = textBlock;

            FixedPage.SetTop(border, top);
            page.Children.Add(border);
            top += height;

            if (top >= page.Height - margin.Top - margin.Bottom)
            {
                page.Children.Remove(border);

                AddPage();
                page = NewPage(document.DocumentPaginator);

                page.Children.Add(border);

                FixedPage.SetTop(border, top);
                top += height;
            }
        }

        /// <summary>
        /// Reserves a full-width box of the given height with a light gray outline at top, and
        /// moves it to a new page on overflow.
        /// </summary>
        private void AddSignature(double height)
        {
            Rectangle rectangle = new Rectangle();
            rectangle.Stroke = new SolidColorBrush(Color.FromRgb(0xEE, 0xEE, 0xEE));
            rectangle.StrokeThickness = 1;
            rectangle.Width = page.Width - margin.Left - margin.Right;
            rectangle.Height = height;
            rectangle.Margin = margin;

            FixedPage.SetTop(rectangle, top);
            page.Children.Add(rectangle);
            top += height;

            if (top >= page.Height - margin.Top - margin.Bottom)
            {
                page.Children.Remove(rectangle);

                GoToNextPage();

                page.Children.Add(rectangle);

                FixedPage.SetTop(rectangle, top);
                top += height;
            }
        }

        /// <summary>
        /// Adds one TextBlock line or paragraph. With wrap, the block gets the printable width so
        /// the text wraps inside it. Without wrap, its width is unconstrained and it breaks only at
        /// explicit line breaks.
        /// </summary>
        private void AddRow(string value, FontWeight fontWeight, double fontSize, bool wrap = false, TextAlignment textAlignment = TextAlignment.Left, TextWrapping multiLineWrap = TextWrapping.WrapWithOverflow)
        {
            TextBlock textBlock = new TextBlock();
            textBlock.Text = value;
            textBlock.FontSize = fontSize;
            textBlock.FontWeight = fontWeight;
            textBlock.TextWrapping = multiLineWrap;
            textBlock.TextAlignment = textAlignment;
            textBlock.Margin = margin;
            if (wrap)
                textBlock.Width = page.Width - margin.Left - margin.Right;
            FixedPage.SetTop(textBlock, top);
            page.Children.Add(textBlock);
            textBlock.Measure(infinteSize);
            // DesiredSize includes the margin; subtracting it keeps top in the margin-free
            // coordinates used by SetTop.
            top += textBlock.DesiredSize.Height - textBlock.Margin.Top - textBlock.Margin.Bottom;

            // On overflow, the block is removed, the page is registered, and the block is re-added
            // at the reset top of a new page. The block itself is never split.
            if (top >= page.Height - margin.Top - margin.Bottom)
            {
                page.Children.Remove(textBlock);

                AddPage();
                page = NewPage(document.DocumentPaginator);

                page.Children.Add(textBlock);

                FixedPage.SetTop(textBlock, top);
                top += textBlock.DesiredSize.Height - textBlock.Margin.Top - textBlock.Margin.Bottom;
            }
        }

        /// <summary>
        /// Lays out one table row whose cells may be wider than the page. A first pass sums cell
        /// widths and, whenever the next cell would not fit, steps to the next page, reusing an
        /// existing one, and records that page's top. A second pass builds one Grid per page
        /// segment at each page's recorded top. Afterwards, page and top return to the row's first
        /// page, so the next row continues beneath it. linesInFirstRow selects header styling with
        /// a group label row.
        /// </summary>
        private void AddRow(List<DataRow> dataRows, bool linesInFirstRow = false)
        {
            double columnWidth = page.Width - margin.Left - margin.Right;
            FixedPage localPage = page;
            double widthCollector = 0;
            // Vertical position of this row on each page it spans. Every continuation page starts
            // at the same top as the first page.
            Dictionary<FixedPage, double> dictionary = new Dictionary<FixedPage, double>();
            dictionary[page] = top;
            // Index of the first grouped cell, or -1 when the row has none.
            int rowHeaderIndex = dataRows.FindIndex(x => !string.IsNullOrEmpty(x.ColumnSpanLabel)); // The FIRST index of headers

            // Reserve the pages the row will be spread over
            for (int i = 0; i < dataRows.Count; i++)
            {
                // A cell starts a new group when it has a label and either sits ColumnSpan cells
                // after the first grouped cell or has a different label from the cell before it.
                // For example, labels A,A,B,B from index 3 with a span of 2 start new groups at 3
                // and 5.
                bool isNewlyGruoped = !string.IsNullOrEmpty(dataRows[i].ColumnSpanLabel) && (rowHeaderIndex + dataRows[i].ColumnSpan == i || dataRows[i - 1].ColumnSpanLabel != dataRows[i].ColumnSpanLabel);

                // At the start of a group, the whole group must fit, so a group is not split
                // across pages. With 700 printable units, 600 used and two 60-wide cells, 660
                // would fit but 720 does not, so the group moves on.
                if (widthCollector + dataRows[i].Width > columnWidth
                    || (isNewlyGruoped && widthCollector + dataRows[i].Width * dataRows[i].ColumnSpan > columnWidth))
                {
                    widthCollector = 0;

                    // GoToNextPage2 may create a page, which resets top to LogoHeight. Restoring
                    // top keeps the continuation at the same height as the first part.
                    double currentTop2 = top;
                    GoToNextPage2();
                    top = currentTop2;

                    dictionary[page] = top;
                }
                widthCollector += dataRows[i].Width;
            }
            // Registers the last page reached, so later GoToNextPage2 calls find every reserved
            // page in the document.
            AddPage();

            int columnIndex = 0;
            int firstIndexOfCathegory = 0; // Needed for border styling
            int valueLines = 1;
            int labelLines = 0;
            if (linesInFirstRow)
            {
                // Header row heights depend on the largest number of lines in any value or group
                // label.
                valueLines = dataRows.Max(x => x.Value.Split('\n').Length);
                labelLines = dataRows.Max(x => string.IsNullOrEmpty(x.ColumnSpanLabel) ? 0 : x.ColumnSpanLabel.Split('\n').Length);
            }

            // The second pass starts back on the row's first page at its recorded top.
            page = localPage;
            top = dictionary[page];
            widthCollector = 0;
            Grid grid = new Grid();
            grid.Margin = margin;
            grid.Width = columnWidth;
            for (int i = 0; i < dataRows.Count; i++)
            {
                bool hasColumnSpanLabel = !string.IsNullOrEmpty(dataRows[i].ColumnSpanLabel);
                bool isNewlyGruoped = hasColumnSpanLabel && (rowHeaderIndex + dataRows[i].ColumnSpan == i || dataRows[i - 1].ColumnSpanLabel != dataRows[i].ColumnSpanLabel);

                // Continue the row on the following page
                if (widthCollector + dataRows[i].Width > columnWidth || (isNewlyGruoped && widthCollector + dataRows[i].Width * dataRows[i].ColumnSpan > columnWidth))
                {
                    // The grid built so far is finished on the current page before moving on. The
                    // break test matches the first pass, so each segment lands on a reserved page.
                    FixedPage.SetTop(grid, top);
                    page.Children.Add(grid);

                    grid.Measure(new Size(grid.Width, double.PositiveInfinity));
                    top += grid.DesiredSize.Height - grid.Margin.Top - grid.Margin.Bottom;

                    // If that segment no longer fits vertically, it moves to a new page, which
                    // then becomes the row's home page.
                    if (top >= page.Height - margin.Top - margin.Bottom)
                    {
                        page.Children.Remove(grid);

                        GoToNextPage();

                        page.Children.Add(grid);
                        localPage = page;

                        FixedPage.SetTop(grid, top);
                        top += grid.DesiredSize.Height - grid.Margin.Top - grid.Margin.Bottom;
                    }
                    dictionary[page] = top;
                    // Grid column indexes restart at 0 in the new grid through columnIndex -
                    // firstIndexOfCathegory, and in header mode that first cell draws the left
                    // edge.
                    firstIndexOfCathegory = i;
                    widthCollector = 0;
                    GoToNextPage2();
                    // Reserved pages have a recorded top; otherwise the top left by GoToNextPage2
                    // is kept.
                    if (dictionary.ContainsKey(page))
                    {
                        top = dictionary[page];
                    }
                    grid = new Grid();
                    grid.Margin = margin;
                    grid.Width = columnWidth;
                }
                // A single cell never gets more than the printable width.
                double colWidth = Math.Min(dataRows[i].Width, columnWidth);
                widthCollector += colWidth;

                // Create new column in grid
                ColumnDefinition column0 = new ColumnDefinition();
                column0.Width = new GridLength(colWidth);

                grid.ColumnDefinitions.Add(column0);

                DataRow dataRow = dataRows[i];
                var rect = new Border();
                if (linesInFirstRow)
                {
                    // Only the first cell of each page segment draws a left edge; the other cells
                    // rely on their neighbor's right edge.
                    if (dataRows[i].Border)
                        rect.BorderThickness = new Thickness(i == firstIndexOfCathegory ? 1 : 0, 1, 1, 1);
                    rect.BorderBrush = ResultCellBorder;
                    rect.Background = ResultRowBackground;

                    // Each grid gets two rows, created once: the group label row and the value
                    // row. With font size 12, rowHeight1 is 26; two label lines give (26 - 4) * 2
                    // = 44, and no labels give 0.
                    if (grid.RowDefinitions.Count == 0)
                    {
                        double rowHeight1 = 14 + dataRows[i].FontSize;
                        double labelRowHeight = labelLines == 1 ? rowHeight1 : (rowHeight1 - 4) * labelLines;
                        grid.RowDefinitions.Add(new RowDefinition()
                        {
                            Height = new GridLength(labelRowHeight),
                        });

                        double valueRowHeight = valueLines == 1 ? rowHeight1 : (rowHeight1 - 4) * valueLines;
                        grid.RowDefinitions.Add(new RowDefinition()
                        {
                            Height = new GridLength(valueRowHeight),
                        });
                    }
                    // Grouped cells sit in the value row under their group label; ungrouped cells
                    // span both rows.
                    if (hasColumnSpanLabel)
                    {
                        Grid.SetRow(rect, 1);
                    }
                    else
                    {
                        Grid.SetRow(rect, 0);
                        Grid.SetRowSpan(rect, 2);
                    }
                }
                else
                {
                    if (dataRows[i].Border)
                    {
                        // Only the first cell of the whole row draws a left edge; bottom and right
                        // edges separate the others.
                        if (columnIndex == 0)
                            rect.BorderThickness = new Thickness(1, 0, 1, 1);
                        else
                            rect.BorderThickness = new Thickness(0, 0, 1, 1);

                        rect.BorderBrush = ResultCellBorder2;
                    }
                    // Body cells have a fixed height of 10 plus the font size, which is 22 at size
                    // 12.
                    rect.Height = 10 + dataRows[i].FontSize;
                    if (dataRows[i].Background != null)
                    {
                        rect.Background = dataRows[i].Background;
                    }
                }

                // Column index within the current grid segment.
                Grid.SetColumn(rect, columnIndex - firstIndexOfCathegory);
                grid.Children.Add(rect);

                TextBlock textBlock = new TextBlock();
                textBlock.Text = dataRow.Value;

                if (dataRow.Bold) textBlock.FontWeight = FontWeights.Bold;
                if (dataRow.Italic) textBlock.FontStyle = FontStyles.Italic;
                textBlock.FontSize = dataRow.FontSize;
                if (dataRow.Foreground != null) textBlock.Foreground = dataRow.Foreground;
                if (dataRow.VerticalAlignment != VerticalAlignment.Stretch) textBlock.VerticalAlignment = dataRow.VerticalAlignment;
                if (dataRow.TextAlignment != TextAlignment.Left) textBlock.TextAlignment = dataRow.TextAlignment;
                if (dataRow.TextTrimming != TextTrimming.None)
                {
                    textBlock.TextTrimming = dataRow.TextTrimming;
                    textBlock.Padding = new Thickness(3, 0, 3, 0);
                }

                if (linesInFirstRow)
                {
                    textBlock.Margin = new Thickness(7, 2, 7, 2);
                }
                else
                {
                    textBlock.Margin = new Thickness(2, 2, 2, 0);
                }

                if (dataRow.IconBrush != null)
                {
                    Rectangle markerAttribute = new Rectangle();
                    markerAttribute.Fill = dataRow.IconBrush;
                    markerAttribute.Width = 10;
                    markerAttribute.Height = 10;
                    markerAttribute.Margin = new Thickness(2, 2, 2, 2);
                    markerAttribute.Stroke = Brushes.Black;

                    StackPanel stackPanel = new StackPanel();
                    stackPanel.Orientation = Orientation.Horizontal;
                    stackPanel.Children.Add(markerAttribute);
                    stackPanel.Children.Add(textBlock);
                    rect.Child = stackPanel;
                }
                else if (hasColumnSpanLabel)
                {
                    // The group label is drawn once, at the group's first cell, and spans
                    // ColumnSpan columns of the label row.
                    if (linesInFirstRow && isNewlyGruoped)
                    {
                        var borderHeader = new Border();
                        if (dataRow.Border)
                        {
                            borderHeader.BorderThickness = new Thickness(i == firstIndexOfCathegory ? 1 : 0, 1, 1, 0); // Left Top Right Bottom
                        }
                        borderHeader.BorderBrush = ResultCellBorder;
                        borderHeader.Background = ResultRowBackground;

                        TextBlock textBlockHeader = new TextBlock();
                        textBlockHeader.Text = dataRow.ColumnSpanLabel;
                        textBlockHeader.Margin = new Thickness(7, 2, 7, 2);
                        textBlockHeader.TextAlignment = TextAlignment.Center;
                        textBlockHeader.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlockHeader.VerticalAlignment = VerticalAlignment.Center;
                        borderHeader.Child = textBlockHeader;

                        Grid.SetRow(borderHeader, 0);
                        Grid.SetColumn(borderHeader, columnIndex - firstIndexOfCathegory);
                        Grid.SetColumnSpan(borderHeader, dataRow.ColumnSpan);

                        grid.Children.Add(borderHeader);
                    }

                    rect.Child = textBlock;
                }
                else
                {
                    rect.Child = textBlock;
                }

                columnIndex++;
            }

            // The final segment goes on the current page; its bottom is recorded for that page.
            FixedPage.SetTop(grid, top);
            page.Children.Add(grid);

            grid.Measure(new Size(grid.Width, double.PositiveInfinity));
            top += grid.DesiredSize.Height - grid.Margin.Top - grid.Margin.Bottom;
            dictionary[page] = top;

            // After the page is registered, layout returns to the row's home page and its recorded
            // top, so the next row follows the first segment rather than the last.
            AddPage();
            page = localPage;
            top = dictionary[page];

            if (top >= page.Height - margin.Top - margin.Bottom)
            {
                page.Children.Remove(grid);

                GoToNextPage();

                page.Children.Add(grid);

                FixedPage.SetTop(grid, top);
                top += grid.DesiredSize.Height - grid.Margin.Top - grid.Margin.Bottom;
            }
        }

        /// <summary>
        /// Exports the chart as a PNG at twice the target size in pixels, which gives 192 pixels
        /// per inch when drawn at the printable width, and places it the same way AddImage does.
        /// </summary>
        private void ConvertChart1(LightningChart chart, double width, double height)
        {
            double targetWidth = page.Width - margin.Left - margin.Right;
            double aspectRatio = width / height;
            double targetHeight = targetWidth / aspectRatio;

            BitmapImage bi = new BitmapImage();
            using (System.IO.MemoryStream mStream = new System.IO.MemoryStream())
            {
                chart.SaveToStream(mStream, TargetImageFormat.PNG,
                            (int)(targetWidth) * 2, (int)(targetHeight) * 2, true);

                // Rewinds the stream so the bitmap decoder reads it from the start.
                mStream.Flush();
                mStream.Seek(0, System.IO.SeekOrigin.Begin);

                bi.BeginInit();
                bi.StreamSource = mStream;
                // OnLoad decodes the whole image during EndInit, so the bitmap no longer needs the
                // stream afterwards.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                bi.EndInit();

                bi.Freeze();
            }

            Image image = new Image();
            image.Source = bi;
            image.Margin = margin;
            image.Width = targetWidth;
            image.Height = targetHeight;
            bi.StreamSource.Dispose();
            FixedPage.SetTop(image, top);
            page.Children.Add(image);

            top += image.Height;

            if (top >= page.Height - margin.Top - margin.Bottom)
            {
                page.Children.Remove(image);

                AddPage();
                page = NewPage(document.DocumentPaginator);

                page.Children.Add(image);

                FixedPage.SetTop(image, top);
                top += image.Height;
            }
        }
    }
}
