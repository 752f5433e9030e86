/*
 * Merges the zone lists of several panels into one observable list. Each added panel's ZoneData
 * items are copied in, and that list's change events are forwarded so this collection follows it
 * until the panel is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections.ObjectModel;
using System.Security.Cryptography;

using Fenrevel.Core.Common;

using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    internal class CompositeZoneCollection : ObservableCollection<ZoneWrapper>
    {
        /// <summary>
        /// Panels whose ZoneData is mirrored here; the Reset handler rebuilds from all of them.
        /// </summary>
        private HashSet<PDOPanel> _panels = new HashSet<PDOPanel>();

        public CompositeZoneCollection()
        {
        }

        public void AddPanel(PDOPanel panel)
        {
            _panels.Add(panel);
            var zones = panel.ZoneData;
            zones.CollectionChanged += OnSubCollectionChanged;
            AddItems(zones);
        }

        public void RemovePanel(PDOPanel panel)
        {
            if (_panels.Contains(panel))
            {
                // Remove takes out the first equal item, so each zone of this panel is removed
                // once.
                RemoveItems(panel.ZoneData);
                panel.ZoneData.CollectionChanged -= OnSubCollectionChanged;
                _panels.Remove(panel);
            }
        }

        private void AddItems(IEnumerable<ZoneWrapper> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        private void RemoveItems(IEnumerable<ZoneWrapper> items)
        {
            foreach (var item in items)
            {
                Remove(item);
            }
        }

        private void OnSubCollectionChanged(object source, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            // Only Reset, Add and Remove change this collection.
            switch (args.Action)
            {
                // A Reset carries no old items, so the whole list is cleared and refilled from
                // every tracked panel.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    Clear();
                    foreach (var panel in _panels)
                    {
                        AddItems(panel.ZoneData);
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    AddItems(args.NewItems.Cast<ZoneWrapper>());
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    RemoveItems(args.OldItems.Cast<ZoneWrapper>());
                    break;
            }
        }
    }
}
