/*
 * Keeps a pop-up list of suggestions under a text box. Each text change asks DataProvider for
 * matching items and shows them, and a mouse-up or Enter in the list writes the selected item's
 * display text back into the box and closes the pop-up; the _settingText flag keeps these two
 * paths apart.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Controls
{
    /// <summary>
    /// Offers the DataProvider's items that match a text box's text in a list below it; picking one puts its
    /// display text into the box and leaves it selected in <see cref="_listBox"/>.
    /// </summary>
    public class AutoCompleteManager<T>
    {
        private readonly TextBox _textBox;
        private readonly Popup _popup;
        internal readonly ListBox _listBox;
        private bool _settingText;

        public AutoCompleteManager(TextBox textBox)
        {
            _textBox = textBox;
            _listBox = new ListBox();
            // With StaysOpen false, WPF closes the pop-up when a click lands outside it.
            _popup = new Popup { Child = _listBox, PlacementTarget = textBox, Placement = PlacementMode.Bottom, StaysOpen = false };
            _textBox.TextChanged += (s, e) => UpdateSuggestions();
            _listBox.MouseUp += (s, e) => Pick();
            _listBox.KeyDown += (s, e) => { if (e.Key == Key.Enter) Pick(); };
        }

        public IAutoCompleteDataProvider<T> DataProvider { get; set; }

        private void UpdateSuggestions()
        {
            // Pick's own write to Text raises TextChanged; this flag stops that write from
            // refilling and reopening the list.
            if (_settingText || DataProvider == null)
            {
                return;
            }

            var items = DataProvider.GetItems(_textBox.Text).ToList();
            _listBox.SelectedItem = null;
            _listBox.ItemsSource = items;
            _listBox.DisplayMemberPath = null;
            _listBox.ItemTemplate = null;
            _popup.IsOpen = items.Count > 0 && _textBox.IsKeyboardFocusWithin;
        }

        private void Pick()
        {
            // A null selection only closes the pop-up.
            if (_listBox.SelectedItem is T)
            {
                _settingText = true;
                _textBox.Text = DataProvider.GetDisplayText((T)_listBox.SelectedItem);
                _settingText = false;
            }
            _popup.IsOpen = false;
        }
    }
}
