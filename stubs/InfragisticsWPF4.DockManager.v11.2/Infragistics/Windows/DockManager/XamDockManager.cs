// Stand-in for the Infragistics WPF v11.2 dock manager (Infragistics.Windows.DockManager), which no served package
// provides. XamDockManager holds split panes (Panes) and a document host (Content); its content panes close
// through ContentPaneCommands. Nothing is drawn and nothing docks or floats.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Xml.Linq;
using Infragistics.Windows.DockManager.Events;

namespace Infragistics.Windows.DockManager
{
    /// <summary>
    /// GetPanes finds content panes by walking the split panes and then the document host's logical
    /// tree; SaveLayout and LoadLayout round-trip only each pane's name, location and visibility
    /// through that walk; ContentPane.ExecuteCommand acts only on Close and ChangeToDocument.
    /// </summary>
    public enum PaneNavigationOrder
    {
        ActivationOrder,
        VisibleOrder
    }

    public enum PaneCloseAction
    {
        ClosePane,
        RemovePane
    }

    public enum PaneLocation
    {
        Unknown,
        DockedLeft,
        DockedTop,
        DockedRight,
        DockedBottom,
        Document,
        Floating,
        FloatingOnly
    }

    public enum InitialPaneLocation
    {
        DockedLeft,
        DockedTop,
        DockedRight,
        DockedBottom,
        DockableFloating,
        FloatingOnly
    }

    public class XamDockManager : ContentControl
    {
        public static readonly DependencyProperty InitialLocationProperty = DependencyProperty.RegisterAttached(
            "InitialLocation", typeof(InitialPaneLocation), typeof(XamDockManager), new PropertyMetadata(InitialPaneLocation.DockedLeft));

        public static readonly ResourceKey MenuItemStyleKey = new ComponentResourceKey(typeof(XamDockManager), "MenuItemStyleKey");

        public static readonly ResourceKey MenuItemSeparatorStyleKey = new ComponentResourceKey(typeof(XamDockManager), "MenuItemSeparatorStyleKey");

        private readonly ObservableCollection<SplitPane> _panes = new ObservableCollection<SplitPane>();

        public ObservableCollection<SplitPane> Panes
        {
            get { return _panes; }
        }

        public event EventHandler<PaneDragOverEventArgs> PaneDragOver;

        public static InitialPaneLocation GetInitialLocation(DependencyObject element)
        {
            return (InitialPaneLocation)element.GetValue(InitialLocationProperty);
        }

        public static void SetInitialLocation(DependencyObject element, InitialPaneLocation value)
        {
            element.SetValue(InitialLocationProperty, value);
        }

        /// <summary>The content panes in the split panes and the document host, in the order they stand.</summary>
        public IEnumerable<ContentPane> GetPanes(PaneNavigationOrder order)
        {
            // The order argument is ignored here, so panes always come in tree order: split panes
            // first, then the document host. The real dock manager returns them in activation or
            // visible order, as asked.
            List<ContentPane> panes = new List<ContentPane>();
            foreach (SplitPane split in _panes) Collect(split, panes);
            Collect(Content, panes);
            return panes;
        }

        private static void Collect(object element, List<ContentPane> panes)
        {
            ContentPane pane = element as ContentPane;
            if (pane != null)
            {
                panes.Add(pane);
                return;
            }
            SplitPane split = element as SplitPane;
            if (split != null)
            {
                foreach (FrameworkElement child in split.Panes.ToList()) Collect(child, panes);
                return;
            }
            DependencyObject d = element as DependencyObject;
            if (d == null) return;
            foreach (object child in LogicalTreeHelper.GetChildren(d).Cast<object>().ToList())
            {
                Collect(child, panes);
            }
        }

        /// <summary>The layout as XML: a pane element per content pane, with its name, location and visibility.</summary>
        public string SaveLayout()
        {
            // Only the name, location and visibility of each pane are written, far less than the
            // real dock manager's layout, so sizes and the docking arrangement are not kept across
            // a save and load.
            XElement layout = new XElement("xamDockManager");
            foreach (ContentPane pane in GetPanes(PaneNavigationOrder.VisibleOrder))
            {
                layout.Add(new XElement("contentPane", new XAttribute("name", pane.Name ?? string.Empty),
                    new XAttribute("location", pane.PaneLocation), new XAttribute("visibility", pane.Visibility)));
            }
            return layout.ToString();
        }

