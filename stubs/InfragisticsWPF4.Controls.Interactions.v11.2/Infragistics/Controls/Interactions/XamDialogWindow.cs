// Stand-in for the Infragistics WPF dialog window (Infragistics.Controls.Interactions,
// InfragisticsWPF4.Controls.Interactions.v11.2), which no served package provides: a content control placed in a
// window's panel that acts as a dialog; Close hides it. It draws nothing of its own.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Interactions")]

namespace Infragistics.Controls.Interactions
{
    public enum StartupPosition
    {
        Center,
        Manual
    }

    public class XamDialogWindow : ContentControl
    {
        public object Header { get; set; }

        public bool IsModal { get; set; }

        public StartupPosition StartupPosition { get; set; }

        public Visibility HeaderIconVisibility { get; set; }

        public Visibility CloseButtonVisibility { get; set; }

        public bool IsResizable { get; set; }

        public bool IsActive { get; set; }

        public event EventHandler Closed;

        public void Show()
        {
            Visibility = Visibility.Visible;
            IsActive = true;
        }

        public void Close()
        {
            Visibility = Visibility.Collapsed;
            IsActive = false;
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
