/*
 * A zoom dialog that closes when its view model reports IsClosed and sends the numeric editor's
 * value to ZoomFactor. The DataContext and the close handler are set up before
 * InitializeComponent, so the bindings already find the view model when the controls are created.
 */
using Aml.Editor.ViewModels.CAEXEditors;
using MahApps.Metro.Controls;
using System;
using System.ComponentModel;
using System.Windows;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    /// Dialog to set the zoom factor.
    /// </summary>
    public partial class ZoomMode : MetroWindow
    {
        #region Constructors

        public ZoomMode(ZoomViewModel zvm)
        {
            DataContext = zvm;

            PropertyChangedEventManager.AddHandler(zvm, ViewModelPropertyChanged, "IsClosed");

            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsClosed")
            {
                Close();
            }
        }

        private void XamNumericEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ((ZoomViewModel)DataContext).ZoomFactor = Convert.ToInt32(e.NewValue);
        }

        #endregion Methods
    }
}
