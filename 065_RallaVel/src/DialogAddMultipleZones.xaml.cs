/*
 * Names and styles the first unused zones of the panel, in ZoneData order. The panel property must
 * be set before OK is clicked.
 */
using System;
using System.Linq;
using System.Windows;

namespace RallaVel
{
    /// <summary>
    /// Adds several zones at once: the next unused zones of the panel get the name (with their number) and style.
    /// </summary>
    internal partial class DialogAddMultipleZones : Window
    {
        public PDOPanel panel { get; set; }

        public DialogAddMultipleZones()
        {
            InitializeComponent();
            // Every style is offered and the first is preselected, so the cast of SelectedItem at
            // OK always has a value.
            comboStyle.ItemsSource = Enum.GetValues(typeof(zone.EnumStyle));
            comboStyle.SelectedIndex = 0;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (!int.TryParse(txtCount.Text, out int count) || count < 1)
            {
                MessageBox.Show(this, "Enter the number of zones to add.");
                return;
            }
            var free = panel.ZoneData.Where(z => !z.IsZoneUsed).Take(count).ToList();
            // Too few free zones refuses the whole add, and no zone is changed.
            if (free.Count < count)
            {
                MessageBox.Show(this, "The panel has only " + free.Count + " unused zones.");
                return;
            }
            foreach (var z in free)
            {
                // For example, a name of Door on zone 7 gives Door 7.
                z.name = txtName.Text + " " + z.Number;
                z.style = (zone.EnumStyle)comboStyle.SelectedItem;
            }
            DialogResult = true;
        }
    }
}
