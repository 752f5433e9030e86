// Stand-in for Infragistics WPF (InfragisticsWPF4.v11.2): the selection interface that 065 names.
namespace Infragistics.Windows.Selection
{
    /// <summary>An item a grid can select: a record, a cell or a field.</summary>
    public interface ISelectableItem
    {
    }
}
