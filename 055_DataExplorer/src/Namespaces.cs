// Namespaces that the MainView files' using lines name and that no file fills (the company's own, the
// charting library's and older libraries'): they stand empty so the using lines bind; nothing in them is called.
namespace ControlAssets { }
namespace ControlAssets.ColorPickers { }
namespace CyriVo { }
namespace DSPLibrary { }
namespace DataExplorer.BL { }
namespace DataExplorer.BL.Charting { }
namespace DataExplorer.BL.Comparers { }
namespace DataExplorer.BL.Controller { }
namespace DataExplorer.BL.Locators { }
namespace DataExplorer.BL.Overrides { }
namespace DataExplorer.BL.Providers { }
namespace DataExplorer.BL.Resource { }
namespace DataExplorer.BL.Tools { }
namespace DataExplorer.CS { }
namespace DataExplorer.CdaManagement { }
namespace DataExplorer.Charts { }
namespace DataExplorer.Controls { }
namespace DataExplorer.DAL.SQLite { }
namespace DataExplorer.General { }
namespace DataExplorer.Helpers { }
namespace DataExplorer.Models { }
namespace DataExplorer.UserControls { }
namespace DataExplorer.Util { }
namespace DataExplorer.Windows { }
namespace DataExplorer.Wpf { }
namespace DataExplorer.Wpf.ColorPicker { }
namespace Infragistics.Controls.Menus { }
namespace Infragistics.Windows.DataPresenter.ExcelExporter { }
namespace Kus { }
namespace LightningChartLib.WPF.Charting.Annotations { }
namespace LightningChartLib.WPF.Charting.Appearance { }
namespace LightningChartLib.WPF.Charting.Borders { }
namespace LightningChartLib.WPF.Charting.Collections { }
namespace LightningChartLib.WPF.Charting.Configuration { }
namespace LightningChartLib.WPF.Charting.Cursors { }
namespace LightningChartLib.WPF.Charting.Cursors.Bands { }
namespace LightningChartLib.WPF.Charting.Data { }
namespace LightningChartLib.WPF.Charting.Editors { }
namespace LightningChartLib.WPF.Charting.EventMarkers { }
namespace LightningChartLib.WPF.Charting.Interactivity { }
namespace LightningChartLib.WPF.Charting.Labels { }
namespace LightningChartLib.WPF.Charting.Legends { }
namespace LightningChartLib.WPF.Charting.LogarithmicScale { }
namespace LightningChartLib.WPF.Charting.Markers { }
namespace LightningChartLib.WPF.Charting.MouseInteraction { }
namespace LightningChartLib.WPF.Charting.Notes { }
namespace LightningChartLib.WPF.Charting.Numerics { }
namespace LightningChartLib.WPF.Charting.Numerics.Fft { }
namespace LightningChartLib.WPF.Charting.Numerics.Filters { }
namespace LightningChartLib.WPF.Charting.Performance { }
namespace LightningChartLib.WPF.Charting.Performance.Bulge { }
namespace LightningChartLib.WPF.Charting.Performance.Utils { }
namespace LightningChartLib.WPF.Charting.Policies { }
namespace LightningChartLib.WPF.Charting.Series { }
namespace LightningChartLib.WPF.Charting.SeriesData { }
namespace LightningChartLib.WPF.Charting.SeriesXY.TriBar { }
namespace LightningChartLib.WPF.Charting.Titles { }
namespace LightningChartLib.WPF.Charting.ToolTips { }
namespace LightningChartLib.WPF.Charting.Tools { }
namespace LightningChartLib.WPF.Charting.Views._3D { }
namespace Nti.DALFactory { }
namespace Nti.Data.Common { }
namespace TordeZo.Filters { }
namespace TordeZo.Generation { }
namespace TordeZo.Legacy { }
namespace TordeZo.Math { }
namespace TordeZo.Player { }

namespace DataExplorer.Helpers
{
    // Named by a using-static line of MainView.ResultFields.xaml.cs; none of its members is called.
    internal static class LambdaEventWeakRef { }
}
