/*
 * Opens a header editor window for a CAEX object, with its own header view model as DataContext
 * and a title of the object's tag name plus " - Header". When loaded, the window is placed at the
 * mouse position, passed to the screen check and converted from device pixels to WPF units.
 */
using System.Windows;
using System.Windows.Media;
using Aml.Editor.ViewModels;
using Aml.Editor.Views.Dialogs;
using Aml.Engine.CAEX;
using MahApps.Metro.Controls;

namespace Aml.Editor.Views
{
    /// <summary>
    /// Interaction logic for HeaderEditor.
    /// </summary>
    public partial class HeaderEditor : MetroWindow
    {
        public HeaderEditor(CAEXBasicObject caexObject)
        {
            InitializeComponent();
            var headerEditorViewModel = new CAEXHeaderEditorViewModel(MainViewModel.Instance, caexObject);
            this.DataContext = headerEditorViewModel;
            headerEditorViewModel.IsEnabled = true;
           
            headerEditorViewModel.Name = caexObject.TagName + " - Header";
            this.Title = headerEditorViewModel.Name;
            Loaded += HeaderEditor_Loaded;
        }

        private void MoveBottomRightEdgeOfWindowToMousePosition()
        {
            // A presentation source exists only once the window is shown, which is why this runs
            // from the Loaded handler; without a composition target the window is left where it
            // is.
            var source = PresentationSource.FromVisual(this);

            Matrix? transformToDevice = null;
            if (source?.CompositionTarget != null)
            {
                transformToDevice = source.CompositionTarget.TransformFromDevice;
            }

            if (transformToDevice != null)
            {
                var matrix = transformToDevice.Value;
                var mousePoint = PasteSpecialDialog.GetMousePosition();
                // The mouse point goes into Left and Top first, so the screen check sees the
                // window at that spot, with 200 units added to its width and height.
                this.Left = mousePoint.X;
                this.Top = mousePoint.Y;
                ScreenOperations.IsWindowOnAnyScreen(this, this.ActualWidth + 200, this.ActualHeight + 200, true);

                Point point = new Point(Left, Top);
                // TransformFromDevice turns device pixels into device-independent units; at 150%
                // scaling a point of (300, 150) becomes (200, 100).
                point = matrix.Transform(point);
                this.Left = point.X;
                this.Top = point.Y;
            }
        }

        private void HeaderEditor_Loaded(object sender, RoutedEventArgs e)
        {
            MoveBottomRightEdgeOfWindowToMousePosition();
        }
    }
}
