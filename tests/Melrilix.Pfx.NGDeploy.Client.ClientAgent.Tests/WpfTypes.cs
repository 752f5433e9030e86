// The WPF types that 010's shell window and 021's update list name, for the tests only: Mono has no
// PresentationCore or PresentationFramework. Elements hold their values and draw nothing; the dispatcher
// runs what it is given at once, as WPF's would once the window has loaded.
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows
{
    public enum Visibility { Visible, Hidden, Collapsed }

    public enum WindowState { Normal, Minimized, Maximized }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    public class RoutedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
        public T OldValue { get; set; }
        public T NewValue { get; set; }
    }

    public interface IInputElement
    {
    }

    public class Style
    {
    }

    /// <summary>
    /// FindResource looks only at an element's own keys; the entries in MergedDictionaries are
    /// never searched.
    /// </summary>
    public class ResourceDictionary : Dictionary<object, object>
    {
        public List<ResourceDictionary> MergedDictionaries { get; } = new List<ResourceDictionary>();
    }

    public class DependencyObject
    {
        /// <summary>
        /// Each object gets its own Dispatcher, but they all act the same way: callbacks run at
        /// once on the calling thread.
        /// </summary>
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class UIElement : DependencyObject, IInputElement
    {
    }

    public class FrameworkElement : UIElement
    {
        /// <summary>
        /// Elements start enabled, and Visibility starts at Visible because that is the enum's
        /// first value.
        /// </summary>
        public bool IsEnabled { get; set; } = true;
        public Visibility Visibility { get; set; }
        public object Content { get; set; }
        public object ToolTip { get; set; }
        public object DataContext { get; set; }
        public object Tag { get; set; }
        public Style Style { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();

        public event RoutedEventHandler Loaded;

        /// <summary>
        /// A missing key gives null instead of an exception.
        /// </summary>
        public object FindResource(object key) { return Resources.ContainsKey(key) ? Resources[key] : null; }

        public bool Focus() { return true; }

        /// <summary>
        /// Tests call this to imitate WPF loading the element; the Loaded handlers run at once, in
        /// the order they were added.
        /// </summary>
        public void RaiseLoaded() { if (Loaded != null) Loaded(this, new RoutedEventArgs()); }
    }

    public class Window : FrameworkElement
    {
        public string Title { get; set; }
        public WindowState WindowState { get; set; }
        /// <summary>
        /// This changes only through Show, Hide and Close; StateChanged and KeyDown are never
        /// raised by these types.
        /// </summary>
        public bool IsVisible { get; private set; }
        public bool ShowInTaskbar { get; set; }
        public bool Topmost { get; set; }

        public event ComponentModel.CancelEventHandler Closing;
        public event Input.KeyEventHandler KeyDown;
        public event EventHandler StateChanged;

        public void Show() { IsVisible = true; }
        public void Hide() { IsVisible = false; }
        public bool Activate() { return true; }
        /// <summary>
        /// A Closing handler can set Cancel, in which case the window stays visible.
        /// </summary>
        public void Close()
        {
            var args = new ComponentModel.CancelEventArgs();
            if (Closing != null) Closing(this, args);
            if (!args.Cancel) IsVisible = false;
        }
    }

    public class Application
    {
        /// <summary>
        /// A single instance is shared by the whole process, and Shutdown does nothing.
        /// </summary>
        public static Application Current { get; } = new Application();
        public object MainWindow { get; set; }
        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();
        public void Shutdown() { }
    }
}

namespace System.Windows.Threading
{
    public enum DispatcherPriority { Background, Loaded, Normal, Send }

    public delegate object DispatcherOperationCallback(object arg);

    public class Dispatcher
    {
        /// <summary>
        /// The priority is ignored. The callback runs at once and its return value is passed back
        /// instead of a pending operation.
        /// </summary>
        public object BeginInvoke(DispatcherPriority priority, Delegate method, object arg)
        {
            return method.DynamicInvoke(arg);
        }

        /// <summary>
        /// The args array goes to DynamicInvoke as it is, so a parameterless delegate is called
        /// with an empty array.
        /// </summary>
        public object BeginInvoke(Delegate method, params object[] args)
        {
            return method.DynamicInvoke(args);
        }

        public object Invoke(Delegate method, params object[] args)
        {
            return method.DynamicInvoke(args);
        }
    }
}

namespace System.Windows.Input
{
    /// <summary>
    /// Only these four keys exist, so code under test can compare against nothing else.
    /// </summary>
    public enum Key { None, F1, Escape, Enter }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; set; }
    }
}

namespace System.Windows.Documents
{
    public class Inline
    {
        public double FontSize { get; set; }
        public Media.Brush Foreground { get; set; }
    }

    public class Run : Inline
    {
        public Run(string text) { Text = text; }

        public string Text { get; set; }
    }

    public class Italic : Inline
    {
        /// <summary>
        /// The wrapped inline is discarded, because these types draw nothing.
        /// </summary>
        public Italic(Inline inline) { }
    }
}

namespace System.Windows.Controls
{
    public class ItemsControl : FrameworkElement
    {
        public List<object> Items { get; } = new List<object>();
        /// <summary>
        /// This is derived from Items each time, so it goes true as soon as an item is added.
        /// </summary>
        public bool HasItems { get { return Items.Count > 0; } }
    }

    public class TreeView : ItemsControl
    {
        /// <summary>
        /// Setting SelectedItem does not raise SelectedItemChanged.
        /// </summary>
        public object SelectedItem { get; set; }

        public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged;
    }

    public class UserControl : FrameworkElement
    {
    }

    public class TreeViewItem : ItemsControl
    {
        public object Header { get; set; }
        public bool IsSelected { get; set; }
        public bool IsExpanded { get; set; }
    }
}

namespace System.Windows.Controls.Primitives
{
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte R, G, B;

        public static Color FromRgb(byte r, byte g, byte b) { return new Color { R = r, G = g, B = b }; }
    }

    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        /// <summary>
        /// The color is discarded, so brushes cannot be told apart.
        /// </summary>
        public SolidColorBrush(Color color) { }
    }
}

namespace System.Windows.Shapes
{
}
