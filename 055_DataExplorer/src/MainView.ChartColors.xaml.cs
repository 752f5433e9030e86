using Infragistics.Windows.Editors;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Annotations;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.Labels;
using LightningChartLib.WPF.Charting.Markers;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Tools;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Shapes;
using DataExplorer.Properties;
using Application = System.Windows.Application;
using Binding = System.Windows.Data.Binding;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using ComboBox = System.Windows.Controls.ComboBox;
using ContextMenu = System.Windows.Controls.ContextMenu;
using DataGrid = System.Windows.Controls.DataGrid;
using Image = System.Windows.Controls.Image;
using Label = System.Windows.Controls.Label;
using MenuItem = System.Windows.Controls.MenuItem;
using MessageBox = System.Windows.MessageBox;
using MouseButton = System.Windows.Input.MouseButton;
using Point = System.Windows.Point;
using Rectangle = System.Windows.Shapes.Rectangle;
using UserControl = System.Windows.Controls.UserControl;
namespace DataExplorer
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    /// 
    public partial class MainView : UserControl, IDisposable
    {
#if DUPLICATE_MEMBER // a repeat: the fuller copy of isFirstLoad is in MainView.Constructor.xaml.cs
        /// <summary>
        /// isFirstLoad starts true. The gain, level range and auto-scale fields below hold their
        /// defaults until changed.
        /// </summary>
        private bool isFirstLoad = true;
#endif
        /// <summary>
        /// Cursor and zoom-rectangle colours are copied from the theme once, at construction. A
        /// later theme change does not recolour cursors and fills created here.
        /// </summary>
        private System.Windows.Media.Color cursorColor = ChartTheme.Current.CursorColor;
        private System.Windows.Media.Color textColor = System.Windows.Media.Colors.Black;
        private System.Windows.Media.Color markerColor = System.Windows.Media.Colors.Blue;
        private System.Windows.Media.Color highlightColor = System.Windows.Media.Color.FromRgb(96, 151, 253);
        private System.Windows.Media.Color zoomRectColor = ChartTheme.Current.ZoomRectColor;
        private List<PointLineSeriesBase> lineSeriesList = new List<PointLineSeriesBase>();
#if DUPLICATE_MEMBER // a repeat: the fuller copy of autoScaleEnabled is in MainView.Constructor.xaml.cs
        private bool autoScaleEnabled = true;
#endif
        private double levelRange = 130;
#if DUPLICATE_MEMBER // a repeat: the fuller copy of lastExportFolder is in MainView.Constructor.xaml.cs
        /// <summary>
        /// The last export folder is read from user settings once, when the view is created.
        /// </summary>
        private string lastExportFolder = Properties.Settings.Default.LastExportFolder;
#endif

#if DUPLICATE_MEMBER // a repeat: the fuller copy of MainView is in MainView.Constructor.xaml.cs
        /// <summary>
        /// Configures all five charts in turn, each inside its own update block. It then wires the
        /// gain slider, the per-frame callback and the window shortcuts.
        /// </summary>
        public MainView()
        {
            InitializeComponent();

            // Auto leaves each chart on its own default renderer. Any other stored setting forces
            // the same device type on all five charts.
            if (Properties.Settings.Default.ChartDeviceType != RendererDeviceType.Auto)
            {
                MainChart.ChartRenderOptions.DeviceType = Properties.Settings.Default.ChartDeviceType;
                SpectrogramChart.ChartRenderOptions.DeviceType = Properties.Settings.Default.ChartDeviceType;
                SpectrumChart.ChartRenderOptions.DeviceType = Properties.Settings.Default.ChartDeviceType;
                OverViewChart.ChartRenderOptions.DeviceType = Properties.Settings.Default.ChartDeviceType;
                AudioChart.ChartRenderOptions.DeviceType = Properties.Settings.Default.ChartDeviceType;
            }

            // BeginUpdate/EndUpdate batches every change below into one refresh. Chart setup for
            // each chart stays between its own pair.
            MainChart.BeginUpdate();
            var mainXAxis = MainChart.ViewXY.XAxes[0];
            mainXAxis.ScrollMode = XAxisScrollMode.None;
            mainXAxis.ValueType = AxisValueType.Number;
            mainXAxis.AutoFormatLabels = false;
            mainXAxis.LabelsPosition = Alignment.Opposite;
            mainXAxis.LabelsAngle = 0;
            mainXAxis.CustomTicksEnabled = true;
            mainXAxis.Title.Visible = false;
            mainXAxis.AllowUserInteraction = true;
            mainXAxis.AllowScrolling = true;

            AxisY mainYAxis = MainChart.ViewXY.YAxes[0];
            mainYAxis.AutoDivSeparationPercent = 65;
            mainYAxis.AllowUserInteraction = false;
            ChartTheme.Current.SetTitle(mainYAxis.Title, "dB", 35);
            mainYAxis.SegmentIndex = 0;

            // Segmented layout stacks the three Y axes vertically. Each axis lands in the segment
            // whose index matches its SegmentIndex: level in 0, direction in 1, elevation in 2.
            // Adding or removing a segment means renumbering those indices.
            MainChart.ViewXY.AxisLayout.YAxesLayout = YAxesLayout.Segmented;
            MainChart.ViewXY.AxisLayout.Segments.Add(new YAxisSegment());
            MainChart.ViewXY.AxisLayout.Segments.Add(new YAxisSegment());
            // Segments[2] is indexed after only two Adds, so the layout must already hold one
            // segment before them. If that segment is removed, this line throws.
            MainChart.ViewXY.AxisLayout.Segments[0].Height = 4;
            // Heights 4, 1 and 1 give the level segment four times the share of each angle
            // segment. Of six units, the level trace gets four and each angle trace gets one.
            MainChart.ViewXY.AxisLayout.Segments[1].Height = 1;
            MainChart.ViewXY.AxisLayout.Segments[2].Height = 1;
            MainChart.ViewXY.AxisLayout.SegmentsGap = 20;

            directionAxis = new AxisY(MainChart.ViewXY);
            directionAxis.SegmentIndex = 1;
            directionAxis.Minimum = 0;
            directionAxis.Maximum = 360;
            directionAxis.AllowUserInteraction = false;
            directionAxis.MajorGrid.Visible = true;
            directionAxis.MinorGrid.Visible = false;
            ChartTheme.Current.SetTitle(directionAxis.Title, "deg", 35);
            ChartTheme.Current.StyleAxis(directionAxis);
            directionAxis.AutoDivSeparationPercent = 25;
            directionAxis.CustomTicksEnabled = true;
            directionAxis.AutoFormatLabels = false;
            // Existing custom ticks are cleared first, so the theme helpers start from an empty
            // list.
            directionAxis.CustomTicks.Clear();
            // Majors every 90 degrees over 0–360. The minor list holds the 30-degree steps between
            // them and leaves out the major values.
            ChartTheme.Current.SetMajorTicks(directionAxis, new List<int> { 0, 90, 180, 270, 360 });

            ChartTheme.Current.SetMinorTicks(directionAxis, new List<int> { 30, 60, 120, 150, 210, 240, 300, 330 });

            MainChart.ViewXY.YAxes.Add(directionAxis);

            elevationAxis = new AxisY(MainChart.ViewXY);
            elevationAxis.SegmentIndex = 2;
            elevationAxis.Minimum = -90;
            elevationAxis.Maximum = 90;
            elevationAxis.AllowUserInteraction = false;
            elevationAxis.MajorGrid.Visible = true;
            elevationAxis.MinorGrid.Visible = false;
            ChartTheme.Current.SetTitle(elevationAxis.Title, "deg", 35);

            ChartTheme.Current.StyleAxis(elevationAxis);
            elevationAxis.AutoDivSeparationPercent = 25;
            elevationAxis.CustomTicksEnabled = true;
            elevationAxis.AutoFormatLabels = false;
            elevationAxis.CustomTicks.Clear();
            // Elevation spans −90 to 90 with majors every 30 degrees and no minor ticks.
            ChartTheme.Current.SetMajorTicks(elevationAxis, new List<int> { -90, -60, -30, 0, 30, 60, 90 });

            MainChart.ViewXY.YAxes.Add(elevationAxis);

            MainChart.ViewXY.LegendBoxes[0].Position = LegendBoxPositionXY.RightBottom;
            MainChart.ViewXY.LegendBoxes[0].Shadow.Visible = false;
            MainChart.ViewXY.LegendBoxes[0].ShowCheckboxes = false;
            MainChart.ViewXY.LegendBoxes[0].HighlightSeriesOnTitle = false;
            MainChart.ViewXY.LegendBoxes[0].Offset.SetValues(0, 0);
            MainChart.ViewXY.LegendBoxes[0].BorderWidth = 1;
            MainChart.ViewXY.LegendBoxes[0].BorderColor = System.Windows.Media.Colors.Black;
            MainChart.ViewXY.LegendBoxes[0].Fill.Color = System.Windows.Media.Colors.White;
            MainChart.ViewXY.LegendBoxes[0].Fill.GradientColor = System.Windows.Media.Colors.Transparent;
            MainChart.ViewXY.LegendBoxes[0].Fill.GradientFill = GradientFill.Solid;
            MainChart.ViewXY.LegendBoxes[0].AllowResize = false;
            MainChart.ViewXY.LegendBoxes[0].Layout = LegendBoxLayout.Vertical;
            MainChart.ViewXY.LegendBoxes[0].SeriesTitleColor = System.Windows.Media.Colors.Black;
            MainChart.ViewXY.LegendBoxes[0].Visible = false;

            // Right-button drags neither zoom nor pan here, and Alt, Ctrl and Shift do not change
            // the zoom or pan behaviour.
            MainChart.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction = UserInteractiveDeviceButtonAction.None;
            MainChart.ViewXY.ZoomPanOptions.RightToLeftZoomAction = RightToLeftZoomActionXY.UseWheelModeSetting;
            MainChart.ViewXY.ZoomPanOptions.WheelZooming = WheelZooming.AllAxesAtMouseLocation;
            MainChart.ViewXY.ZoomPanOptions.PanDirection = PanDirection.Both;
            MainChart.ViewXY.ZoomPanOptions.AltEnabled = false;
            MainChart.ViewXY.ZoomPanOptions.CtrlEnabled = false;
            MainChart.ViewXY.ZoomPanOptions.ShiftEnabled = false;
            MainChart.ViewXY.ZoomPanOptions.RectangleZoomMode = RectangleZoomMode.Standard;
            MainChart.ViewXY.ZoomPanOptions.ZoomRectFill.Color = zoomRectColor;


            // Removes any sample series the chart was declared with, so only series added by code
            // are drawn.
            MainChart.ViewXY.SampleDataSeries.Clear();

            MainChart.ViewXY.Margins = new Thickness(60, 5, 30, 30);
            MainChart.FocusVisualStyle = null;

            mainCursor = new LineSeriesCursor(MainChart.ViewXY, MainChart.ViewXY.XAxes[0]);
            mainCursor.LineStyle.Width = 1.0f;
            mainCursor.LineStyle.AntiAliasing = LineAntialias.None;
            // Alpha 180 keeps the cursor line slightly see-through, so the trace under it stays
            // visible. The audio and spectrogram cursors and the spectrogram trace use the same
            // value.
            mainCursor.LineStyle.Color = System.Windows.Media.Color.FromArgb(180, cursorColor.R, cursorColor.G, cursorColor.B);
            mainCursor.AllowDragging = false;
            mainCursor.SnapToPoints = true;
            // Every cursor starts hidden and cannot be dragged or clicked. Its position and
            // visibility are set only from code.
            mainCursor.Visible = false;
            mainCursor.AllowUserInteraction = false;
            mainCursor.Style = CursorStyle.ValueIndicator;
            MainChart.ViewXY.LineSeriesCursors.Add(mainCursor);

            ChartTheme.Current.ApplyTheme(MainChart);

            // Resource streams are read only at run time. In the designer the logo is not added
            // and markerCursor is left unset by this constructor.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Only the first frame of the PNG is used. Its pixel size sets the logo size
                // below.
                BitmapFrame bitmapFrame = new PngBitmapDecoder((Stream)ChartTheme.Current.ImageResources.GetObject("images/Logo.png", true), BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default).Frames[0];

                logoAnnotation = new AnnotationXY(MainChart.ViewXY, MainChart.ViewXY.XAxes[0], MainChart.ViewXY.YAxes[0]);
                logoAnnotation.Style = AnnotationStyle.CustomImage;
                logoAnnotation.LocationCoordinateSystem = CoordinateSystem.Relative;
                logoAnnotation.Sizing = AnnotationXYSizing.FixedSizeScreenCoordinates;
                logoAnnotation.SizeScreenCoords = new SizeDoubleXY(bitmapFrame.Width, bitmapFrame.Height);
                // The fill colours are transparent so only the bitmap shows. ImageAlpha 100 draws
                // the logo partly see-through over the data.
                logoAnnotation.Fill = new Fill() { Bitmap = new BitmapFill() { Image = (bitmapFrame as ImageSource), ImageAlpha = 100 }, Style = RectFillStyle.Standard, Color = System.Windows.Media.Colors.Transparent, GradientColor = System.Windows.Media.Colors.Transparent };
                logoAnnotation.BorderVisible = false;
                logoAnnotation.Shadow.Visible = false;
                logoAnnotation.AllowUserInteraction = false;
                // Relative coordinates with anchor (1, 1) tie the logo to a corner of the graph,
                // so it keeps its place when the chart is resized.
                logoAnnotation.Anchor = new LightningChartLib.WPF.Charting.PointDoubleXY(1, 1);
                logoAnnotation.TextStyle.Visible = false;
                // The top margin is converted from DIPs to pixels because SizeScreenCoords is
                // already in pixels. With the 5 DIP margin at 1:1 scaling and a 40 px high logo, Y
                // = 5 + 40 + 5 = 50.
                logoAnnotation.LocationScreenCoords.Y = DpiHelper.DipToPx((float)MainChart.ViewXY.Margins.Top, false) + logoAnnotation.SizeScreenCoords.Height + 5;
                MainChart.ViewXY.Annotations.Add(logoAnnotation);

                Uri cursorUri = new Uri("Images/MarkerCursor.cur", UriKind.Relative);
                System.Windows.Resources.StreamResourceInfo cursorStream = Application.GetResourceStream(cursorUri);
                markerCursor = new System.Windows.Input.Cursor(cursorStream.Stream);
            }

            MainChart.ContextMenu = MainChartMenu;

            MainChart.EndUpdate();

            OverViewChart.BeginUpdate();

            var overviewXAxis = OverViewChart.ViewXY.XAxes[0];
            overviewXAxis.ScrollMode = XAxisScrollMode.None;
            overviewXAxis.ValueType = AxisValueType.Number;
            overviewXAxis.AutoFormatLabels = false;
            overviewXAxis.LabelsPosition = Alignment.Opposite;
            overviewXAxis.LabelsAngle = 0;
            overviewXAxis.CustomTicksEnabled = true;
            overviewXAxis.Title.Visible = false;
            overviewXAxis.AllowUserInteraction = false;

            AxisY overviewYAxis = OverViewChart.ViewXY.YAxes[0];
            overviewYAxis.AllowUserInteraction = false;
            overviewYAxis.AutoDivSeparationPercent = 80;
            ChartTheme.Current.SetTitle(overviewYAxis.Title, "dB", 35);

            OverViewChart.ViewXY.DropOldEventMarkers = false;
            // Old markers and series data are kept, so the overview holds the whole record rather
            // than a scrolling window.
            OverViewChart.ViewXY.DropOldSeriesData = false;
            OverViewChart.ViewXY.ZoomPanOptions.RightToLeftZoomAction = RightToLeftZoomActionXY.UseWheelModeSetting;
            OverViewChart.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction = UserInteractiveDeviceButtonAction.None;
            // The overview cannot be zoomed with the wheel, and its X axis takes no direct user
            // input.
            OverViewChart.ViewXY.ZoomPanOptions.WheelZooming = WheelZooming.DenyAll;
            OverViewChart.ViewXY.ZoomPanOptions.AltEnabled = false;
            OverViewChart.ViewXY.ZoomPanOptions.CtrlEnabled = false;
            OverViewChart.ViewXY.ZoomPanOptions.ShiftEnabled = false;
            OverViewChart.ViewXY.ZoomPanOptions.MultiTouchZoomEnabled = false;
            OverViewChart.ViewXY.ZoomPanOptions.MultiTouchPanEnabled = false;
            OverViewChart.ViewXY.ZoomPanOptions.RectangleZoomMode = RectangleZoomMode.Standard;
            OverViewChart.ViewXY.ZoomPanOptions.ZoomRectFill.Color = zoomRectColor;
            OverViewChart.ViewXY.AxisLayout.YAxesLayout = YAxesLayout.Free;

            OverViewChart.ViewXY.LegendBoxes[0].Visible = false;
            OverViewChart.ViewXY.Margins = new Thickness(60, 10, 30, 30);
            ChartTheme.Current.ApplyTheme(OverViewChart);
            OverViewChart.EndUpdate();

            // The handler is attached only after EndUpdate, so the range changes made while
            // configuring the overview never reach OverViewXAxis_RangeChanged.
            OverViewChart.ViewXY.XAxes[0].RangeChanged += new LightningChartLib.WPF.Charting.Axes.AxisBase.RangeChangedEventHandler(OverViewXAxis_RangeChanged);

            AudioChart.BeginUpdate();
            var audioXAxis = AudioChart.ViewXY.XAxes[0];
            audioXAxis.LabelsVisible = false;
            audioXAxis.Title.Visible = false;
            audioXAxis.CustomTicksEnabled = true;
            audioXAxis.MajorDivTickStyle.Visible = true;
            audioXAxis.MinorDivTickStyle.Visible = false;
            audioXAxis.AllowUserInteraction = false;

            AxisY audioYAxis = AudioChart.ViewXY.YAxes[0];
            audioYAxis.Title.Visible = false;
            // The Y axis is fixed at 0 to 1. The single text tick at 0.5 centres the "Audio" label
            // in the track.
            audioYAxis.Minimum = 0;
            audioYAxis.Maximum = 1;
            audioYAxis.LabelsVisible = true;
            audioYAxis.AutoFormatLabels = false;
            audioYAxis.MajorDivTickStyle.Visible = false;
            audioYAxis.MinorDivTickStyle.Visible = false;
            audioYAxis.CustomTicksEnabled = true;
            audioYAxis.AllowUserInteraction = false;
            audioYAxis.CustomTicks.Add(new LightningChartLib.WPF.Charting.Axes.CustomAxisTick() { AxisValue = 0.5, LabelText = "Audio", Color = System.Windows.Media.Colors.Black, Style = CustomTickStyle.Text });
            // Custom ticks added after CustomTicksEnabled need this call before they are shown.
            audioYAxis.InvalidateCustomTicks();

            AudioChart.ViewXY.ZoomPanOptions.RightToLeftZoomAction = RightToLeftZoomActionXY.UseWheelModeSetting;
            // With the primary and secondary buttons set to None and the wheel denied, the audio
            // chart cannot be zoomed or panned with the mouse.
            AudioChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction.None;
            AudioChart.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction = UserInteractiveDeviceButtonAction.None;
            AudioChart.ViewXY.ZoomPanOptions.WheelZooming = WheelZooming.DenyAll;
            AudioChart.ViewXY.ZoomPanOptions.AltEnabled = false;
            AudioChart.ViewXY.ZoomPanOptions.CtrlEnabled = false;
            AudioChart.ViewXY.ZoomPanOptions.ShiftEnabled = false;
            AudioChart.ViewXY.AxisLayout.YAxesLayout = YAxesLayout.Free;

            AudioChart.ViewXY.LegendBoxes[0].Visible = false;
            AudioChart.ViewXY.Margins = new Thickness(60, 4, 30, 8);
            AudioChart.FocusVisualStyle = null;
            audioCursor = new LineSeriesCursor(AudioChart.ViewXY, AudioChart.ViewXY.XAxes[0]);
            audioCursor.ValueAtXAxis = 1;
            audioCursor.LineStyle.Width = 1.0f;
            audioCursor.LineStyle.AntiAliasing = LineAntialias.None;
            audioCursor.LineStyle.Color = System.Windows.Media.Color.FromArgb(180, cursorColor.R, cursorColor.G, cursorColor.B);
            // FullHeight false keeps this cursor from spanning the whole chart height.
            audioCursor.FullHeight = false;
            audioCursor.AllowDragging = false;
            audioCursor.SnapToPoints = true;
            audioCursor.Style = CursorStyle.ValueIndicator;
            audioCursor.Visible = false;
            audioCursor.AllowUserInteraction = false;
            AudioChart.ViewXY.LineSeriesCursors.Add(audioCursor);

            ChartTheme.Current.ApplyTheme(AudioChart);
            AudioChart.ContextMenu = AudioChartMenu;
            AudioChart.EndUpdate();

            SpectrogramChart.BeginUpdate();
            SpectrogramChart.Title.Font = ChartTheme.Current.GetTitleFont();
            SpectrogramChart.Title.Color = System.Windows.Media.Colors.Black;
            SpectrogramChart.Title.Text = String.Empty;
            SpectrogramChart.Title.Shadow.Style = TextShadowStyle.None;
            SpectrogramChart.Title.AllowUserInteraction = false;
            SpectrogramChart.ViewXY.LegendBoxes[0].Position = LegendBoxPositionXY.RightBottom;
            SpectrogramChart.ViewXY.LegendBoxes[0].Shadow.Visible = false;
            SpectrogramChart.ViewXY.LegendBoxes[0].ShowCheckboxes = false;
            SpectrogramChart.ViewXY.LegendBoxes[0].Offset.SetValues(0, 0);
            SpectrogramChart.ViewXY.LegendBoxes[0].Visible = false;
            SpectrogramChart.ViewXY.LegendBoxes[0].BorderWidth = 1;
            SpectrogramChart.ViewXY.LegendBoxes[0].BorderColor = System.Windows.Media.Colors.Black;
            SpectrogramChart.ViewXY.LegendBoxes[0].Fill.Color = System.Windows.Media.Colors.White;
            SpectrogramChart.ViewXY.LegendBoxes[0].Fill.GradientColor = System.Windows.Media.Colors.Transparent;
            SpectrogramChart.ViewXY.LegendBoxes[0].Fill.GradientFill = GradientFill.Solid;
            SpectrogramChart.ViewXY.LegendBoxes[0].UnitsColor = System.Windows.Media.Colors.Black;
            SpectrogramChart.ViewXY.LegendBoxes[0].ValueLabelColor = System.Windows.Media.Colors.Black;
            SpectrogramChart.ViewXY.LegendBoxes[0].SeriesTitleColor = System.Windows.Media.Colors.Black;
            SpectrogramChart.ViewXY.LegendBoxes[0].AllowResize = false;

            var spectrogramXAxis = SpectrogramChart.ViewXY.XAxes[0];
            spectrogramXAxis.ScrollMode = XAxisScrollMode.None;
            spectrogramXAxis.ValueType = AxisValueType.Number;
            spectrogramXAxis.AutoFormatLabels = false;
            spectrogramXAxis.LabelsPosition = Alignment.Opposite;
            spectrogramXAxis.LabelsAngle = 0;
            spectrogramXAxis.CustomTicksEnabled = true;
            spectrogramXAxis.Title.Visible = false;
            spectrogramXAxis.AllowUserInteraction = true;
            spectrogramXAxis.AllowScrolling = true;

            AxisY spectrogramYAxis = SpectrogramChart.ViewXY.YAxes[0];
            spectrogramYAxis.AllowUserInteraction = false;
            // Automatic division spacing is off; the frequency axis labels come only from custom
            // ticks.
            spectrogramYAxis.AutoDivSpacing = false;
            spectrogramYAxis.AutoFormatLabels = false;
            spectrogramYAxis.CustomTicksEnabled = true;
            ChartTheme.Current.SetTitle(spectrogramYAxis.Title, "Hz", 35);

            SpectrogramChart.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction = UserInteractiveDeviceButtonAction.None;
            SpectrogramChart.ViewXY.ZoomPanOptions.RightToLeftZoomAction = RightToLeftZoomActionXY.UseWheelModeSetting;
            SpectrogramChart.ViewXY.ZoomPanOptions.WheelZooming = WheelZooming.AllAxesAtMouseLocation;
            SpectrogramChart.ViewXY.ZoomPanOptions.PanDirection = PanDirection.Both;
            SpectrogramChart.ViewXY.ZoomPanOptions.AltEnabled = false;
            SpectrogramChart.ViewXY.ZoomPanOptions.CtrlEnabled = false;
            SpectrogramChart.ViewXY.ZoomPanOptions.ShiftEnabled = false;
            SpectrogramChart.ViewXY.ZoomPanOptions.RectangleZoomMode = RectangleZoomMode.Standard;
            SpectrogramChart.ViewXY.ZoomPanOptions.ZoomRectFill.Color = zoomRectColor;

            SpectrogramChart.ViewXY.Margins = new Thickness(60, 20, 30, 45);
            SpectrogramChart.ViewXY.AxisLayout.YAxesLayout = YAxesLayout.Free;

            spectrogramCursor = new LineSeriesCursor(SpectrogramChart.ViewXY, SpectrogramChart.ViewXY.XAxes[0]);
            spectrogramCursor.ValueAtXAxis = 1;
            spectrogramCursor.LineStyle.Width = 1.0f;
            spectrogramCursor.LineStyle.AntiAliasing = LineAntialias.None;
            spectrogramCursor.LineStyle.Color = System.Windows.Media.Color.FromArgb(180, cursorColor.R, cursorColor.G, cursorColor.B);
            spectrogramCursor.FullHeight = false;
            spectrogramCursor.AllowDragging = false;
            spectrogramCursor.SnapToPoints = true;
            spectrogramCursor.Style = CursorStyle.ValueIndicator;
            spectrogramCursor.Visible = false;
            spectrogramCursor.AllowUserInteraction = false;
            SpectrogramChart.ViewXY.LineSeriesCursors.Add(spectrogramCursor);

            // This trace uses the cursor colour and stays out of the legend.
            spectrogramTrace = new FreeformPointLineSeries(SpectrogramChart.ViewXY, SpectrogramChart.ViewXY.XAxes[0], SpectrogramChart.ViewXY.YAxes[0]);
            spectrogramTrace.LineStyle.Width = 1.0f;
            spectrogramTrace.LineStyle.AntiAliasing = LineAntialias.None;
            spectrogramTrace.LineStyle.Color = System.Windows.Media.Color.FromArgb(180, cursorColor.R, cursorColor.G, cursorColor.B);
            spectrogramTrace.PointsVisible = false;
            spectrogramTrace.AllowUserInteraction = false;
            spectrogramTrace.ShowInLegendBox = false;
            SpectrogramChart.ViewXY.FreeformPointLineSeries.Add(spectrogramTrace);

            ChartTheme.Current.ApplyTheme(SpectrogramChart);
            SpectrogramChart.FocusVisualStyle = null;
            SpectrogramChart.ContextMenu = SpectrogramChartMenu;

            SpectrogramChart.EndUpdate();

            SpectrumChart.BeginUpdate();

            SpectrumChart.Title.Font = ChartTheme.Current.GetTitleFont();
            SpectrumChart.Title.Text = String.Empty;
            SpectrumChart.Title.Color = System.Windows.Media.Colors.Black;
            SpectrumChart.Title.Shadow.Style = TextShadowStyle.None;
            SpectrumChart.Title.AllowUserInteraction = false;

            var spectrumXAxis = SpectrumChart.ViewXY.XAxes[0];
            spectrumXAxis.ScrollMode = XAxisScrollMode.None;
            spectrumXAxis.AutoFormatLabels = false;
            spectrumXAxis.CustomTicksEnabled = true;
            spectrumXAxis.AllowUserInteraction = false;
            ChartTheme.Current.SetTitle(spectrumXAxis.Title, "Hz", 25);

            AxisY spectrumYAxis = SpectrumChart.ViewXY.YAxes[0];
            spectrumYAxis.AllowUserInteraction = false;
            spectrumYAxis.AutoDivSpacing = true;
            spectrumYAxis.AutoDivSeparationPercent = 80;
            ChartTheme.Current.SetTitle(spectrumYAxis.Title, "dB", 35);

            // Every mouse button, right-to-left drag and the wheel are disabled, so the spectrum
            // has no mouse zoom or pan at all.
            SpectrumChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction.None;
            SpectrumChart.ViewXY.ZoomPanOptions.RightToLeftZoomAction = RightToLeftZoomActionXY.Disabled;
            SpectrumChart.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction = UserInteractiveDeviceButtonAction.None;
            SpectrumChart.ViewXY.ZoomPanOptions.WheelZooming = WheelZooming.DenyAll;
            SpectrumChart.ViewXY.ZoomPanOptions.DeviceTertiaryButtonAction = UserInteractiveDeviceButtonAction.None;

            SpectrumChart.ViewXY.LegendBoxes[0].Visible = false;
            SpectrumChart.ViewXY.BarViewOptions.Grouping = BarsGrouping.Group;
            SpectrumChart.ViewXY.BarViewOptions.BarSpacing = 1;
            // With no side margins, the grouped bars fill the X axis from edge to edge.
            SpectrumChart.ViewXY.BarViewOptions.IndexGroupingFitSideMargins = 0;
            // Bars grow from the Y axis minimum rather than from zero.
            SpectrumChart.ViewXY.BarViewOptions.KeepBaseLevelAtAxisMinimum = true;

            SpectrumChart.FocusVisualStyle = null;

            ChartTheme.Current.ApplyTheme(SpectrumChart);
            SpectrumChart.ContextMenu = SpectrumChartMenu;
            SpectrumChart.EndUpdate();

            // These two handlers are attached after EndUpdate for the same reason: the initial
            // axis and size setup must not run them.
            SpectrumChart.SizeChanged += new System.Windows.SizeChangedEventHandler(OnSpectrumChartSizeChanged);
            SpectrumChart.ViewXY.XAxes[0].RangeChanged += new LightningChartLib.WPF.Charting.Axes.AxisBase.RangeChangedEventHandler(SpectrumXAxis_RangeChanged);

            // A click moves the thumb straight to the click point instead of stepping by
            // LargeChange.
            GainSlider.IsMoveToPointEnabled = true;
            GainSlider.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(GainSlider_PreviewMouseLeftButtonDown);
            GainSlider.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(GainSlider_PreviewMouseLeftButtonUp);

            // Rendering is a static event that fires once per frame. It keeps this view reachable
            // until the handler is removed again.
            System.Windows.Media.CompositionTarget.Rendering += new EventHandler(CompositionTarget_Rendering);

            Window mainWindow = System.Windows.Application.Current.MainWindow;
            // The shortcuts and the Closed handler hang on the main window, so they act wherever
            // focus is inside it. If MainWindow is still null when this view is built, Space,
            // Escape and the close handling are never wired.
            if (mainWindow != null)
            {
                CommandBinding pauseBinding = new CommandBinding(PauseContinueCommand);
                pauseBinding.Executed += new ExecutedRoutedEventHandler(PauseContinue_Executed);
                pauseBinding.CanExecute += new CanExecuteRoutedEventHandler(PauseContinue_CanExecute);
                // The InputBinding only raises the command. The CommandBinding added next supplies
                // Executed and CanExecute, so both must stay on the same window.
                mainWindow.InputBindings.Add(new InputBinding(pauseBinding.Command, new KeyGesture(Key.Space)));
                mainWindow.CommandBindings.Add(pauseBinding);

                CommandBinding closeBinding = new CommandBinding(CloseAudioCommand);
                closeBinding.Executed += new ExecutedRoutedEventHandler(CloseAudio_Executed);
                mainWindow.InputBindings.Add(new InputBinding(closeBinding.Command, new KeyGesture(Key.Escape)));
                mainWindow.CommandBindings.Add(closeBinding);

                mainWindow.Closed += new EventHandler(Window_Closed);
            }
            // This is the same MainChartMenu instance assigned before EndUpdate.
            mainChartContextMenu = MainChart.ContextMenu;
        }
#endif
    }
}
