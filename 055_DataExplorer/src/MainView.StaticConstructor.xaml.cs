/*
 * Supplies MainView's shared static converters and two routed UI commands, created once in the
 * static constructor, plus two hit-test helpers. One helper checks whether the last new-marker
 * click point falls on a visible band's title, and the other recognizes cursor bars by their fill
 * colour.
 */
using CyriVo;
using DataExplorer.DAL;
using DataExplorer.Extensions;
using DataExplorer.Markers;
using Infragistics.Controls.Menus;
using Infragistics.Documents.Excel;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.ExcelExporter;
using Infragistics.Windows.Editors;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Annotations;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.Cursors;
using LightningChartLib.WPF.Charting.Cursors.Bands;
using LightningChartLib.WPF.Charting.Data;
using LightningChartLib.WPF.Charting.Legends;
using LightningChartLib.WPF.Charting.Numerics.Fft;
using LightningChartLib.WPF.Charting.Numerics.Filters;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.ToolTips;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Shell;
using TordeZo;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace DataExplorer {
	public partial class MainView {
		static MainView() {
			headerLabelConverter = new HeaderLabelConverter();
			widthLabelConverter = new WidthLabelConverter();
			midToVisibleConverter = new MidToVisibleMultiConverter();
			statMidsToVisibleConverter = new StatMidsToVisibleMultiConverter();
			BooleanToVisibilityConverter = new BooleanToVisibilityConverter();
			// Both commands are registered with MainWindow as their owner type, and the underscore
			// in each text marks its access key.
			CloseAudioCommand = new RoutedUICommand("_Close Audio", "CloseAudioCommand", typeof(MainWindow));
			PauseContinueCommand = new RoutedUICommand("_Pause/Continue",
													   "PauseContinueCommand",
													   typeof(MainWindow));
		}

		private enum ArrowTypes { Right, Left };

		private bool isinside(Band b) {
			// The click point is truncated to whole pixels before the title hit test, and hidden
			// bands never match.
			return b.Visible && b.Title.IsPositionOver((int)newMarkerClickPoint.X, (int)newMarkerClickPoint.Y, true);
		}
	    private bool IsYellowBar(BarSeries b) {
	        // A bar is recognized only by its fill colour equalling cursorBarColor, so any bar
	        // series with that colour counts.
	        return b.Fill.Color == cursorBarColor;
	    }
	}
}
