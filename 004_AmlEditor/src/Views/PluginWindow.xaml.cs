/*
 * Hosts a plugin's UI element inside a docking content pane. The constructor rejects views that
 * are not UI elements or already have a visual parent, then adds the element to the grid, keeps
 * the view, listens to its property changes and sets the pane icon. Later IsActive and PaneImage
 * changes bring the pane into view or rebuild the icon, and UnloadPlugin removes the element from
 * the grid.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Aml.Editor.Plugin.Contracts;
using Aml.Toolkit.XamlClasses;
using Infragistics.Windows.DockManager;
using Infragistics.Windows.Editors;

namespace Aml.Editor.Views;

public partial class PluginWindow : ContentPane
{
    /// <summary>
    /// The constructor assigns this only after the element was added to the grid, so it stays null
    /// for a rejected view.
    /// </summary>
    public IAMLEditorView Plugin { get; set; }

    public void UnloadPlugin()
    {
        ContentGrid.Children.Remove(this.Plugin as UIElement);
    }

    void PluginPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(this.Plugin.IsActive):
                if (this.Plugin.IsActive)
                {
                    // Deferred at Background priority so bringing the pane into view runs after
                    // pending layout and input work on the UI thread.
                    this.Dispatcher?.BeginInvoke(DispatcherPriority.Background, new Action(this.BringIntoView));
                }
                break;
            case nameof(this.Plugin.PaneImage):
                // BeginInit and EndInit bracket the settings so the source is decoded once, as a
                // 16 by 16 icon, from the new image's URI or from the packaged plug icon when
                // PaneImage is null.
                var imageSource = new BitmapImage();
                imageSource.BeginInit();
                imageSource.UriSource = this.Plugin.PaneImage != null ? this.Plugin.PaneImage.UriSource : new Uri(@"/AMLEditor;component/Resources/plug.png", UriKind.Relative);
                imageSource.DecodePixelHeight = 16;
                imageSource.DecodePixelWidth = 16;
                imageSource.EndInit();
                Image = imageSource;
                break;
        }
    }

    public PluginWindow()
    {
        InitializeComponent();
    }

    public PluginWindow(IAMLEditorView view)
        : this()
    {
        if (view is not UIElement uiElement)
        {
            MessageBox.Show("PlugIn " + view.DisplayName + " exports no UI control");
        }
        else
        {
            //check if the plugin is not already been inserted in the visual tree
            if (VisualTreeUtilities.FindParent((FrameworkElement)uiElement, e => true) != null)
            {
                MessageBox.Show("PlugIn " + view.DisplayName + " is already inserted in the Visual tree.");
                return;
            }

            try
            {
                this.ContentGrid.Children.Add(uiElement);
                this.Plugin = view;
                var notifyPropertyChanged = this.Plugin as INotifyPropertyChanged;
                if (notifyPropertyChanged != null)
                {
                    // The weak event manager keeps the plugin's event from holding this pane
                    // alive, and an empty property name delivers every property change to the
                    // handler.
                    PropertyChangedEventManager.AddHandler(notifyPropertyChanged, this.PluginPropertyChanged, string.Empty);
                }

                //set pluginWindow Image
                var contentPlugIn = view as IAMLPluginView;

                // A pane image from an IAMLPluginView is used as it is; any other view gets a
                // freshly decoded 16 by 16 copy of its image, or the default icon.
                if (contentPlugIn != null && contentPlugIn.PaneImage != null)
                {
                    this.Image = contentPlugIn.PaneImage;
                }
                else
                {
                    var imageSource = new BitmapImage();
                    imageSource.BeginInit();
                    imageSource.UriSource = view.PaneImage != null ? view.PaneImage.UriSource : new Uri(@"/AMLEditor;component/Resources/plug.png", UriKind.Relative);
                    imageSource.DecodePixelHeight = 16;
                    imageSource.DecodePixelWidth = 16;
                    imageSource.EndInit();
                    Image = imageSource;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("AutomationML editor cannot add the PlugIn " + view.DisplayName + " to the PlugIn pane.");
            }
        }
    }
}
