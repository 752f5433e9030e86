using System.IO;
using System.Linq;

namespace RallaVel
{
    internal sealed partial class PDOPanel
    {
        /// <summary>The panel's software part number, from its software/version record.</summary>
        public string ModelNumber =>
            PDOFlashItems.OfType<PDOflash_sw_and_version>().FirstOrDefault()?.SoftwarePartNumber ?? string.Empty;

        internal PDOflash_zone PDOflash_zone => _PDOflash_zone;

        /// <summary>The model's name as the windows show it.</summary>
        public string ModelToDisplay =>
            App.Current.PanelModels.Where(m => m.SoftwarePartNumber == ModelNumber).Select(m => m.ModelToDisplay).FirstOrDefault() ?? ModelNumber;

        /// <summary>The panel's place in the network it is edited in; null for a panel on its own.</summary>
        internal NetworkedPanelViewModel _NetworkedPanelViewModel;

        public bool IsNetworkingEnabled => _NetworkedPanelViewModel != null;

        public bool IsGen2Panel => App.Current.PanelModels.IsGen2(ModelNumber);
        public bool Is6006 => ModelNumber == ModelNumbers.PFC6006;
        public bool Is4064 => ModelNumber == ModelNumbers.PFC4064;
        public bool IsIPA => ModelNumber == ModelNumbers.IPA60 || ModelNumber == ModelNumbers.IPA100 || ModelNumber == ModelNumbers.IPA4000;
        public bool IsAFC => ModelNumber == ModelNumbers.AFC50 || ModelNumber == ModelNumbers.AFC100 || ModelNumber == ModelNumbers.AFC1000;

        MC1000Wrapper _mc1000Wrapper;
        public MC1000Wrapper MC1000Wrapper => _mc1000Wrapper ?? (_mc1000Wrapper = new MC1000Wrapper(this));

        /// <summary>The panel reports through its dialer when the dialer is one of its records; clearing this removes it.</summary>
        public bool DialerEnabled
        {
            get { return PDOflash_dialer != null && PDOFlashItems.Contains(PDOflash_dialer); }
            set { SetItemPresent(PDOflash_dialer ?? (PDOflash_dialer = new PDOflash_dialer()), value, nameof(DialerEnabled)); }
        }

        /// <summary>The panel reports over IP when the IP dialer is one of its records; clearing this removes it.</summary>
        public bool IPReportingEnabled
        {
            get { return PDOflash_ip_dialer != null && PDOFlashItems.Contains(PDOflash_ip_dialer); }
            set { SetItemPresent(PDOflash_ip_dialer ?? (PDOflash_ip_dialer = new PDOflash_ip_dialer()), value, nameof(IPReportingEnabled)); }
        }

        void SetItemPresent(IPDOFlashItem item, bool present, string propertyName)
        {
            if (present && !PDOFlashItems.Contains(item))
            {
                PDOFlashItems.Add(item);
            }
            else if (!present)
            {
                PDOFlashItems.Remove(item);
            }
            NotifyPropertyChanged(propertyName);
        }

        /// <summary>Reads a saved configuration file (see ReadFromStream).</summary>
        public void ReadFromFile(string filename)
        {
            using (var ms = new MemoryStream(File.ReadAllBytes(filename)))
            {
                ReadFromStream(ms);
            }
        }

        /// <summary>
        /// Writes the configuration image that ReadFromStream reads: a 32-bit length of what
        /// follows (not of itself, as NetworkFileHelper and 066/067 read it), then the panel's
        /// records and the network records, in the layouts that ReadFromStream reads for the
        /// panel's model. The panel is audited first:
        /// audit errors throw an AuditException unless saveInvalid is set.
        /// </summary>
        public void WriteToStream(MemoryStream ms, bool saveInvalid)
        {
            WriteToStream(ms, saveInvalid, ModelNumber);
        }

        /// <summary>
        /// As WriteToStream, in the layouts that ReadFromStream reads for the model given: a
        /// first-generation model (PanelModels.IsGen2 unset) has its older layouts (Version1Flash).
        /// </summary>
        public void WriteToStream(MemoryStream ms, bool saveInvalid, string layoutModel)
        {
            bool gen2 = App.Current.PanelModels.IsGen2(layoutModel);
            if (!saveInvalid)
            {
                AuditPanel(null);
            }
            StoreZoneAssignments();
            long start = ms.Position;
            var bw = new BinaryWriter(ms);
            bw.Write(0u);
            foreach (var item in PDOFlashItems.Concat(PDONetworkFlashItems))
            {
                if (gen2 || !Version1Flash.Gen1Writer.Write(item, ms))
                {
                    item.WriteStruct(ms);
                }
            }
            long end = ms.Position;
            ms.Position = start;
            bw.Write((uint)(end - start - sizeof(uint)));
            ms.Position = end;
        }

        public void WriteToFile(string filename, bool saveInvalid)
        {
            using (var ms = new MemoryStream())
            {
                WriteToStream(ms, saveInvalid);
                File.WriteAllBytes(filename, ms.ToArray());
            }
        }

        /// <summary>The configuration image as it would be saved, audit errors or not.</summary>
        public byte[] DeepCopyToByteArray()
        {
            using (var ms = new MemoryStream())
            {
                WriteToStream(ms, true);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Runs every audit of the configuration and throws an AuditException that holds all the
        /// errors found, if any. The network, where one is given, is the panel's network setup.
        /// </summary>
        public void AuditPanel(NetworkSetupViewModel network)
        {
            var errors = new AuditErrors();
            CheckSmokeControlAudits(errors);
            CheckMaxPseudoPoints(errors);
            CheckNetworkKeypads(errors);
            CheckGen2InternalSLCMustBeGen2(errors);
            CheckGen2AtLeastOneSLCIsDefined(errors);
            CheckZoneAlertAllPointsOfSameAlertType(errors, PointData);
            CheckZoneReleasingReferencePoints(errors);
            CheckMC1000ReferencedClientsDefined(errors);
            if (errors.Any())
            {
                throw new AuditException(errors);
            }
        }
    }
}
