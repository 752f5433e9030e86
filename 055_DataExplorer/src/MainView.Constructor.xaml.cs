/*
 * Builds the DataExplorer view's chart setup once at construction time. Five LightningChart
 * controls are configured here: a main time chart, an overview chart, an audio strip, a
 * spectrogram and a spectrum bar chart. The main chart gets three stacked segments, for dB,
 * azimuth and elevation. Each chart is configured between BeginUpdate and EndUpdate, and the hover
 * cursors, the spectrogram line series and the logo annotation it creates are stored in fields of
 * the class. Event handlers are attached at the end: axis range changes, spectrum resize, the
 * per-frame rendering callback, gain slider clicks, and Space/Escape commands on the main window.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using Color = System.Windows.Media.Color;
using Cursor = System.Windows.Input.Cursor;
using IO = System.IO;
using Key = System.Windows.Input.Key;
using KeyGesture = System.Windows.Input.KeyGesture;
using MessageBox = System.Windows.MessageBox;

using Infragistics.Windows.DataPresenter;
using Infragistics.Documents.Excel;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Annotations;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.Markers;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Views;
using LightningChartLib.WPF.Charting.Views.ViewXY;

using System.Windows.Input;
using System.IO.Pipes;
using LightningChartLib.WPF.Charting.Configuration;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Runtime.CompilerServices;

namespace DataExplorer
{
	/// <summary>
	/// Interaction logic for MainView.xaml
	/// </summary>
	public partial class MainView : UserControl, IDisposable
	{
		#region Fields
		private bool						isFirstLoad			= true;
		/// <summary>
		/// Base colour for all three hover cursors and the spectrogram user line; they reuse its
		/// RGB with alpha 180 of 255, roughly 70% opacity.
		/// </summary>
		private Color						colorWarning		= ChartHelper.WarningColor;
		private Color						colorNormal			= Colors.Black;
		private Color						colorSelected		= Colors.Blue;
		private Color						colorHighlight		= Color.FromRgb(96, 151, 253);
		/// <summary>
		/// Fill for the zoom rectangle drawn by mouse drag on the main, overview and spectrogram
		/// charts.
		/// </summary>
		private Color						colZoomPan			= ChartHelper.ZoomRectFillColor;
		private List<PointLineSeriesBase>	userLineSeries		= new List<PointLineSeriesBase>();
		private bool						autoScaleEnabled	= true;
		private double						defaultPanelHeight	= 130;
		/// <summary>
		/// Read from user settings only once, when the view is constructed; a later change to the
		/// setting is not seen here unless this field is reassigned.
		/// </summary>
		private string						lastExportFolder	= Properties.Settings.Default.LastExportFolder;
		#endregion

		#region Constructor
		/// <summary>
		/// Configures all charts and hooks up events; it runs once per view instance.
		/// </summary>
		public MainView()
		{
			// Must run before anything else, because it creates the named XAML elements
			// (MainChart, GainSlider, the context menus) that every later step dereferences.
			InitializeComponent();

			// A stored device type of 0 leaves every chart on the renderer it already has. Any
			// other value is applied to all five charts alike.
			if (Properties.Settings.Default.ChartDeviceType != 0)
			{
				MainChart.ChartRenderOptions.DeviceType				= Properties.Settings.Default.ChartDeviceType;
				SpectrogramChart.ChartRenderOptions.DeviceType		= Properties.Settings.Default.ChartDeviceType;
				SpectrumChart.ChartRenderOptions.DeviceType			= Properties.Settings.Default.ChartDeviceType;
				OverViewChart.ChartRenderOptions.DeviceType			= Properties.Settings.Default.ChartDeviceType;
				AudioChart.ChartRenderOptions.DeviceType			= Properties.Settings.Default.ChartDeviceType;
			}

			#region MainChart
			{
				// Batches the property changes below so the chart redraws once, at the matching
				// EndUpdate.
				MainChart.BeginUpdate();

				// The X axis shows UTC time. Auto labels are off and custom ticks are on, so only
				// ticks placed in its CustomTicks collection are drawn. It is the only main-chart
				// axis the user can zoom and pan.
				AxisX axisX					= MainChart.ViewXY.XAxes[0];
				axisX.ScrollMode			= XAxisScrollMode.None;
				axisX.ValueType				= AxisValueType.TimeUTC;
				axisX.AutoFormatLabels		= false;
				axisX.LabelsPosition		= Alignment.Bottom;
				axisX.LabelsAngle			= 0;
				axisX.CustomTicksEnabled	= true;
				axisX.Title.Visible			= false;
				axisX.AllowUserInteraction	= true;
				axisX.AllowScrolling		= true; //Enables zooming and panning for the XAxis

				AxisY axisY					= MainChart.ViewXY.YAxes[0];
				axisY.AutoDivSeparationPercent	= 65;
				axisY.AllowUserInteraction		= false;
				ChartHelper.SetAxisTitle(axisY.Title, "dB", 35);
				axisY.SegmentIndex				= 0;

				// Segments[2] is indexed after only two Add calls, so this relies on the
				// collection already holding one segment. The relative heights 4:1:1 give the dB
				// axis (segment 0) four sixths of the plot height, and azimuth and elevation one
				// sixth each, with a gap of 20 between segments.
				MainChart.ViewXY.AxisLayout.YAxesLayout = YAxesLayout.Segmented;
				MainChart.ViewXY.AxisLayout.Segments.Add(new YAxisSegment());
				MainChart.ViewXY.AxisLayout.Segments.Add(new YAxisSegment());
				MainChart.ViewXY.AxisLayout.Segments[0].Height	= 4;
				MainChart.ViewXY.AxisLayout.Segments[1].Height	= 1;
				MainChart.ViewXY.AxisLayout.Segments[2].Height	= 1;
				MainChart.ViewXY.AxisLayout.SegmentsGap			= 20;

				#region Azimuth
				{
					// Azimuth axis in segment 1 with a fixed 0 to 360 range. Its minimum and
					// maximum never autoscale, because user interaction is off.
					yAxisAzimuth						= new AxisY(MainChart.ViewXY);
					yAxisAzimuth.SegmentIndex			= 1;
					yAxisAzimuth.Minimum				= 0;
					yAxisAzimuth.Maximum				= 360;
					yAxisAzimuth.AllowUserInteraction	= false;
					yAxisAzimuth.MajorGrid.Visible		= true;
					yAxisAzimuth.MinorGrid.Visible		= false;
					ChartHelper.SetAxisTitle(yAxisAzimuth.Title, "deg", 35);
					ChartHelper.ApplyAxisStyle(yAxisAzimuth);
					yAxisAzimuth.AutoDivSeparationPercent	= 25;
					yAxisAzimuth.CustomTicksEnabled		= true;
					yAxisAzimuth.AutoFormatLabels		= false;
					// Cleared first so that only the tick values set below appear.
					yAxisAzimuth.CustomTicks.Clear();

					yAxisAzimuth.SetMajorDivCustomTickValues(new List<int>() { 0, 90, 180, 270, 360 });
					// The minor list skips 0, 90, 180, 270 and 360, so no minor tick falls on a
					// major one. That leaves two minor ticks between each pair of majors, for
					// example 30 and 60 between 0 and 90.
					yAxisAzimuth.SetMinorDivCustomTickValues(new List<int>() { 30, 60, 120, 150, 210, 240, 300, 330 });

					MainChart.ViewXY.YAxes.Add(yAxisAzimuth);
				}
				#endregion

				#region Elevation
				{
					// Elevation axis in segment 2, fixed from -90 to 90, with major ticks every 30
					// degrees and no minor tick values.
					yAxisElevation						= new AxisY(MainChart.ViewXY);
					yAxisElevation.SegmentIndex			= 2;
					yAxisElevation.Minimum				= -90;
					yAxisElevation.Maximum				= 90;
					yAxisElevation.AllowUserInteraction	= false;
					yAxisElevation.MajorGrid.Visible	= true;
					yAxisElevation.MinorGrid.Visible	= false;
					ChartHelper.SetAxisTitle(yAxisElevation.Title, "deg", 35);
					ChartHelper.ApplyAxisStyle(yAxisElevation);
					yAxisElevation.AutoDivSeparationPercent	= 25;
					yAxisElevation.CustomTicksEnabled	= true;
					yAxisElevation.AutoFormatLabels		= false;
					yAxisElevation.CustomTicks.Clear();

					yAxisElevation.SetMajorDivCustomTickValues(new List<int>() { -90, -60, -30, 0, 30, 60, 90 });

					MainChart.ViewXY.YAxes.Add(yAxisElevation);
				}
				#endregion

				#region LegendBox
				// The legend is fully styled (white solid fill, black border, tabular layout, top
				// right) but starts hidden. It shows only if Visible is set true later.
				LegendBoxXY legendBoxXY 				= MainChart.ViewXY.LegendBoxes[0];
				legendBoxXY.Position 					= LegendBoxPositionXY.TopRight;
				legendBoxXY.Shadow.Visible 				= false;
				legendBoxXY.ShowCheckboxes 				= false;
				legendBoxXY.HighlightSeriesOnTitle 		= false;
				legendBoxXY.Offset.SetValues(0, 0);
				legendBoxXY.BorderWidth 				= 1;
				legendBoxXY.BorderColor 				= Colors.Black;
				legendBoxXY.Fill.Color 					= Colors.White;
				legendBoxXY.Fill.GradientColor 			= Colors.Transparent;
				legendBoxXY.Fill.GradientFill 			= GradientFill.Solid;
				legendBoxXY.AllowResize 				= false;
				legendBoxXY.Layout 						= LegendBoxLayout.Tabular;
				legendBoxXY.SeriesTitleColor			= Colors.Black;
				legendBoxXY.Visible 					= false;
				#endregion

				#region  ZoomPanOptions
				// Mouse behaviour: the secondary button does nothing, a right-to-left drag zooms,
				// the wheel zooms only along X, and panning goes both ways. The modifier keys are
				// disabled, so Alt, Ctrl and Shift do not change what a drag does.
				ZoomPanOptionsXY ZPO_XY					= MainChart.ViewXY.ZoomPanOptions;
				ZPO_XY.DeviceSecondaryButtonAction		= UserInteractiveDeviceButtonAction.None;
				ZPO_XY.RightToLeftZoomAction			= RightToLeftZoomActionXY.Zoom;
				ZPO_XY.WheelZooming 					= WheelZooming.Horizontal;
				ZPO_XY.PanDirection 					= PanDirection.Both;

				ZPO_XY.AltEnabled 						= false;
				ZPO_XY.CtrlEnabled 						= false;
				ZPO_XY.ShiftEnabled 					= false;
				ZPO_XY.RectangleZoomMode 				= RectangleZoomMode.XY;
				ZPO_XY.ZoomRectFill.Color 				= colZoomPan;

				MainChart.ViewXY.SampleDataSeries.Clear(); //Remove demo data
				#endregion

				#region other properties
				// Left, top, right and bottom margins. The logo annotation below is positioned
				// from the top value, so changing it moves the logo.
				MainChart.ViewXY.Margins				= new Thickness(60, 5, 30, 30);
				MainChart.FocusVisualStyle				= null;

				#region LineSeriesCursor - vertical line when mouse hovers over series
				//LineSeriesCursor - vertical line when mouse hovers over series
				cursor								= new LineSeriesCursor(MainChart.ViewXY, MainChart.ViewXY.XAxes[0]);
				// The hover cursor is created hidden and non-interactive. It snaps to data points
				// and spans the full height, crossing all three segments.
				cursor.LineStyle.Width				= 1;
				cursor.LineStyle.AntiAliasing		= LineAntialias.None;
				cursor.LineStyle.Color				= Color.FromArgb(180, colorWarning.R, colorWarning.G, colorWarning.B);
				cursor.AllowDragging				= false;
				cursor.SnapToPoints					= true;
				cursor.Visible						= false;
				cursor.AllowUserInteraction			= false;
				cursor.Style						= CursorStyle.Full;
				MainChart.ViewXY.LineSeriesCursors.Add(cursor);
				#endregion

				#region Custom form logo to mainchart
				ChartHelper.ApplyStyle(MainChart);


				// Loading resources from the stream needs the running application. Skipping this
				// in the designer keeps the view editable there, but annotation and markerCursor then stay
				// unset.
				if (!DesignerProperties.GetIsInDesignMode(this))
				{
					// Decodes frame 0 of the logo PNG from the ChartHelper resource manager,
					// keeping its pixel format.
					BitmapSource imgSource				= new PngBitmapDecoder(ChartHelper.ResourceManager.GetObject("images/Logo.png", true) as Stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default).Frames[0];
					// The annotation is placed in screen space with a fixed size, so it stays put
					// while the axes zoom or pan. The X and Y axes passed here matter only for the
					// constructor's binding.
					annotation				 			= new AnnotationXY(MainChart.ViewXY, MainChart.ViewXY.XAxes[0], MainChart.ViewXY.YAxes[0]);
					annotation.Style 					= AnnotationStyle.None;
					annotation.LocationCoordinateSystem = CoordinateSystem.ScreenSpace;
					annotation.Sizing 					= AnnotationXYSizing.SizeFixed;

					// The annotation box takes the image's own width and height, so the bitmap
					// fill is drawn unscaled.
					annotation.SizeScreenCoords 		= new SizeDoubleXY(imgSource.Width, imgSource.Height);

					// A bitmap fill with ImageAlpha 100 and transparent colours, so only the image
					// shows, with no background rectangle.
					annotation.Fill 					= new Fill()
					{
						Bitmap 							= new BitmapFill() { Image = imgSource, ImageAlpha = 100 },
						Style 							= RectFillStyle.Bitmap,
						Color 							= Colors.Transparent,
						GradientColor 					= Colors.Transparent
					};

					annotation.BorderVisible 			= false;
					annotation.Shadow.Visible 			= false;
					annotation.AllowUserInteraction 	= false;
					// The anchor, border, shadow and text are set so that nothing but the image is
					// drawn.
					annotation.Anchor					= new PointDoubleXY(1, 1);

					annotation.TextStyle.Visible		= false;

					//locate below viewxy.maringsi top
					annotation.LocationScreenCoords.Y	= DpiHelper.DipToPx((float)MainChart.ViewXY.Margins.Top, false) + annotation.SizeScreenCoords.Height + 5;

					// Its Y is the top margin passed through DpiHelper.DipToPx, plus the image
					// height, plus 5. For example, a converted margin of 5 and an image 40 high
					// give Y = 50.
					MainChart.ViewXY.Annotations.Add(annotation);

					//make nice cusor https://stackoverflow.com/questions/5365514/creating-a-cur-cursor-file-wpf
					Uri curur											= new Uri("Images/MarkerCursor.cur", UriKind.Relative);
					// The relative URI is resolved against the application's resources, and the
					// stream becomes the custom cursor kept in markerCursor.
					markerCursor												= new Cursor(Application.GetResourceStream(curur).Stream);
				}
				#endregion
				#endregion

				// The menu assigned here is also the one captured in defchartMenu at the end of
				// the constructor.
				MainChart.ContextMenu = MainChartMenu;
				MainChart.EndUpdate();
			}
			#endregion

			#region OverViewChart
			{
				// The overview chart's axes are set read-only, and wheel and multitouch zoom and
				// pan are off. Only rectangle zoom by drag remains.
				OverViewChart.BeginUpdate();

				AxisX overChartXaxis						= OverViewChart.ViewXY.XAxes[0];
				overChartXaxis.ScrollMode					= XAxisScrollMode.None;
				overChartXaxis.ValueType					= AxisValueType.TimeUTC;
				overChartXaxis.AutoFormatLabels				= false;
				overChartXaxis.LabelsPosition				= Alignment.Bottom;
				overChartXaxis.LabelsAngle					= 0;
				overChartXaxis.CustomTicksEnabled			= true;
				overChartXaxis.Title.Visible				= false;
				overChartXaxis.AllowUserInteraction			= false;

				AxisY overChartYaxis						= OverViewChart.ViewXY.YAxes[0];
				overChartYaxis.AllowUserInteraction			= false;
				overChartYaxis.AutoDivSeparationPercent		= 80;
				ChartHelper.SetAxisTitle(overChartYaxis.Title, "dB", 35);

				// Both Drop flags are false, so old series data and event markers are kept rather
				// than discarded as new data arrives.
				OverViewChart.ViewXY.DropOldEventMarkers							= false;
				OverViewChart.ViewXY.DropOldSeriesData								= false;
				OverViewChart.ViewXY.ZoomPanOptions.RightToLeftZoomAction			= RightToLeftZoomActionXY.Zoom;
				OverViewChart.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction 	= UserInteractiveDeviceButtonAction.None;
				OverViewChart.ViewXY.ZoomPanOptions.WheelZooming 					= WheelZooming.None;
				OverViewChart.ViewXY.ZoomPanOptions.AltEnabled 						= false;
				OverViewChart.ViewXY.ZoomPanOptions.CtrlEnabled 					= false;
				OverViewChart.ViewXY.ZoomPanOptions.ShiftEnabled 					= false;
				OverViewChart.ViewXY.ZoomPanOptions.MultiTouchZoomEnabled 			= false;
				OverViewChart.ViewXY.ZoomPanOptions.MultiTouchPanEnabled 			= false;
				OverViewChart.ViewXY.ZoomPanOptions.RectangleZoomMode 				= RectangleZoomMode.XY;
				OverViewChart.ViewXY.ZoomPanOptions.ZoomRectFill.Color 				= colZoomPan;

				// Stacked layout with a single Y axis, so one full-height dB axis; its legend is
				// hidden.
				OverViewChart.ViewXY.AxisLayout.YAxesLayout							= YAxesLayout.Stacked;
				OverViewChart.ViewXY.LegendBoxes[0].Visible							= false;
				OverViewChart.ViewXY.Margins										= new Thickness(60, 10, 30, 30);

				ChartHelper.ApplyStyle(OverViewChart);

				OverViewChart.EndUpdate();

				// Attached after EndUpdate, so SyncOverviewBand runs on later range changes of the
				// overview X axis.
				OverViewChart.ViewXY.XAxes[0].RangeChanged += SyncOverviewBand;
			}
			#endregion

			#region AudioChart
			// Unlike the other charts, BeginUpdate here sits outside the block, and EndUpdate
			// follows the context menu assignment.
			AudioChart.BeginUpdate();
			{
				// The X axis draws major ticks but no labels or title. Its time labels are left to
				// the charts above it.
				AxisX audioXAxis				= AudioChart.ViewXY.XAxes[0];
				audioXAxis.LabelsVisible		= false;
				audioXAxis.Title.Visible		= false;
				audioXAxis.CustomTicksEnabled	= true;
				audioXAxis.MajorDivTickStyle.Visible = true;
				audioXAxis.MinorDivTickStyle.Visible = false;
				audioXAxis.AllowUserInteraction	= false;

				// The Y axis is fixed at 0 to 1 and shows a single custom tick at 0.5, so the word
				// Audio acts as a row label halfway up.
				AxisY audioYAxis				= AudioChart.ViewXY.YAxes[0];
				audioYAxis.Title.Visible		= false;
				audioYAxis.Minimum				= 0;
				audioYAxis.Maximum				= 1;
				audioYAxis.LabelsVisible		= true;
				audioYAxis.AutoFormatLabels		= false;
				audioYAxis.MajorDivTickStyle.Visible = false;
				audioYAxis.MinorDivTickStyle.Visible = false;
				audioYAxis.CustomTicksEnabled	= true;
				audioYAxis.CustomTicks.Add(new CustomAxisTick() { AxisValue = 0.5, LabelText = "Audio", Color = Colors.Black, Style = CustomTickStyle.Outside });
				// Needed after adding to CustomTicks so the new tick is drawn.
				audioYAxis.InvalidateCustomTicks();

				audioYAxis.AllowUserInteraction	= false;

				AudioChart.ViewXY.ZoomPanOptions.RightToLeftZoomAction 	= RightToLeftZoomActionXY.Zoom;
				// The primary and secondary buttons and the wheel are all disabled, so the audio
				// strip cannot be zoomed or panned with the mouse.
				AudioChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction		= UserInteractiveDeviceButtonAction.None;
				AudioChart.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction 	= UserInteractiveDeviceButtonAction.None;
				AudioChart.ViewXY.ZoomPanOptions.WheelZooming 					= WheelZooming.None;
				AudioChart.ViewXY.ZoomPanOptions.AltEnabled 					= false;
				AudioChart.ViewXY.ZoomPanOptions.CtrlEnabled 					= false;
				AudioChart.ViewXY.ZoomPanOptions.ShiftEnabled 					= false;

				AudioChart.ViewXY.AxisLayout.YAxesLayout					= YAxesLayout.Stacked;
				AudioChart.ViewXY.LegendBoxes[0].Visible					= false;
				AudioChart.ViewXY.Margins									= new Thickness(60, 4, 30, 8);
				AudioChart.FocusVisualStyle									= null;

				//LineSeriesCursor - vertical line when mouse hovers over series
				cursorAudio								= new LineSeriesCursor(AudioChart.ViewXY, AudioChart.ViewXY.XAxes[0]);
				// Starts at X value 1, hidden. With FullHeight false it does not span the whole
				// chart height, unlike the main chart's cursor.
				cursorAudio.ValueAtXAxis				= 1;
				cursorAudio.LineStyle.Width				= 1;
				cursorAudio.LineStyle.AntiAliasing		= LineAntialias.None;
				cursorAudio.LineStyle.Color				= Color.FromArgb(180, colorWarning.R, colorWarning.G, colorWarning.B);
				cursorAudio.FullHeight					= false;
				cursorAudio.AllowDragging				= false;
				cursorAudio.SnapToPoints				= true;
				cursorAudio.Style						= CursorStyle.Full;
				cursorAudio.Visible						= false;
				cursorAudio.AllowUserInteraction		= false;
				AudioChart.ViewXY.LineSeriesCursors.Add(cursorAudio);

				ChartHelper.ApplyStyle(AudioChart);
			}

			AudioChart.ContextMenu		= AudioChartMenu;
			AudioChart.EndUpdate();
			#endregion

			#region SpectrochartChart
			// The spectrogram gets an empty title text but a title font and colour, so later code
			// only needs to set the text.
			SpectrogramChart.BeginUpdate();
			{
				SpectrogramChart.Title.Font				= ChartHelper.CreateTitleFont();
				SpectrogramChart.Title.Color			= Colors.Black;
				SpectrogramChart.Title.Text				= string.Empty;
				SpectrogramChart.Title.Shadow.Style				= TextShadowStyle.None;
				SpectrogramChart.Title.AllowUserInteraction		= false;

				#region LegendBox
				// The legend is styled like the main chart's, with black units, value labels and
				// series titles, but starts hidden.
				SpectrogramChart.ViewXY.LegendBoxes[0].Position						= LegendBoxPositionXY.TopRight;
				SpectrogramChart.ViewXY.LegendBoxes[0].Shadow.Visible                   = false;
				SpectrogramChart.ViewXY.LegendBoxes[0].ShowCheckboxes                   = false;
				SpectrogramChart.ViewXY.LegendBoxes[0].Offset.SetValues(0, 0);
				SpectrogramChart.ViewXY.LegendBoxes[0].Visible                          = false;
				SpectrogramChart.ViewXY.LegendBoxes[0].BorderWidth						= 1;
				SpectrogramChart.ViewXY.LegendBoxes[0].BorderColor						= Colors.Black;
				SpectrogramChart.ViewXY.LegendBoxes[0].Fill.Color						= Colors.White;
				SpectrogramChart.ViewXY.LegendBoxes[0].Fill.GradientColor				= Colors.Transparent;
				SpectrogramChart.ViewXY.LegendBoxes[0].Fill.GradientFill				= GradientFill.Solid;
				SpectrogramChart.ViewXY.LegendBoxes[0].UnitsColor						= Colors.Black;
				SpectrogramChart.ViewXY.LegendBoxes[0].ValueLabelColor					= Colors.Black;
				SpectrogramChart.ViewXY.LegendBoxes[0].SeriesTitleColor					= Colors.Black;
				SpectrogramChart.ViewXY.LegendBoxes[0].AllowResize						= false;
				#endregion

				// Same time-axis setup as the main chart. This X axis also allows user zoom and
				// pan.
				AxisX axisX					= SpectrogramChart.ViewXY.XAxes[0];
				axisX.ScrollMode			= XAxisScrollMode.None;
				axisX.ValueType				= AxisValueType.TimeUTC;
				axisX.AutoFormatLabels		= false;
				axisX.LabelsPosition		= Alignment.Bottom;
				axisX.LabelsAngle			= 0;
				axisX.CustomTicksEnabled	= true;
				axisX.Title.Visible			= false;
				axisX.AllowUserInteraction	= true;
				axisX.AllowScrolling		= true; //Enables zooming and panning for the XAxis

				// Automatic division spacing and label formatting are off and custom ticks are on,
				// so the Hz axis shows only ticks placed in CustomTicks.
				AxisY axisY					= SpectrogramChart.ViewXY.YAxes[0];
				axisY.AllowUserInteraction	= false;
				axisY.AutoDivSpacing		= false;
				axisY.AutoFormatLabels		= false;
				axisY.CustomTicksEnabled	= true;
				ChartHelper.SetAxisTitle(axisY.Title, "Hz", 35);

				// Same mouse rules as the main chart: right-to-left drag zooms, the wheel zooms
				// along X only, panning goes both ways, and modifier keys are ignored.
				SpectrogramChart.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction		= UserInteractiveDeviceButtonAction.None;
				SpectrogramChart.ViewXY.ZoomPanOptions.RightToLeftZoomAction			= RightToLeftZoomActionXY.Zoom;
				SpectrogramChart.ViewXY.ZoomPanOptions.WheelZooming 					= WheelZooming.Horizontal;
				SpectrogramChart.ViewXY.ZoomPanOptions.PanDirection 					= PanDirection.Both;
				SpectrogramChart.ViewXY.ZoomPanOptions.AltEnabled 						= false;
				SpectrogramChart.ViewXY.ZoomPanOptions.CtrlEnabled 						= false;
				SpectrogramChart.ViewXY.ZoomPanOptions.ShiftEnabled 					= false;
				SpectrogramChart.ViewXY.ZoomPanOptions.RectangleZoomMode 				= RectangleZoomMode.XY;
				SpectrogramChart.ViewXY.ZoomPanOptions.ZoomRectFill.Color 				= colZoomPan;

				// The bottom margin of 45 is larger than the other charts' 30.
				SpectrogramChart.ViewXY.Margins		= new Thickness(60, 20, 30, 45);
				SpectrogramChart.ViewXY.AxisLayout.YAxesLayout					= YAxesLayout.Stacked;

				//LineSeriesCursor - vertical line when mouse hovers over series
				cursorS									= new LineSeriesCursor(SpectrogramChart.ViewXY, SpectrogramChart.ViewXY.XAxes[0]);
				// Spectrogram hover cursor, matching cursorAudio: it starts at X value 1, is
				// hidden, not full height, snaps to points and cannot be dragged.
				cursorS.ValueAtXAxis					= 1;
				cursorS.LineStyle.Width					= 1;
				cursorS.LineStyle.AntiAliasing			= LineAntialias.None;
				cursorS.LineStyle.Color					= Color.FromArgb(180, colorWarning.R, colorWarning.G, colorWarning.B);
				cursorS.FullHeight						= false;
				cursorS.AllowDragging					= false;
				cursorS.SnapToPoints					= true;
				cursorS.Style							= CursorStyle.Full;
				cursorS.Visible							= false;
				cursorS.AllowUserInteraction			= false;
				SpectrogramChart.ViewXY.LineSeriesCursors.Add(cursorS);

				// A freeform line series in the warning colour, bound to the spectrogram's first X
				// and Y axes. It starts with no points, draws no point markers, ignores the mouse
				// and is left out of the legend.
				UserLineS								= new FreeformPointLineSeries(SpectrogramChart.ViewXY, SpectrogramChart.ViewXY.XAxes[0], SpectrogramChart.ViewXY.YAxes[0]);
				UserLineS.LineStyle.Width				= 1;
				UserLineS.LineStyle.AntiAliasing		= LineAntialias.None;
				UserLineS.LineStyle.Color				= Color.FromArgb(180, colorWarning.R, colorWarning.G, colorWarning.B);

				UserLineS.PointsVisible					= false;
				UserLineS.AllowUserInteraction			= false;
				UserLineS.ShowInLegendBox				= false;
				SpectrogramChart.ViewXY.FreeformPointLineSeries.Add(UserLineS);

				ChartHelper.ApplyStyle(SpectrogramChart);

				SpectrogramChart.FocusVisualStyle		= null;
			}

			SpectrogramChart.ContextMenu = SpectrogramChartMenu;
			SpectrogramChart.EndUpdate();
			#endregion

			#region SpectrumChart
			// The spectrum chart has a frequency X axis in Hz and a dB Y axis, neither of which
			// the user can interact with directly.
			SpectrumChart.BeginUpdate();

			SpectrumChart.Title.Font			= ChartHelper.CreateTitleFont();
			SpectrumChart.Title.Text			= string.Empty;
			SpectrumChart.Title.Color			= Colors.Black;
			SpectrumChart.Title.Shadow.Style		= TextShadowStyle.None;
			SpectrumChart.Title.AllowUserInteraction = false;

			#region Customxis
			AxisX spectrumXaxis             = SpectrumChart.ViewXY.XAxes[0];
			spectrumXaxis.ScrollMode        = XAxisScrollMode.None;
			spectrumXaxis.AutoFormatLabels 	= false;
			spectrumXaxis.CustomTicksEnabled = true;
			spectrumXaxis.AllowUserInteraction = false;
			ChartHelper.SetAxisTitle(spectrumXaxis.Title, "Hz", 25);

			AxisY spectrumYaxis                     = SpectrumChart.ViewXY.YAxes[0];
			spectrumYaxis.AllowUserInteraction      = false;
			spectrumYaxis.AutoDivSpacing            = true;
			spectrumYaxis.AutoDivSeparationPercent  = 80;
			ChartHelper.SetAxisTitle(spectrumYaxis.Title, "dB", 35);
			#endregion

			// The primary, secondary and tertiary buttons and the wheel all do nothing. The only
			// interaction set here is a right-to-left drag, which both zooms and pans.
			SpectrumChart.ViewXY.ZoomPanOptions.DevicePrimaryButtonAction           = UserInteractiveDeviceButtonAction.None;
			SpectrumChart.ViewXY.ZoomPanOptions.RightToLeftZoomAction               = RightToLeftZoomActionXY.ZoomAndPan;
			SpectrumChart.ViewXY.ZoomPanOptions.DeviceSecondaryButtonAction         = UserInteractiveDeviceButtonAction.None;
			SpectrumChart.ViewXY.ZoomPanOptions.WheelZooming                        = WheelZooming.None;
			SpectrumChart.ViewXY.ZoomPanOptions.DeviceTertiaryButtonAction          = UserInteractiveDeviceButtonAction.None;

			SpectrumChart.ViewXY.LegendBoxes[0].Visible = false;

			// Bars are laid out sequentially with spacing 1 and no side margin.
			// KeepBaseLevelAtAxisMinimum makes each bar rise from the Y-axis minimum.
			SpectrumChart.ViewXY.BarViewOptions.Grouping = BarsGrouping.Sequential;
			SpectrumChart.ViewXY.BarViewOptions.BarSpacing = 1;
			SpectrumChart.ViewXY.BarViewOptions.IndexGroupingFitSideMargins = 0;
			SpectrumChart.ViewXY.BarViewOptions.KeepBaseLevelAtAxisMinimum = true;

			SpectrumChart.FocusVisualStyle = null;

			ChartHelper.ApplyStyle(SpectrumChart);

			SpectrumChart.ContextMenu = SpectrumChartMenu;

			SpectrumChart.EndUpdate();

			// Attached after EndUpdate, so the resize handler reacts only to size changes after
			// construction.
			SpectrumChart.SizeChanged += OnSpectrumChartSizeChanged;
			#endregion

			#region RangeChanged
			// Any range change on the spectrum X axis goes to SpectrumChart_OnRangeChangedXAny.
			SpectrumChart.ViewXY.XAxes[0].RangeChanged += SpectrumChart_OnRangeChangedXAny;
			#endregion

			// IsMoveToPointEnabled makes a click on the track jump the thumb to that spot. The
			// Preview handlers run on the tunnelling pass, before the slider handles the click
			// itself.
			GainSlider.IsMoveToPointEnabled						= true;
			GainSlider.PreviewMouseLeftButtonDown				+= GainSlider_OnMouseDown;
			GainSlider.PreviewMouseLeftButtonUp					+= GainSlider_OnMouseLeftButtonUp;

			#region Time
			{
				// CompositionTarget.Rendering is a static WPF event raised once per rendered
				// frame. While subscribed, it keeps this view reachable through the handler.
				CompositionTarget.Rendering					+= OnRendering;
			}
			#endregion

			#region main window button bindings
			// If there is no main window at construction time, none of the shortcuts or the Closed
			// handler below are attached.
			Window mainwindow	= Application.Current.MainWindow;

			if (mainwindow != null)
			{
				#region pausecontinue
				{
					// Space runs PauseContinueCommand from anywhere in the main window.
					// cbPauseContinueCanExecute decides when it is allowed.
					CommandBinding cb				= new CommandBinding(PauseContinueCommand);
					cb.Executed						+= OnPauseContinue;
					cb.CanExecute					+= cbPauseContinueCanExecute;
					mainwindow.InputBindings.Add(new InputBinding(cb.Command, new KeyGesture(Key.Space)));
					mainwindow.CommandBindings.Add(cb);
				}
				#endregion

				#region closeaudio
				{
					// Escape runs CloseAudio_OnClick. With no CanExecute handler, this binding
					// reports the command as executable whenever it is reached.
					CommandBinding cb				= new CommandBinding(CloseAudioCommand);
					cb.Executed						+= CloseAudio_OnClick;
					mainwindow.InputBindings.Add(new InputBinding(cb.Command, new KeyGesture(Key.Escape)));
					mainwindow.CommandBindings.Add(cb);
				}
				#endregion

				// Links this view's Window_Closed to the main window's lifetime.
				mainwindow.Closed					+= Window_Closed;
			}
			#endregion

			// Captures the main chart's context menu as set above, so it can be compared with or
			// restored later from defchartMenu.
			defchartMenu		= MainChart.ContextMenu;
		}
		#endregion
	}
}
