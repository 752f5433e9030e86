// Stand-in for the Infragistics WPF v11.2 editors' event arguments (Infragistics.Windows.Editors.Events), which
// no served package provides.
using System.Windows;

namespace Infragistics.Windows.Editors.Events
{
    /// <summary>
    /// Carry the editor and the flags that ValueEditor reads back after raising each edit-mode
    /// event.
    /// </summary>
    public class EditModeStartingEventArgs : RoutedEventArgs
    {
        public EditModeStartingEventArgs(ValueEditor editor)
        {
            Editor = editor;
        }

        public ValueEditor Editor { get; private set; }

        public bool Cancel { get; set; }
    }

    public class EditModeStartedEventArgs : RoutedEventArgs
    {
        public EditModeStartedEventArgs(ValueEditor editor)
        {
            Editor = editor;
        }

        public ValueEditor Editor { get; private set; }
    }

    public class EditModeEndingEventArgs : RoutedEventArgs
    {
        public EditModeEndingEventArgs(ValueEditor editor)
        {
            Editor = editor;
        }

        public ValueEditor Editor { get; private set; }

        public bool Cancel { get; set; }

        public bool AcceptChanges { get; set; }
    }

    public class EditModeEndedEventArgs : RoutedEventArgs
    {
        public EditModeEndedEventArgs(ValueEditor editor)
        {
            Editor = editor;
        }

        public ValueEditor Editor { get; private set; }

        public bool ChangesAccepted { get; set; }
    }
}
