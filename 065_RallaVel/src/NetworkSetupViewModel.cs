using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Fenrevel.Wpf;

namespace RallaVel
{
    /// <summary>
    /// A network configuration as the network window edits it: its panels (each a whole panel
    /// image; a network file is those images back to back, see NetworkFileHelper), the network
    /// definition they share, the network's buildings and its user profiles. The network ID and
    /// the remote access login are kept in every panel's system options.
    /// </summary>
    internal class NetworkSetupViewModel : BindableBase
    {
        /// <summary>The models that can join a network: the second-generation models of the model table.</summary>
        public static readonly IReadOnlyList<string> AllowedNetworkableModels =
            new PanelModels().Where(m => m.IsGen2).Select(m => m.SoftwarePartNumber).ToList();

        /// <summary>The lowest firmware version of each networkable model that takes a network download.</summary>
        public static readonly IReadOnlyDictionary<string, decimal> AllowedNetworkableModelsMinVersion =
            AllowedNetworkableModels.ToDictionary(m => m, m => 2.0m);

        byte[] _lastSaved;

        public ObservableCollection<NetworkedPanelViewModel> PanelList { get; } = new ObservableCollection<NetworkedPanelViewModel>();
        public ObservableCollection<BuildingViewModel> Buildings { get; } = new ObservableCollection<BuildingViewModel>();
        public ObservableCollection<NetworkUserProfileWrapper> NetworkUserProfiles { get; } = new ObservableCollection<NetworkUserProfileWrapper>();

        /// <summary>The network definition every panel of the network carries.</summary>
        public PDOflash_network_definition NetworkDefinition { get; private set; } = new PDOflash_network_definition();

        byte _networkId = 1;
        public int NetworkId
        {
            get { return _networkId; }
            set
            {
                _networkId = (byte)value;
                foreach (var p in PanelList) p.Panel.PDOflash_system_options.my_network_id = _networkId;
                RaisePropertyChanged(nameof(NetworkId));
            }
        }

        string _remoteAccessUserName, _remoteAccessPassword;
        public string RemoteAccessUserName
        {
            get { return _remoteAccessUserName; }
            set
            {
                _remoteAccessUserName = value;
                foreach (var p in PanelList) p.Panel.PDOflash_system_options.remote_access_user_name = value;
                RaisePropertyChanged(nameof(RemoteAccessUserName));
            }
        }
        public string RemoteAccessPassword
        {
            get { return _remoteAccessPassword; }
            set
            {
                _remoteAccessPassword = value;
                foreach (var p in PanelList) p.Panel.PDOflash_system_options.remote_access_password = value;
                RaisePropertyChanged(nameof(RemoteAccessPassword));
            }
        }

        public void AddBuilding(int number)
        {
            Buildings.Add(new BuildingViewModel { Number = number });
        }

        /// <summary>Adds a panel as panel number panelNumber of this network, with the network's ID, login and definition.</summary>
        public void AddPanel(PDOPanel panel, int panelNumber)
        {
            panel.PDOflash_system_options.my_panel_id = (byte)panelNumber;
            Join(panel);
        }

        void Join(PDOPanel panel)
        {
            var options = panel.PDOflash_system_options;
            if (PanelList.Count == 0)
            {
                _networkId = options.my_network_id;
                _remoteAccessUserName = options.remote_access_user_name;
                _remoteAccessPassword = options.remote_access_password;
                var definition = panel.PDONetworkFlashItems.OfType<PDOflash_network_definition>().FirstOrDefault();
                if (definition != null) NetworkDefinition = definition;
                if (panel.PDOflash_user_profiles != null)
                    for (int i = 0; i < panel.PDOflash_user_profiles.it.profiles.Length; i++)
                        NetworkUserProfiles.Add(new NetworkUserProfileWrapper(i, panel.PDOflash_user_profiles, Buildings));
            }
            else
            {
                options.my_network_id = _networkId;
                options.remote_access_user_name = _remoteAccessUserName;
                options.remote_access_password = _remoteAccessPassword;
            }
            var own = panel.PDONetworkFlashItems.OfType<PDOflash_network_definition>().ToList();
            own.ForEach(d => panel.PDONetworkFlashItems.Remove(d));
            panel.PDONetworkFlashItems.Insert(0, NetworkDefinition);
            PanelList.Add(new NetworkedPanelViewModel(panel, this));
        }

        /// <summary>Puts a converted panel in the place of the panel with the same panel number.</summary>
        public void ReplacePanel(PDOPanel panel)
        {
            var old = PanelList.FirstOrDefault(p => p.PanelNumber == panel.PDOflash_system_options.my_panel_id);
            int index = old == null ? PanelList.Count : PanelList.IndexOf(old);
            if (old != null) PanelList.Remove(old);
            Join(panel);
            PanelList.Move(PanelList.Count - 1, index);
        }

