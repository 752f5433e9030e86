// Stand-in for the Infragistics WPF v11.2 DataPresenter: UnboundField, a field whose cells hold values of its own, not a data item property (031).
using System;
namespace Infragistics.Windows.DataPresenter
{
    public class UnboundField : Field
    {
        public Type DataType { get; set; }
    }
}
