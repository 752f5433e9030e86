// Stand-in for the Infragistics WPF v11.2 selection contract (Infragistics.Windows.Selection), which no served
// package provides: what a grid's selection holds (records, cells, fields).
namespace Infragistics.Windows.Selection
{
    public interface ISelectableItem
    {
    }
}
