// The WPF types that 017's preferences view and the classes it uses name, for the tests only: Mono has no
// PresentationCore or PresentationFramework. Controls hold their values; class command bindings are kept
// so a test can run a command on a view as WPF routes it.
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Input;

namespace System.Windows
{
    public enum Visibility { Visible, Hidden, Collapsed }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public interface IInputElement
    {
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ValueConversionAttribute : Attribute
    {
        public ValueConversionAttribute(Type sourceType, Type targetType) { }
    }
}

namespace System.Windows.Input
{
    /// <summary>
    /// Routing is only simulated here: CanExecute always returns true and Execute does nothing. A
    /// command reaches a view only through CommandManager.Run and the class bindings registered for
    /// it.
    /// </summary>
    public class RoutedCommand : ICommand
    {
        /// <summary>
        /// The owner type is accepted but not stored, and only the name is kept.
        /// </summary>
        public RoutedCommand(string name, Type ownerType) { Name = name; }

        public string Name { get; private set; }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) { return true; }

        public void Execute(object parameter) { }
    }

    public delegate void ExecutedRoutedEventHandler(object sender, ExecutedRoutedEventArgs e);

    public delegate void CanExecuteRoutedEventHandler(object sender, CanExecuteRoutedEventArgs e);

    public class ExecutedRoutedEventArgs : RoutedEventArgs
    {
    }

    public class CanExecuteRoutedEventArgs : RoutedEventArgs
    {
        public bool CanExecute { get; set; }
    }

    public class CommandBinding
    {
        public CommandBinding(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
            Command = command;
            Executed = executed;
            CanExecute = canExecute;
        }

        public ICommand Command { get; private set; }
        public ExecutedRoutedEventHandler Executed { get; private set; }
        public CanExecuteRoutedEventHandler CanExecute { get; private set; }
    }

    public static class CommandManager
    {
        /// <summary>
        /// A single static list serves the whole test process, so registrations from every view
        /// type build up and are never removed.
        /// </summary>
        private static readonly List<KeyValuePair<Type, CommandBinding>> ClassBindings = new List<KeyValuePair<Type, CommandBinding>>();

        public static void RegisterClassCommandBinding(Type type, CommandBinding binding)
        {
            // Registering the same binding twice adds a second entry, but Run stops at the first
            // match.
            ClassBindings.Add(new KeyValuePair<Type, CommandBinding>(type, binding));
        }

        /// <summary>As WPF routes a command to an element: the class binding's CanExecute, then Executed when it allows.</summary>
        public static bool Run(ICommand command, object target)
        {
            foreach (var pair in ClassBindings)
            {
                // A command matches by reference, and a binding registered for a base class also
                // matches instances of its subclasses.
                if (pair.Value.Command == command && pair.Key.IsInstanceOfType(target))
                {
                    var args = new CanExecuteRoutedEventArgs();
                    pair.Value.CanExecute(target, args);
                    if (args.CanExecute) pair.Value.Executed(target, new ExecutedRoutedEventArgs());
                    // Returns whether the binding allowed the command. Executed has already run
                    // only when the result is true.
                    return args.CanExecute;
                }
            }
            // A command with no class binding for the target's type fails here rather than being
            // ignored.
            throw new InvalidOperationException("no class binding");
        }
    }
}

namespace System.Windows.Documents
{
    public class Inline
    {
    }

    public class Run : Inline
    {
        public Run(string text) { Text = text; }

        public string Text { get; set; }
    }

    public class Italic : Inline
    {
        public Italic(Inline inline) { }
    }
}

namespace System.Windows.Controls
{
    public class Control : IInputElement
    {
        /// <summary>
        /// Controls start enabled. Text starts as an empty string and IsChecked starts as false
        /// rather than null.
        /// </summary>
        public bool IsEnabled { get; set; } = true;
        public Visibility Visibility { get; set; }
        public object Content { get; set; }
        public object ToolTip { get; set; }
        public ICommand Command { get; set; }
        public IInputElement CommandTarget { get; set; }
        public string CommandName { get; set; }
        public string Text { get; set; } = string.Empty;
        public List<Inline> Inlines { get; } = new List<Inline>();
        public bool? IsChecked { get; set; } = false;
    }

    public class ComboBox : Control
    {
        private object _selected;

        public List<object> Items { get; } = new List<object>();

        public object SelectedItem
        {
            get { return _selected; }
            set
            {
                // object.Equals treats two nulls as equal, so setting the current value again,
                // even null, raises no event.
                if (Equals(_selected, value)) return;
                _selected = value;
                if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs());
            }
        }

        /// <summary>
        /// There is no value path, so SelectedValue is always the selected item itself.
        /// </summary>
        public object SelectedValue { get { return SelectedItem; } }

        public int SelectedIndex
        {
            // Gives -1 when nothing is selected or the item is not in Items. With duplicate items
            // it gives the first position.
            get { return Items.IndexOf(_selected); }
            // An index out of range, such as -1, clears the selection, and that raises
            // SelectionChanged if something was selected.
            set { SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null; }
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public class UserControl : Control
    {
        public object DataContext { get; set; }

        public event RoutedEventHandler Loaded;

        /// <summary>
        /// Raises Loaded synchronously, so a test can run the view's load logic at a chosen moment.
        /// </summary>
        public void RaiseLoaded() { Loaded(this, new RoutedEventArgs()); }
    }
}