        /// <summary>Restores the location and visibility that SaveLayout wrote to the panes of the same name.</summary>
        public void LoadLayout(string layout)
        {
            XElement root = XElement.Parse(layout);
            List<ContentPane> panes = GetPanes(PaneNavigationOrder.VisibleOrder).ToList();
            foreach (XElement element in root.Elements("contentPane"))
            {
                ContentPane pane = panes.FirstOrDefault(p => p.Name == (string)element.Attribute("name"));
                if (pane == null) continue;
                pane.PaneLocation = (PaneLocation)Enum.Parse(typeof(PaneLocation), (string)element.Attribute("location"));
                pane.Visibility = (Visibility)Enum.Parse(typeof(Visibility), (string)element.Attribute("visibility"));
            }
        }

        protected internal void OnPaneDragOver(PaneDragOverEventArgs e)
        {
            PaneDragOver?.Invoke(this, e);
        }
    }

    /// <summary>Panes side by side: content panes, tab groups or other split panes.</summary>
    [ContentProperty("Panes")]
    public class SplitPane : FrameworkElement
    {
        private readonly ObservableCollection<FrameworkElement> _panes = new ObservableCollection<FrameworkElement>();

        public SplitPane()
        {
            // The panes are this element's logical children, so a pane's Parent is its split pane.
            _panes.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null) foreach (FrameworkElement pane in e.OldItems) RemoveLogicalChild(pane);
                if (e.NewItems != null) foreach (FrameworkElement pane in e.NewItems) AddLogicalChild(pane);
            };
        }

        public ObservableCollection<FrameworkElement> Panes
        {
            get { return _panes; }
        }

        protected override System.Collections.IEnumerator LogicalChildren
        {
            get { return _panes.ToList().GetEnumerator(); }
        }
    }

    /// <summary>Content panes shown as tabs.</summary>
    public class TabGroupPane : TabControl
    {
        public event EventHandler<FilesMenuOpeningEventArgs> FilesMenuOpening;

        protected void OnFilesMenuOpening(FilesMenuOpeningEventArgs e)
        {
            FilesMenuOpening?.Invoke(this, e);
        }
    }

    /// <summary>The area of the dock manager that holds the document panes.</summary>
    public class DocumentContentHost : ContentControl
    {
    }

    public static class ContentPaneCommands
    {
        public static readonly RoutedCommand Close = new RoutedCommand("Close", typeof(ContentPaneCommands));

        public static readonly RoutedCommand ChangeToDocument = new RoutedCommand("ChangeToDocument", typeof(ContentPaneCommands));
    }

    [ContentProperty("Content")]
    public partial class ContentPane : HeaderedContentControl
    {
        public PaneCloseAction CloseAction { get; set; }

        public bool AllowClose { get; set; } = true;

        public bool AllowDocking { get; set; } = true;

        public bool AllowDockingInTabGroup { get; set; } = true;

        public bool AllowFloatingOnly { get; set; }

        public PaneLocation PaneLocation { get; internal set; }

        public event EventHandler<PaneClosingEventArgs> Closing;

        public event EventHandler<PaneClosedEventArgs> Closed;

        public event EventHandler<PaneOptionsMenuOpeningEventArgs> OptionsMenuOpening;

        public bool Activate()
        {
            return Focus();
        }

        /// <summary>Close: raises Closing (a handler may cancel), then hides the pane, or with RemovePane takes it
        /// out of its parent, and raises Closed. ChangeToDocument moves it to the document area.</summary>
        public bool ExecuteCommand(RoutedCommand command)
        {
            if (command == ContentPaneCommands.Close)
            {
                PaneClosingEventArgs closing = new PaneClosingEventArgs();
                Closing?.Invoke(this, closing);
                if (closing.Cancel) return false;
                if (CloseAction == PaneCloseAction.RemovePane)
                {
                    ItemsControl items = Parent as ItemsControl;
                    if (items != null) items.Items.Remove(this);
                    SplitPane split = Parent as SplitPane;
                    if (split != null) split.Panes.Remove(this);
                    ContentControl host = Parent as ContentControl;
                    if (host != null && ReferenceEquals(host.Content, this)) host.Content = null;
                }
                else
                {
                    Visibility = Visibility.Collapsed;
                }
                Closed?.Invoke(this, new PaneClosedEventArgs());
                return true;
            }
            if (command == ContentPaneCommands.ChangeToDocument)
            {
                // In this stub only the location property changes and the pane stays where it is
                // in the tree, whereas the real command moves the pane into the document area.
                PaneLocation = PaneLocation.Document;
                return true;
            }
            return false;
        }

        /// <summary>Raises OptionsMenuOpening over the given menu's items, as the pane's options menu opens.</summary>
        protected void OnOptionsMenuOpening(ContextMenu menu)
        {
            OptionsMenuOpening?.Invoke(this, new PaneOptionsMenuOpeningEventArgs(menu) { Source = this });
        }
    }
}
