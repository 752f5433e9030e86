/*
 * Connects the dialer, IP dialer and e-mail reporting records to the grids through the PF model
 * classes. FlashRecordModel turns a marshalled struct into such a model, and back again, by
 * passing its bytes through a MemoryStream. Each record's partial class builds its model on first
 * use and, once a model exists, copies it back into the struct in WriteStruct before the base
 * write, so edits made through the wrapper rows reach the saved record. The rows edit the model's
 * table entries in place and raise change notifications. The dialer's account panel masks and the
 * network IP dialer masks live in separate mask records instead, which are created and added to
 * the panel when first needed. ReportingAccountList gives the grids one filtered view over a fixed
 * list of rows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using PF = Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel
{
    /// <summary>
    /// A record's fields as 067's record class of the same layout holds them: read from the
    /// record's marshalled bytes, and written back into them before the record is saved.
    /// </summary>
    internal static class FlashRecordModel
    {
        /// <summary>How many accounts a panel of the first generation starts with (the IP reporting form shows five on such panels).</summary>
        public const int Gen1ReportingAccounts = 5;

        /// <summary>
        /// The struct is marshalled to bytes and the model deserializes them, so the model's layout
        /// must match T's layout byte for byte. The stream is rewound after writing so that
        /// Deserialize starts at the first byte.
        /// </summary>
        public static TModel Read<T, TModel>(T record) where T : struct where TModel : PF.IFlashSerializable, new()
        {
            using (var ms = new MemoryStream())
            {
                PDOPanel.WriteStruct(record, ms, typeof(T));
                ms.Position = 0;
                var model = new TModel();
                model.Deserialize(ms);
                return model;
            }
        }

        /// <summary>
        /// Works the reverse way from Read: the model serializes into a fresh stream and a new T is
        /// unmarshalled from its start. Callers assign the returned value over the record's it.
        /// </summary>
        public static T Write<T>(PF.IFlashSerializable model) where T : struct
        {
            using (var ms = new MemoryStream())
            {
                model.Serialize(ms);
                ms.Position = 0;
                return (T)PDOPanel.ReadStruct(ms, typeof(T));
            }
        }
    }

    /// <summary>A grid row that raises change notifications for the properties it sets.</summary>
    internal abstract class ReportingRow : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a setter's bare Changed()
        /// notifies for that property.
        /// </summary>
        protected void Changed([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>One of the dialer's reporting accounts (067's DialerTableEntry), with its MC-1000 panels from the dialer account panel mask.</summary>
    internal class ReportingAccountWrapper : ReportingRow, IReportingEntryWrapper
    {
        readonly PDOflash_dialer _dialer;
        readonly PF.DialerTableEntry _entry;

        public ReportingAccountWrapper(PDOflash_dialer dialer, int index)
        {
            _dialer = dialer;
            Index = index;
            // Reading Model here builds the dialer's model if it does not exist yet. The row then
            // edits this entry in place, and the edits reach the record when the dialer is
            // written.
            _entry = dialer.Model.DialerTables[index];
        }

        public int Index { get; }

        public bool IsAccountInUse
        {
            get { return (_entry.Flags & PF.DialerTableEntryFlags.AccountInUseFlag) != 0; }
            // Only the in-use flag is set or cleared; the entry's other flag bits are kept.
            set { _entry.Flags = value ? _entry.Flags | PF.DialerTableEntryFlags.AccountInUseFlag : _entry.Flags & ~PF.DialerTableEntryFlags.AccountInUseFlag; Changed(); }
        }

        public string PrimaryPhoneNumber
        {
            get { return _entry.PrimaryTarget.PhoneNumber; }
            set { _entry.PrimaryTarget.PhoneNumber = value; Changed(); }
        }

        public string PrimaryReportAccountId
        {
            get { return _entry.PrimaryTarget.PrimaryReportAccountId; }
            set { _entry.PrimaryTarget.PrimaryReportAccountId = value; Changed(); }
        }

        public string SecondaryPhoneNumber
        {
            get { return _entry.SecondaryTarget.PhoneNumber; }
            set { _entry.SecondaryTarget.PhoneNumber = value; Changed(); }
        }

        public string SecondaryReportAccountId
        {
            get { return _entry.SecondaryTarget.PrimaryReportAccountId; }
            set { _entry.SecondaryTarget.PrimaryReportAccountId = value; Changed(); }
        }

        /// <summary>Panel IDs 1 to 64 as bits 0 to 63: the first eight bytes of the account's entry in the dialer account panel mask.</summary>
        public ulong PanelMask
        {
            get
            {
                // With no panel, or no mask record, the mask reads as 0 (no panels) and nothing is
                // created.
                var mask = _dialer.Panel?.PDOflash_network_dialer_panel_mask;
                // BitConverter reads the eight bytes in machine byte order; on little-endian
                // machines panel ID 1 is bit 0 of the first byte and panel ID 9 is bit 0 of the
                // second. For example, panels 1 and 3 read as 0x5.
                return mask == null ? 0 : System.BitConverter.ToUInt64(mask.it.panel_mask[Index].panel_assignments, 0);
            }
            set
            {
                var panel = _dialer.Panel;
                // Unlike the getter, this needs the dialer to belong to a panel. The mask record
                // is created and added to the panel's items only on the first write.
                if (panel.PDOflash_network_dialer_panel_mask == null)
                {
                    panel.PDOflash_network_dialer_panel_mask = new PDOflash_network_dialer_panel_mask();
                    panel.PDOFlashItems.Add(panel.PDOflash_network_dialer_panel_mask);
                }
                // Only the first eight bytes of the entry's assignments are overwritten; any bytes
                // after them keep their value.
                System.BitConverter.GetBytes(value).CopyTo(panel.PDOflash_network_dialer_panel_mask.it.panel_mask[Index].panel_assignments, 0);
                Changed();
            }
        }
    }

    /// <summary>One of the IP dialer's reporting accounts (067's IPDialerTableEntry) with its primary and secondary receiver.</summary>
    internal class IPReportingEntryWrapper : ReportingRow, IReportingEntryWrapper
    {
        readonly PDOflash_ip_dialer _dialer;
        readonly PF.IPDialerTableEntry _entry;

        public IPReportingEntryWrapper(PDOflash_ip_dialer dialer, int index)
        {
            _dialer = dialer;
            Index = index;
            // As with the dialer rows, this builds the IP dialer's model on first use, and the row
            // edits the fetched entry in place.
            _entry = dialer.Model.IPDialerTables[index];
        }

        public int Index { get; }
        /// <summary>
        /// Targets 0 and 1 are the primary and secondary receivers, and both are looked up in the
        /// entry on each use.
        /// </summary>
        PF.IPDialerTarget Primary => _entry.IPDialerTargets[0];
        PF.IPDialerTarget Secondary => _entry.IPDialerTargets[1];

        public bool IsAccountInUse
        {
            get { return (_entry.Flags & PF.IPDialerTableEntryFlags.AccountInUseFlag) != 0; }
            set { _entry.Flags = value ? _entry.Flags | PF.IPDialerTableEntryFlags.AccountInUseFlag : _entry.Flags & ~PF.IPDialerTableEntryFlags.AccountInUseFlag; Changed(); }
        }

        public ulong PanelMask
        {
            get { return _entry.PanelMask; }
            // Unlike a dialer account, an IP account keeps its panel mask in its own entry, so the
            // mask is saved with the IP dialer record.
            set { _entry.PanelMask = value; Changed(); }
        }

        /// <summary>
        /// The account ID the shared interface asks for is the account number, which both targets
        /// hold.
        /// </summary>
        public string PrimaryReportAccountId => AccountNumber;

        public string AccountNumber
        {
            get { return Primary.ReportingAccountId; }
            // The number is written to both targets so the secondary matches the primary, while
            // the getter reads the primary only; the format below works the same way.
            set { Primary.ReportingAccountId = value; Secondary.ReportingAccountId = value; Changed(); }
        }

        public PF.IPDialerTargetFormat ReportingFormat
        {
            get { return Primary.TargetFormat; }
            set { Primary.TargetFormat = value; Secondary.TargetFormat = value; Changed(); }
        }

        public ushort SupervisionTime
        {
            get { return Primary.SupervisionInterval; }
            // The supervision time is set on the primary target only; there is no secondary
            // counterpart.
            set { Primary.SupervisionInterval = value; Changed(); }
        }

        public string PrimaryIPAddress
        {
            get { return Primary.ReceiverStaticIP.ToString(); }
            // IPAddress.Parse throws on text that is not an IP address, so the target keeps its
            // old address and no notification is raised.
            set { Primary.ReceiverStaticIP = IPAddress.Parse(value); Changed(); }
        }

        public ushort PrimaryPort
        {
            get { return Primary.UdpPortNumber; }
            set { Primary.UdpPortNumber = value; Changed(); }
        }

        public PF.IPDialerTargetProtocol PrimaryProtocol
        {
            get { return Primary.TargetProtocol; }
            set { Primary.TargetProtocol = value; Changed(); }
        }

        public string PrimaryAccountPrefix
        {
            get { return Primary.AccountPrefix; }
            set { Primary.AccountPrefix = value; Changed(); }
        }

        public PF.IPDialerTargetEncryption PrimaryEncryptionEnabled
        {
            get { return Primary.TargetEncryption; }
            set { Primary.TargetEncryption = value; Changed(); }
        }

        public string PrimaryEncryptionKey
        {
            get { return Primary.EncryptionKey; }
            set { Primary.EncryptionKey = value; Changed(); }
        }

        public string PrimaryReceiverNumber
        {
            get { return Primary.ReceiverNumber; }
            set { Primary.ReceiverNumber = value; Changed(); }
        }

        public string SecondaryIPAddress
        {
            get { return Secondary.ReceiverStaticIP.ToString(); }
            // As with the primary, unparseable text throws before anything changes.
            set { Secondary.ReceiverStaticIP = IPAddress.Parse(value); Changed(); }
        }

        public ushort SecondaryPort
        {
            get { return Secondary.UdpPortNumber; }
            set { Secondary.UdpPortNumber = value; Changed(); }
        }

        public PF.IPDialerTargetProtocol SecondaryProtocol
        {
            get { return Secondary.TargetProtocol; }
            set { Secondary.TargetProtocol = value; Changed(); }
        }

        public string SecondaryAccountPrefix
        {
            get { return Secondary.AccountPrefix; }
            set { Secondary.AccountPrefix = value; Changed(); }
        }

        public PF.IPDialerTargetEncryption SecondaryEncryptionEnabled
        {
            get { return Secondary.TargetEncryption; }
            set { Secondary.TargetEncryption = value; Changed(); }
        }

        public string SecondaryEncryptionKey
        {
            get { return Secondary.EncryptionKey; }
            set { Secondary.EncryptionKey = value; Changed(); }
        }

        public string SecondaryReceiverNumber
        {
            get { return Secondary.ReceiverNumber; }
            set { Secondary.ReceiverNumber = value; Changed(); }
        }

        /// <summary>
        /// Built once, on the first read after the panel is in a network view. It is not rebuilt if
        /// the network's panel list changes later.
        /// </summary>
        NetworkReportingAccountPanelCollection _networkPanels;

        /// <summary>
        /// The panels of the network this panel is edited in, each selected when its bit is set in
        /// the account's entry of the network IP dialer panel mask (panel number n is bit n - 1);
        /// a change of selection is written back there.
        /// </summary>
        public NetworkReportingAccountPanelCollection NetworkReportingAccountPanelCollection
        {
            get
            {
                var network = _dialer.Panel?._NetworkedPanelViewModel?.Network;
                // While the panel has no network, null is returned and the build is tried again on
                // the next read.
                if (_networkPanels == null && network != null)
                {
                    _networkPanels = new NetworkReportingAccountPanelCollection(network.PanelList);
                    foreach (var p in _networkPanels)
                    {
                        // Panel number n maps to byte (n − 1) / 8, bit (n − 1) % 8, so panel 10 is
                        // byte 1, bit 1 (0x02). NetworkMask creates the mask record if the panel
                        // lacks one, so just showing the panels adds it.
                        p.Selected = (NetworkMask()[(p.PanelNumber - 1) / 8] & (1 << ((p.PanelNumber - 1) % 8))) != 0;
                        // Handlers are attached only after Selected is initialized, so setting it
                        // here writes nothing back.
                        p.PropertyChanged += NetworkPanelChanged;
                    }
                }
                return _networkPanels;
            }
        }

        byte[] NetworkMask()
        {
            var panel = _dialer.Panel;
            // The mask record is created and added to the panel's items when first needed. The
            // method returns the record's own byte array, so writes into it change the record.
            if (panel.PDOflash_network_ip_dialer_panel_mask == null)
            {
                panel.PDOflash_network_ip_dialer_panel_mask = new PDOflash_network_ip_dialer_panel_mask();
                panel.PDOFlashItems.Add(panel.PDOflash_network_ip_dialer_panel_mask);
            }
            return panel.PDOflash_network_ip_dialer_panel_mask.it.panel_mask[Index].panel_assignments;
        }

        void NetworkPanelChanged(object sender, PropertyChangedEventArgs e)
        {
            var p = (NetworkReportingAccountPanel)sender;
            // Other property changes of the panel row are ignored.
            if (e.PropertyName != nameof(p.Selected)) return;
            var mask = NetworkMask();
            byte bit = (byte)(1 << ((p.PanelNumber - 1) % 8));
            // Only that panel's bit is set or cleared; for example, deselecting panel 10 turns
            // byte 1 from 0x03 to 0x01.
            mask[(p.PanelNumber - 1) / 8] = (byte)(p.Selected ? mask[(p.PanelNumber - 1) / 8] | bit : mask[(p.PanelNumber - 1) / 8] & ~bit);
        }
    }

    /// <summary>One address of the e-mail reporting table (067's EmailReportTableEntry) and what it is sent.</summary>
    internal class EmailReportingWrapper : ReportingRow
    {
        readonly PF.EmailReportTableEntry _entry;

        public EmailReportingWrapper(PF.EmailReportTableEntry entry)
        {
            _entry = entry;
        }

        public string EmailAddress
        {
            get { return _entry.EmailAddress.UserEmailAddress; }
            set { _entry.EmailAddress.UserEmailAddress = value; Changed(); }
        }

        /// <summary>
        /// True when the flag's bit is set in the entry's event mask.
        /// </summary>
        bool Has(PF.EmailReportEventMask flag) => (_entry.EmailReportEventMask & flag) != 0;

        void Set(PF.EmailReportEventMask flag, bool value, string name)
        {
            // Only the given flag changes. The name is passed in because CallerMemberName here
            // would give Set rather than the property.
            _entry.EmailReportEventMask = value ? _entry.EmailReportEventMask | flag : _entry.EmailReportEventMask & ~flag;
            Changed(name);
        }

        public bool ReportAlarms { get { return Has(PF.EmailReportEventMask.ReportAlarms); } set { Set(PF.EmailReportEventMask.ReportAlarms, value, nameof(ReportAlarms)); } }
        public bool ReportTroubles { get { return Has(PF.EmailReportEventMask.ReportTroubles); } set { Set(PF.EmailReportEventMask.ReportTroubles, value, nameof(ReportTroubles)); } }
        public bool ReportSupervisory { get { return Has(PF.EmailReportEventMask.ReportSupervisory); } set { Set(PF.EmailReportEventMask.ReportSupervisory, value, nameof(ReportSupervisory)); } }
        public bool ReportTest { get { return Has(PF.EmailReportEventMask.ReportTest); } set { Set(PF.EmailReportEventMask.ReportTest, value, nameof(ReportTest)); } }
        public bool PeriodicEventHistory { get { return Has(PF.EmailReportEventMask.PeriodicEventHistory); } set { Set(PF.EmailReportEventMask.PeriodicEventHistory, value, nameof(PeriodicEventHistory)); } }
        public bool PeriodicDetectorStatus { get { return Has(PF.EmailReportEventMask.PeriodicDetectorStatus); } set { Set(PF.EmailReportEventMask.PeriodicDetectorStatus, value, nameof(PeriodicDetectorStatus)); } }
        public bool AllowRemoteAccess { get { return Has(PF.EmailReportEventMask.AllowRemoteAccess); } set { Set(PF.EmailReportEventMask.AllowRemoteAccess, value, nameof(AllowRemoteAccess)); } }
    }

    /// <summary>A dialer's table of reporting accounts.</summary>
    internal sealed class ReportingAccountList<T> where T : IReportingEntryWrapper
    {
        readonly List<T> _accounts;
        ListCollectionView _view;
        /// <summary>
        /// Holds the limit from the last View call with a non-negative limit; -1 means no limit.
        /// </summary>
        int _shown = -1;

        public ReportingAccountList(IEnumerable<T> accounts)
        {
            // The rows are listed once, and both the view and UseFirst work on this same list.
            _accounts = accounts.ToList();
        }

        /// <summary>
        /// The accounts in use, as the grids show them: the first limit accounts, or with -1 the
        /// limit given last (all at first). Every call returns the same view.
        /// </summary>
        public ListCollectionView View(int limit)
        {
            // A negative limit keeps the earlier one, so View(5) followed by View(-1) still shows
            // at most indexes 0 to 4.
            if (limit >= 0) _shown = limit;
            if (_view == null)
            {
                _view = new ListCollectionView(_accounts);
                // The filter reads _shown each time it runs. With limit 5, an in-use account at
                // index 4 shows and one at index 5 does not. The view applies the filter when it
                // is refreshed, not when an account's flag changes.
                _view.Filter = o => ((T)o).IsAccountInUse && (_shown < 0 || ((T)o).Index < _shown);
            }
            return _view;
        }

        /// <summary>Puts the first count accounts in use.</summary>
        public void UseFirst(int count)
        {
            // Accounts already in use stay in use, and accounts past count are left as they are. A
            // count above the list size takes every account.
            _accounts.Take(count).ToList().ForEach(a => a.IsAccountInUse = true);
        }
    }

    internal partial class PDOflash_dialer
    {
        /// <summary>
        /// This stays null until Model is first read; until then WriteStruct writes the record as
        /// it was read.
        /// </summary>
        PF.Dialer _model;
        ReportingAccountList<ReportingAccountWrapper> _accounts;

        /// <summary>The record's fields; they go back into the record when it is written.</summary>
        public PF.Dialer Model => _model ?? (_model = FlashRecordModel.Read<flash_dialer, PF.Dialer>(it));

        public override void WriteStruct(MemoryStream ms)
        {
            // Only a model that was built is copied back, and the copy must come before
            // base.WriteStruct writes the struct.
            if (_model != null) it = FlashRecordModel.Write<flash_dialer>(_model);
            base.WriteStruct(ms);
        }

        /// <summary>
        /// One row per dialer table entry, built on first use; building the rows also builds the
        /// Model.
        /// </summary>
        ReportingAccountList<ReportingAccountWrapper> Accounts =>
            _accounts ?? (_accounts = new ReportingAccountList<ReportingAccountWrapper>(Enumerable.Range(0, PF.Dialer.DialerTableEntries).Select(i => new ReportingAccountWrapper(this, i))));

        /// <summary>The accounts in use, as the grids show them (see <see cref="ReportingAccountList{T}.View"/>).</summary>
        public ListCollectionView GetReportingAccountData(int limit) => Accounts.View(limit);

        /// <summary>A first-generation panel without dialer reporting starts with its default accounts in use.</summary>
        public void SetDefaultNumberOfReportingAccountsGen1() => Accounts.UseFirst(FlashRecordModel.Gen1ReportingAccounts);
    }

    internal partial class PDOflash_ip_dialer
    {
        PF.IPDialer _model;
        ReportingAccountList<IPReportingEntryWrapper> _accounts;

        /// <summary>The record's fields; they go back into the record when it is written.</summary>
        public PF.IPDialer Model => _model ?? (_model = FlashRecordModel.Read<flash_ip_dialer, PF.IPDialer>(it));

        /// <summary>Puts the fields edited (its Model) back into the record.</summary>
        public void StoreModel()
        {
            // Lets the record be brought up to date without writing it; WriteStruct calls it
            // first.
            if (_model != null) it = FlashRecordModel.Write<flash_ip_dialer>(_model);
        }

        public override void WriteStruct(MemoryStream ms)
        {
            StoreModel();
            base.WriteStruct(ms);
        }

        ReportingAccountList<IPReportingEntryWrapper> Accounts =>
            _accounts ?? (_accounts = new ReportingAccountList<IPReportingEntryWrapper>(Enumerable.Range(0, PF.IPDialer.MaximumIPReportingTables).Select(i => new IPReportingEntryWrapper(this, i))));

        /// <summary>The accounts in use, as the grids show them (see <see cref="ReportingAccountList{T}.View"/>).</summary>
        public ListCollectionView GetReportingAccountData(int limit) => Accounts.View(limit);

        /// <summary>A first-generation panel without IP reporting starts with its default accounts in use.</summary>
        public void SetDefaultNumberOfReportingAccountsGen1() => Accounts.UseFirst(FlashRecordModel.Gen1ReportingAccounts);
    }

    internal partial class PDOflash_email_reporting
    {
        PF.EmailReporting _model;
        List<EmailReportingWrapper> _rows;

        /// <summary>
        /// Built from the record on first read; WriteStruct copies it back.
        /// </summary>
        public PF.EmailReporting Model => _model ?? (_model = FlashRecordModel.Read<flash_email_reporting, PF.EmailReporting>(it));

        public override void WriteStruct(MemoryStream ms)
        {
            // As with the dialers, only a model that was built is copied back, before the base
            // write.
            if (_model != null) it = FlashRecordModel.Write<flash_email_reporting>(_model);
            base.WriteStruct(ms);
        }

        /// <summary>The addresses of the e-mail reporting table, one row each.</summary>
        public List<EmailReportingWrapper> GetEmailReportingWrapperData()
        {
            // Rows are made once from the entries the model holds at the first call, so later
            // calls return the same list.
            return _rows ?? (_rows = Model.EmailReports.Select(e => new EmailReportingWrapper(e)).ToList());
        }
    }
}
