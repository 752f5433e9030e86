/*
 * Thin WPF control subclasses, several of them with a Dispose that only releases content:
 * PFXButton drops its Content, and PFXListBox and PFXTreeViewItem clear their items. PFXLabel adds
 * a TextWrapping property that takes effect through a shared template, picked by the label's own
 * template selector. PFXTreeViewItem adds image, in-place error and permission properties.
 * PFXUIElementHelper only stores command texts on elements for other code to read.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// The PFX controls are the WPF controls with the product's look; they are disposed by the
    /// dialogs that create them, which only lets go of their content.
    /// </summary>
    public partial class PFXButton : Button, IDisposable
    {
        public void Dispose()
        {
            // Dispose only drops the content; the button stays usable and can be given new
            // content.
            Content = null;
        }
    }

    /// <summary>
    /// A button whose content is an image (Restore defaults in the column chooser).
    /// </summary>
    public class PFXImageButton : PFXButton
    {
        public string CommandName { get; set; }
    }

    public class PFXListBox : ListBox, IDisposable
    {
        public void Dispose()
        {
            // Items.Clear is allowed only when no ItemsSource is set; when one is set, the items
            // are left to their source.
            if (ItemsSource == null)
            {
                Items.Clear();
            }
        }
    }

    public class PFXTextBlock : TextBlock
    {
    }

    public class PFXLabel : Label
    {
        /// <summary>
        /// NoWrap by default, so a label shows its text in the usual way until a wrapping mode is
        /// set.
        /// </summary>
        public static readonly DependencyProperty TextWrappingProperty =
            DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(PFXLabel), new PropertyMetadata(TextWrapping.NoWrap));

        /// <summary>
        /// One template serves every PFXLabel; each label's text reads that label's own
        /// TextWrapping through the ancestor binding below.
        /// </summary>
        private static readonly DataTemplate WrappingText = CreateWrappingText();

        public PFXLabel()
        {
            ContentTemplateSelector = new WrappingTextSelector();
        }

        /// <summary>Wrapping of a text content; other than NoWrap, the text is shown in a wrapping TextBlock.</summary>
        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }

        private static DataTemplate CreateWrappingText()
        {
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            // An empty Binding takes the DataContext, which in the content presenter is the
            // label's string content.
            text.SetBinding(TextBlock.TextProperty, new Binding());
            // The binding goes to the nearest PFXLabel ancestor, so a later change of the label's
            // TextWrapping reaches the shown text.
            text.SetBinding(TextBlock.TextWrappingProperty, new Binding("TextWrapping") { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(PFXLabel), 1) });
            return new DataTemplate { VisualTree = text };
        }

        private sealed class WrappingTextSelector : DataTemplateSelector
        {
            public override DataTemplate SelectTemplate(object item, DependencyObject container)
            {
                // The container is the label's content presenter, whose TemplatedParent is the
                // label. Returning null leaves non-string content, or a label set to NoWrap, to
                // the default presentation. With the wrapping template a plain TextBlock shows the
                // text, so an underscore in it is not an access key.
                PFXLabel label = ((FrameworkElement)container).TemplatedParent as PFXLabel;
                return item is string && label != null && label.TextWrapping != TextWrapping.NoWrap ? WrappingText : null;
            }
        }
    }

    public class PFXCheckBox : CheckBox
    {
    }

    public class PFXTextBox : TextBox
    {
    }

    public class PFXProgressBar : ProgressBar
    {
    }

    public class PFXComboBox : ComboBox
    {
    }

    public class PFXRadioButton : RadioButton
    {
    }

    public class PFXExpander : Expander
    {
    }

    public class PFXHyperlink : Hyperlink
    {
    }

    public class PFXTreeView : TreeView
    {
    }

    /// <summary>
    /// A tree item with an image, rename/add-new permissions and an in-place error marker.
    /// </summary>
    public class PFXTreeViewItem : TreeViewItem, IDisposable
    {
        /// <summary>
        /// Registered without metadata, so the defaults are null, false and null.
        /// </summary>
        public static readonly DependencyProperty BitmapImageSourceProperty =
            DependencyProperty.Register("BitmapImageSource", typeof(ImageSource), typeof(PFXTreeViewItem));
        public static readonly DependencyProperty ShowInplaceErrorProperty =
            DependencyProperty.Register("ShowInplaceError", typeof(bool), typeof(PFXTreeViewItem));
        public static readonly DependencyProperty InplaceErrorMessageProperty =
            DependencyProperty.Register("InplaceErrorMessage", typeof(string), typeof(PFXTreeViewItem));

        public ImageSource BitmapImageSource
        {
            get { return (ImageSource)GetValue(BitmapImageSourceProperty); }
            set { SetValue(BitmapImageSourceProperty, value); }
        }

        public bool ShowInplaceError
        {
            get { return (bool)GetValue(ShowInplaceErrorProperty); }
            set { SetValue(ShowInplaceErrorProperty, value); }
        }

        public string InplaceErrorMessage
        {
            get { return (string)GetValue(InplaceErrorMessageProperty); }
            set { SetValue(InplaceErrorMessageProperty, value); }
        }

        /// <summary>
        /// Plain CLR properties that make no change notification.
        /// </summary>
        public bool CanRename { get; set; }

        public bool CanAddNew { get; set; }

        public void Dispose()
        {
            // As in PFXListBox, items are cleared only when they did not come from an ItemsSource.
            if (ItemsSource == null)
            {
                Items.Clear();
            }
        }
    }

    /// <summary>
    /// Attached texts for commands: the text a command shows and the command whose key binding a
    /// tooltip or a key binding names.
    /// </summary>
    public static class PFXUIElementHelper
    {
        /// <summary>
        /// There is no metadata or callback, so these attached strings are only stored, default to
        /// null and have an effect only through code that reads them.
        /// </summary>
        public static readonly DependencyProperty PFXCommandDisplayTextProperty =
            DependencyProperty.RegisterAttached("PFXCommandDisplayText", typeof(string), typeof(PFXUIElementHelper));
        public static readonly DependencyProperty PFXKeyBindingCommandNameProperty =
            DependencyProperty.RegisterAttached("PFXKeyBindingCommandName", typeof(string), typeof(PFXUIElementHelper));
        public static readonly DependencyProperty PFXToolTipKeyBindingCommandNameProperty =
            DependencyProperty.RegisterAttached("PFXToolTipKeyBindingCommandName", typeof(string), typeof(PFXUIElementHelper));

        public static string GetPFXCommandDisplayText(DependencyObject element) { return (string)element.GetValue(PFXCommandDisplayTextProperty); }
        public static void SetPFXCommandDisplayText(DependencyObject element, string value) { element.SetValue(PFXCommandDisplayTextProperty, value); }
        public static string GetPFXKeyBindingCommandName(DependencyObject element) { return (string)element.GetValue(PFXKeyBindingCommandNameProperty); }
        public static void SetPFXKeyBindingCommandName(DependencyObject element, string value) { element.SetValue(PFXKeyBindingCommandNameProperty, value); }
        public static string GetPFXToolTipKeyBindingCommandName(DependencyObject element) { return (string)element.GetValue(PFXToolTipKeyBindingCommandNameProperty); }
        public static void SetPFXToolTipKeyBindingCommandName(DependencyObject element, string value) { element.SetValue(PFXToolTipKeyBindingCommandNameProperty, value); }
    }
}