        public void ReadFromFile(string filename)
        {
            using (var ms = new MemoryStream(File.ReadAllBytes(filename)))
            {
                ReadFromStream(ms);
            }
        }

        /// <summary>Reads a network image: each panel's image in turn (see NetworkFileHelper.ParseNetworkFile).</summary>
        public void ReadFromStream(MemoryStream ms)
        {
            PanelList.Clear();
            NetworkUserProfiles.Clear();
            NetworkDefinition = new PDOflash_network_definition();
            foreach (var image in NetworkFileHelper.ParseNetworkFile(ms).PanelIdToByteArray.OrderBy(p => p.Key))
            {
                var panel = new PDOPanel();
                using (var panelStream = new MemoryStream(image.Value))
                {
                    panel.ReadFromStream(panelStream);
                }
                Join(panel);
            }
        }

        /// <summary>Writes every panel's image in panel number order; audit errors throw unless saveInvalid is set.</summary>
        public void WriteToMemoryStream(MemoryStream ms, bool saveInvalid)
        {
            UpdateNetworkDefinition();
            foreach (var p in PanelList.OrderBy(p => p.PanelNumber))
            {
                p.Panel.WriteToStream(ms, saveInvalid);
            }
        }

        /// <summary>
        /// Saves the network unless it has audit errors and continueWithAuditErrors answers false.
        /// </summary>
        public void SaveToFile(string filename, Func<bool> continueWithAuditErrors)
        {
            if (AuditErrorsAllPanels().Any() && !continueWithAuditErrors())
                return;
            UpdateNetworkDefinition();
            var contents = new NetworkFileContents();
            foreach (var p in PanelList)
            {
                contents.PanelIdToByteArray.Add(p.PanelNumber, p.Panel.DeepCopyToByteArray());
            }
            NetworkFileWriter.WriteNetworkContentsToFile(contents, filename);
            UpdateLastSavedCopy();
        }

        /// <summary>
        /// Lists the network's panels in the shared network definition: in use, with their name
        /// and, for a panel with a static address, that address (the network upload reaches each
        /// panel through it).
        /// </summary>
        void UpdateNetworkDefinition()
        {
            var it = NetworkDefinition.it;
            if (it.panel_list == null) it.panel_list = new panel_defn[flash_network_definition.PanelMax];
            if (it.building_list == null) it.building_list = new building_defn[flash_network_definition.BuildingMax];
            for (int i = 0; i < it.panel_list.Length; i++)
                it.panel_list[i].flags &= ~panel_defn.Enum_flags.NW_PANEL_IN_USE_FLAG;
            foreach (var p in PanelList.Where(p => p.PanelNumber >= 1 && p.PanelNumber <= flash_network_definition.PanelMax))
            {
                var entry = it.panel_list[p.PanelNumber - 1];
                entry.flags |= panel_defn.Enum_flags.NW_PANEL_IN_USE_FLAG;
                entry.panel_name = p.NetworkPanelName;
                var ethernet = p.PDOflash_ethernet_id;
                entry.local_ip_copy = ethernet != null && ethernet.StaticIP ? ethernet.it.ethernet_options.local_ip_address : 0;
                it.panel_list[p.PanelNumber - 1] = entry;
            }
            for (int i = 0; i < Buildings.Count && i < it.building_list.Length; i++)
                it.building_list[i].flags = 1; // in use (067: NetworkBuildingFlags.NetworkBuildingInUse)
            NetworkDefinition.it = it;
        }

        /// <summary>Every panel's audit errors, each prefixed with its panel number.</summary>
        public AuditErrors AuditErrorsAllPanels()
        {
            var errors = new AuditErrors();
            foreach (var p in PanelList)
            {
                try
                {
                    p.Panel.AuditPanel(this);
                }
                catch (AuditException ex)
                {
                    errors.AddRange(ex.AuditErrors.Select(n => string.Format("Panel {0}. {1}", p.PanelNumber, n)));
                }
            }
            return errors;
        }

        byte[] ToByteArray()
        {
            using (var ms = new MemoryStream())
            {
                WriteToMemoryStream(ms, true);
                return ms.ToArray();
            }
        }

        public void UpdateLastSavedCopy()
        {
            _lastSaved = ToByteArray();
        }

        /// <summary>True when nothing changed since the last save (or load).</summary>
        public bool IsByteArrayEqual()
        {
            return _lastSaved != null && _lastSaved.SequenceEqual(ToByteArray());
        }

        public NetworkSetupViewModel Clone()
        {
            var clone = new NetworkSetupViewModel();
            using (var ms = new MemoryStream())
            {
                WriteToMemoryStream(ms, true);
                ms.Position = 0;
                clone.ReadFromStream(ms);
            }
            foreach (var b in Buildings) clone.AddBuilding(b.Number);
            return clone;
        }
    }
}
