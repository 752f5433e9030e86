/*
 * Converter that turns a context menu into the list of items it can add, taken from the Tag of the
 * control the menu is placed on. If the placement target is already resolved, Convert sets right
 * placement and returns the AddibleItemsList of a CAEXConstraintSequenceEditor or
 * AMLContainerPartURLCollection tag, or null for any other tag. If the target is not resolved yet,
 * Convert returns null and hooks Menue_Opening. That handler repeats the same lookup when the menu
 * opens and writes the result straight into ItemsSource.
 */
using Aml.Editor.ViewModels.PropertyEditor;

using Infragistics.Controls.Menus;

using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Aml.Editor.Xaml
{
    public class OpenModeConverter : IValueConverter
    {
        #region Methods
        /// <summary>
        /// Runs on every opening. It leaves the menu untouched when the sender is not a
        /// XamContextMenu or the target is still unresolved.
        /// </summary>
        private void Menue_Opening(object sender, OpeningEventArgs e)
        {
            XamContextMenu contextMenue = sender as XamContextMenu;
            if (contextMenue == null)
            {
                return;
            }

            if (contextMenue.PlacementTargetResolved == null)
            {
                return;
            }

            contextMenue.Placement = PlacementMode.Right;
            // This cast throws if the placement target is not a Control.
            var tag = ((Control)contextMenue.PlacementTargetResolved).Tag;

            if (tag is CAEXConstraintSequenceEditor constraintSequenceEditor)
            {
                contextMenue.ItemsSource = constraintSequenceEditor.AddibleItemsList;
            }
            else if (tag is AMLContainerPartURLCollection urls)
            {
                contextMenue.ItemsSource = urls.AddibleItemsList;
            }
            else
            {
                // For any other tag, ItemsSource is assigned to itself, so the current items stay
                // in place.
                contextMenue.ItemsSource = contextMenue.ItemsSource;
            }
        }
        #endregion

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a XamContextMenu gives null.
            var oC = value as XamContextMenu;
            if (oC == null)
            {
                return null;
            }

            if (oC.PlacementTargetResolved != null)
            {
                oC.Placement = PlacementMode.Right;
                var tag = ((Control)oC.PlacementTargetResolved).Tag;

                if (tag is CAEXConstraintSequenceEditor)
                {
                    return ((CAEXConstraintSequenceEditor)tag).AddibleItemsList;
                }

                if (tag is AMLContainerPartURLCollection)
                {
                    return ((AMLContainerPartURLCollection)tag).AddibleItemsList;
                }
            }
            else
            {
                // Removing before adding keeps a single subscription even when Convert runs many
                // times for the same menu.
                oC.Opening -= Menue_Opening;
                oC.Opening += Menue_Opening;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
