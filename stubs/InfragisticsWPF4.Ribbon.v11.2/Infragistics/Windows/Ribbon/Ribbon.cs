// Stand-in for the Infragistics WPF v11.2 ribbon (Infragistics.Windows.Ribbon, InfragisticsWPF4.Ribbon.v11.2),
// which no served package provides: the ribbon window, its content host, the ribbon with its tabs and groups
// and the button tool. They are plain WPF elements that draw nothing of their own.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Ribbon", "Infragistics.Windows.Ribbon")]

namespace Infragistics.Windows.Ribbon
{
    public class XamRibbonWindow : Window
    {
    }

    /// <summary>The content of a ribbon window: the ribbon and, as Content, the window's own content.</summary>
    public class RibbonWindowContentHost : ContentControl
    {
        public XamRibbon Ribbon { get; set; }
    }

    public class XamRibbon : Control
    {
        private readonly ObservableCollection<RibbonTabItem> _tabs = new ObservableCollection<RibbonTabItem>();

        public ObservableCollection<RibbonTabItem> Tabs
        {
            get { return _tabs; }
        }

        public RibbonTabItem SelectedTab { get; set; }
    }

    [ContentProperty("RibbonGroups")]
    public class RibbonTabItem : TabItem
    {
        private readonly ObservableCollection<RibbonGroup> _groups = new ObservableCollection<RibbonGroup>();

        public ObservableCollection<RibbonGroup> RibbonGroups
        {
            get { return _groups; }
        }
    }

    public class RibbonGroup : ItemsControl
    {
        public string Caption { get; set; }
    }

    public class ButtonTool : Button
    {
        public string Caption { get; set; }
    }
}

namespace Infragistics.Windows.Ribbon.Events
{
    /// <summary>Imported by 047; nothing of it is called.</summary>
    internal static class NamespaceMarker
    {
    }
}
