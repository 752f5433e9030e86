/*
 * Builds the address list offered for IP autocomplete. It merges saved settings, the URIs of IP
 * transfers ordered newest first, and the panel's fixed private address. Addresses the user enters
 * go to the front and are also tracked apart from the rest. On save, transfer-derived addresses
 * are dropped unless the user entered them.
 */
using RallaVel.Properties;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace RallaVel
{
    class IPAutoCompleteHelper
    {
        const string PANEL_PRIVATE_IP = "169.254.150.70";

        /// <summary>
        /// _ips is the merged list handed out by GetIPs; _ipsAdded records user entries;
        /// _ipsLoadedFromTransfers records what came from transfer history.
        /// </summary>
        List<string> _ips = new List<string>();
        List<string> _ipsAdded = new List<string>();
        List<string> _ipsLoadedFromTransfers = new List<string>();

        public IPAutoCompleteHelper()
        {
            LoadIPsFromConfig();
            LoadIPsFromTransfers();
            _ips.Add(PANEL_PRIVATE_IP);

            // Distinct keeps first occurrences in order: config entries, then transfers, then the
            // private address.
            _ips = _ips.Distinct().ToList();
        }

        public List<string> GetIPs()
        {
            // Returns the live list, so later AddIP or RemoveIP calls show through it.
            return _ips;
        }

        public void AddIP(string ip)
        {
            ip = (ip ?? string.Empty).Trim();

            if (!string.IsNullOrEmpty(ip))
            {
                // Repeated entries pile up here; SaveToStorage removes the duplicates.
                _ipsAdded.Insert(0, ip);

                if (!_ips.Contains(ip))
                    _ips.Insert(0, ip);
            }
        }

        public void RemoveIP(string ip)
        {
            // Only _ips changes, so an address added this session is still saved after removal.
            _ips.Remove(ip);
        }

        public void SaveToStorage()
        {
            // Example: _ips [A,T], transfers [T], added [T] gives [A], then [A,T], so T is kept
            // only because the user entered it.
            var ipsToSave = new List<string>(_ips.Distinct());

            //remove the ips we loaded
            ipsToSave.RemoveAll(n => _ipsLoadedFromTransfers.Contains(n));

            //readd the ips we added
            ipsToSave.AddRange(_ipsAdded);

            //remove any empty items
            ipsToSave.RemoveAll(n => string.IsNullOrWhiteSpace(n));

            //trim all
            ipsToSave = ipsToSave.Select(n => n.Trim()).ToList();

            //remove duplicates
            ipsToSave = ipsToSave.Distinct().ToList();

            //update settings
            var collection = new StringCollection();
            collection.AddRange(ipsToSave.ToArray());

            Settings.Default.AutoCompleteIPs = collection;
            Settings.Default.Save();
        }

        void LoadIPsFromConfig()
        {
            if (Settings.Default.AutoCompleteIPs != null)
            {
                foreach (var item in Settings.Default.AutoCompleteIPs)
                    _ips.Add(item);
            }
        }

        void LoadIPsFromTransfers()
        {
            // Only IP-medium transfers count, newest completion first, with duplicate URIs
            // collapsed.
            _ipsLoadedFromTransfers = App.Current.PDOTransfers
                .Where(n => n.TransferMedium == PDOTransfer.EnumMedium.IP)
                .OrderByDescending(n => n.DateTimeCompletion)
                .Select(n => n.URI)
                .Distinct()
                .ToList();

            _ips.AddRange(_ipsLoadedFromTransfers);
        }
    }
}
