/*
 * Builds a fixed catalogue of panel models, each with capacity limits, feature flags and an
 * embedded default configuration image, and answers per-model queries keyed by SoftwarePartNumber.
 * The constructor adds every model and parses one zone record for each distinct default image,
 * plus a dialer record for the PFC6006 image, then attaches them to the models. Enable methods
 * switch which models are allowed, IsThisModelEnabled checks a flash record's part number against
 * those flags, and SetModelSpecifics copies a model's settings onto any IModelSpecifics. Several
 * queries return fixed values in engineering mode.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace RallaVel
{
    /// <summary>
    /// One catalogue entry. Enabled starts false and is only set by the PanelModels enable methods.
    /// DefaultZone and Default6006Dialer are filled in by the PanelModels constructor after all
    /// entries exist.
    /// </summary>
    internal class PanelModel : IModelSpecifics
    {
        /// <summary>
        /// Every PanelModels query uses this as the lookup key and takes the first match.
        /// ModelToDisplay is only for display and can differ, for example "IPA-60" for "IPA60".
        /// </summary>
        public string SoftwarePartNumber { get; set; }
        public string ModelToDisplay { get; set; }        
        public int MaxSLCs { get; set; }
        public int PointsInternalSLC { get; set; }
        public bool IsReleasingEnabled { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// Shared reference to a resource array: many entries point at the same array, and the
        /// constructor groups entries by that reference.
        /// </summary>
        public byte[] Default { get; set; }
        public bool IsBigPanel { get; set; }
        public bool IsNoIO { get; set; }
        public bool IsGen2 { get; set; }
        public bool IsGen2LimitedReleasing { get; set; }

        public PDOflash_zone DefaultZone { get; set; }
        public PDOflash_dialer Default6006Dialer { get; set; }
    }

    internal class PanelModels : List<PanelModel>
    {
        /// <summary>
        /// Each static field is read once per type, so every model that uses a given field holds
        /// the same array object, and the zone dictionary below depends on that.
        /// </summary>
        private static byte[] DefaultSmallPanel = Properties.Resources.SmallFenrevelPanelDefault;
        private static byte[] DefaultLargePanel = Properties.Resources.LargeFenrevelPanelDefault;
        private static byte[] Default6006 = Properties.Resources.pfc6006_upload;
        private static byte[] Default_arc100_default = Properties.Resources.arc100_default;
        private static byte[] Default_ipa60_default = Properties.Resources.ipa60_default;
        private static byte[] Default_ipa100_default = Properties.Resources.ipa100_default;
        private static byte[] Default_ipa4000_default = Properties.Resources.ipa4000_default;
        private static byte[] Default_pfc4064 = Properties.Resources.pfc4064_defaults;
        private static byte[] AFC50_default = Properties.Resources.AFC50_default;
        private static byte[] AFC100_default = Properties.Resources.AFC100_default;
        private static byte[] AFC1000_default = Properties.Resources.AFC1000_default;

        public PanelModels()
        {
            // Entries stay in insertion order and lookups use the first match, so each part number
            // has to stay unique for the flags below to be the ones found.
            Add(new PanelModel
            {
                SoftwarePartNumber = "PFC6075R",
                ModelToDisplay = "PFC6075R",
                MaxSLCs = 0,
                PointsInternalSLC = 75,
                IsReleasingEnabled = true,
                Default = DefaultSmallPanel
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "PFC6075",
                ModelToDisplay = "PFC6075",
                MaxSLCs = 0,
                PointsInternalSLC = 75,
                Default = DefaultSmallPanel
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "PFC6030",
                ModelToDisplay = "PFC6030",
                IsNoIO = true,
                MaxSLCs = 0,
                PointsInternalSLC = 30,
                Default = DefaultSmallPanel
            });

            // PFC6006 is the only entry that uses Default6006, so it is the only one that gets a
            // Default6006Dialer below.
            Add(new PanelModel
            {
                SoftwarePartNumber = "PFC6006",
                ModelToDisplay = "PFC6006",
                IsNoIO = true,
                MaxSLCs = 0,
                PointsInternalSLC = 0,
                Default = Default6006
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "PFC6127",
                ModelToDisplay = "PFC6127",
                MaxSLCs = 2,
                PointsInternalSLC = 127,
                Default = DefaultSmallPanel
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "PFC6127R",
                ModelToDisplay = "PFC6127R",
                MaxSLCs = 2,
                PointsInternalSLC = 127,
                IsReleasingEnabled = true,
                Default = DefaultSmallPanel
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "P100",
                ModelToDisplay = "P100",
                IsNoIO = true,
                MaxSLCs = 0,
                PointsInternalSLC = 30,
                Default = DefaultSmallPanel
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "P200",
                ModelToDisplay = "P200",
                MaxSLCs = 0,
                PointsInternalSLC = 75,
                Default = DefaultSmallPanel
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "P300",
                ModelToDisplay = "P300",
                MaxSLCs = 2,
                PointsInternalSLC = 127,
                Default = DefaultSmallPanel
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "PFC6200",
                ModelToDisplay = "PFC6200",
                MaxSLCs = 1,
                PointsInternalSLC = 127,
                Default = DefaultSmallPanel
            });

            // The large-panel entries use DefaultLargePanel and set IsBigPanel. IsBigPanel has no
            // engineering-mode override, unlike MaxSLC.
            Add(new PanelModel
            {
                SoftwarePartNumber = "PFC6500",
                ModelToDisplay = "PFC6500",
                MaxSLCs = 31,
                PointsInternalSLC = 127,
                IsBigPanel = true,
                Default = DefaultLargePanel
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "PFC6500R",
                ModelToDisplay = "PFC6500R",
                MaxSLCs = 31,
                PointsInternalSLC = 127,
                IsBigPanel = true,
                IsReleasingEnabled = true,
                Default = DefaultLargePanel
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "PFC6800",
                ModelToDisplay = "PFC6800",
                MaxSLCs = 7,
                PointsInternalSLC = 127,
                IsBigPanel = true,
                Default = DefaultLargePanel
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "P400",
                ModelToDisplay = "P400",
                MaxSLCs = 15,
                PointsInternalSLC = 127,
                IsBigPanel = true,
                Default = DefaultLargePanel
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "P400R",
                ModelToDisplay = "P400R",
                MaxSLCs = 15,
                PointsInternalSLC = 127,
                IsBigPanel = true,
                IsReleasingEnabled = true,
                Default = DefaultLargePanel
            });
            
            //  NEW SERIES-B/GEN2
            Add(new PanelModel
            {
                SoftwarePartNumber = "IPA60",
                ModelToDisplay = "IPA-60",
                MaxSLCs = 1,
                PointsInternalSLC = 60,
                IsBigPanel = false,
                IsReleasingEnabled = true,
                Default = Default_ipa60_default,
                IsGen2 = true,
                IsGen2LimitedReleasing = false
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "IPA100",
                ModelToDisplay = "IPA-100",
                MaxSLCs = 1,
                PointsInternalSLC = 127,
                IsBigPanel = false,
                IsReleasingEnabled = true,
                Default = Default_ipa100_default,
                IsGen2 = true,
                IsGen2LimitedReleasing = false
            });

            // IsGen2LimitedReleasing is left at its default of false, the same value the IPA60 and
            // IPA100 entries set explicitly.
            Add(new PanelModel
            {
                SoftwarePartNumber = "IPA4000",
                ModelToDisplay = "IPA-4000",
                MaxSLCs = 32,
                PointsInternalSLC = 127,
                IsBigPanel = true,
                IsReleasingEnabled = true,
                Default = Default_ipa4000_default,
                IsGen2 = true
            });

            // Gen2, but with no I/O and zero internal points, the same limits as PFC6006, though
            // with its own default image.
            Add(new PanelModel
            {
                SoftwarePartNumber = "PFC4064",
                ModelToDisplay = "PFC4064",
                IsNoIO = true,
                MaxSLCs = 0,
                PointsInternalSLC = 0,
                Default = Default_pfc4064,
                IsGen2 = true
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "AFC50",
                ModelToDisplay = "AFC-50",
                MaxSLCs = 1,
                PointsInternalSLC = 50,
                IsBigPanel = false,
                IsReleasingEnabled = false,
                Default = AFC50_default,
                IsGen2 = true
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "AFC100",
                ModelToDisplay = "AFC-100",
                MaxSLCs = 1,
                PointsInternalSLC = 100,
                IsBigPanel = false,
                IsReleasingEnabled = false,
                Default = AFC100_default,
                IsGen2 = true
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "AFC1000",
                ModelToDisplay = "AFC-1000",
                MaxSLCs = 32,
                PointsInternalSLC = 127,
                IsBigPanel = true,
                IsReleasingEnabled = false,
                Default = AFC1000_default,
                IsGen2 = true
            });

            Add(new PanelModel
            {
                SoftwarePartNumber = "ARC100",
                ModelToDisplay = "ARC-100",
                MaxSLCs = 1,
                PointsInternalSLC = 100,
                IsBigPanel = false,
                IsReleasingEnabled = true,
                Default = Default_arc100_default,
                IsGen2 = true
            });


            // Distinct and ToDictionary compare byte arrays by reference, so each shared array is
            // parsed only once. The 9 entries using DefaultSmallPanel and the 5 using
            // DefaultLargePanel each produce a single zone record, and all entries on one image
            // then hold that same PDOflash_zone instance.
            var defaultPanelZones = this.Select(n => n.Default)
                .Distinct()
                .ToList()
                .Select(n => new KeyValuePair<byte[], PDOflash_zone>(n, Utils.GetFlashRecordFromStream<PDOflash_zone>(n, flash_header.EnumFlashDataTypes.FLASH_ZONE_TYPE, this)))
                .ToDictionary(n => n.Key, n => n.Value);

            foreach (var item in this)
            {
                // Every Default was a key when the dictionary was built, so this lookup cannot
                // miss.
                item.DefaultZone = defaultPanelZones[item.Default];
                // This is a reference comparison, so it matches only entries assigned the
                // Default6006 field.
                if(item.Default == Default6006)
                {
                    var dialer = Utils.GetFlashRecordFromStream<PDOflash_dialer>(item.Default, flash_header.EnumFlashDataTypes.FLASH_DIALER_TYPE, this);
                    item.Default6006Dialer = dialer;
                }
            }

        }

        /// <summary>
        /// Returns false both for a part number that is not in the catalogue and for a listed model
        /// that has not been enabled.
        /// </summary>
        public bool IsThisModelEnabled(PDOflash_sw_and_version flash)
        {
            var result = false;

            var panel = this.FirstOrDefault(x => x.SoftwarePartNumber == flash.SoftwarePartNumber);

            if (panel != null)
            {
                result = panel.Enabled;
            }

            return result;
        }

        /// <summary>
        /// Only switches models on and leaves every other entry's Enabled unchanged. First throws
        /// InvalidOperationException if any listed string has no matching entry, and entries before
        /// it stay enabled.
        /// </summary>
        public void EnableDefaultPanelModels()
        {
            string[] listed =
            {
                "PFC6006", "PFC6030", "PFC6075", "PFC6075R", "PFC6200",
                "PFC6800", "PFC4064", "AFC50", "AFC100", "AFC1000", "ARC100"
            };

            for (int index = 0; index < listed.Length; index++)
            {
                var panelModel = listed[index];
                this.First(n => n.SoftwarePartNumber == panelModel).Enabled = true;
            }            
        }

        /// <summary>
        /// Sets the five P-series entries to the given value, so passing false turns them back off.
        /// </summary>
        public void EnablePSeriesPanels(bool enable)
        {
            this.First(x => x.SoftwarePartNumber == "P100").Enabled = enable;
            this.First(x => x.SoftwarePartNumber == "P200").Enabled = enable;
            this.First(x => x.SoftwarePartNumber == "P300").Enabled = enable;
            this.First(x => x.SoftwarePartNumber == "P400").Enabled = enable;
            this.First(x => x.SoftwarePartNumber == "P400R").Enabled = enable;
        }

        public void EnableIPAPanels(bool enable)
        {
            this.First(x => x.SoftwarePartNumber == ModelNumbers.IPA60).Enabled = enable;
            this.First(x => x.SoftwarePartNumber == ModelNumbers.IPA100).Enabled = enable;
            this.First(x => x.SoftwarePartNumber == ModelNumbers.IPA4000).Enabled = enable;
        }

        /// <summary>
        /// Affects only PFC6500. PFC6500R keeps whatever Enabled value it already had.
        /// </summary>
        public void Enable6500SeriesPanels(bool enable)
        {
            this.First(x => x.SoftwarePartNumber == "PFC6500").Enabled = enable;
        }


        /// <summary>
        /// In engineering mode this is true for any model string, including unknown ones. Otherwise
        /// an unknown model gives false.
        /// </summary>
        public bool IsReleasingEnabled(string modelNumber)
        {
            if(App.Current.IsEngMode)
            {
                return true;
            }

            return this.Any(n => n.SoftwarePartNumber == modelNumber && n.IsReleasingEnabled);
        }

        /// <summary>
        /// Engineering mode returns 31 for every model, even those listed with 32. Otherwise
        /// FirstOrDefault over ints gives 0 for an unknown model, the same value as a model with no
        /// extra SLCs.
        /// </summary>
        public int MaxSLC(string modelNumber)
        {
            if(App.Current.IsEngMode)
            {
                return 31;
            }
            return
                this
                    .Where(n => n.SoftwarePartNumber == modelNumber)
                    .Select(n => n.MaxSLCs)
                    .FirstOrDefault();
        }

        /// <summary>
        /// Copies the raw catalogue values, so the engineering-mode overrides in MaxSLC and
        /// IsReleasingEnabled do not apply here. For an unknown modelNumber, GetModelSpecifics
        /// returns null and the first property read throws NullReferenceException.
        /// </summary>
        public void SetModelSpecifics(IModelSpecifics p, string modelNumber)
        {            
            var model = GetModelSpecifics(modelNumber);
            p.IsReleasingEnabled = model.IsReleasingEnabled;
            p.MaxSLCs = model.MaxSLCs;
            p.PointsInternalSLC = model.PointsInternalSLC;
            p.IsBigPanel = model.IsBigPanel;
            p.IsNoIO = model.IsNoIO;
            p.IsGen2LimitedReleasing = model.IsGen2LimitedReleasing;
            p.DefaultZone = model.DefaultZone;
            p.Default6006Dialer = model.Default6006Dialer;
        }

        /// <summary>
        /// Engineering mode gives 127 for every model. Otherwise an unknown model gives 0, the same
        /// as PFC6006 and PFC4064.
        /// </summary>
        private int PointsInternalSLC(string modelNumber)
        {
            if (App.Current.IsEngMode)
            {
                return 127;
            }

            return
                this
                .Where(n => n.SoftwarePartNumber == modelNumber)
                .Select(n => n.PointsInternalSLC)
                .FirstOrDefault();
        }

        /// <summary>
        /// No engineering-mode override here. An unknown model gives false.
        /// </summary>
        public bool IsBigPanel(string modelNumber)
        {
            return
                this
                .Where(n => n.SoftwarePartNumber == modelNumber && n.IsBigPanel)
                .Any();
        }

        /// <summary>
        /// True only when a matching entry exists and has IsGen2 set. An unknown model gives false.
        /// </summary>
        public bool IsGen2(string modelNumber)
        {
            return
                this
                .Where(n => n.SoftwarePartNumber == modelNumber && n.IsGen2)
                .Any();
        }

        /// <summary>
        /// Any over the filtered entries returns false for an unknown model.
        /// </summary>
        public bool IsNoIO(string modelNumber)
        {
            return this.GetPanelModel(modelNumber).Any(n=>n.IsNoIO);
        }

        /// <summary>
        /// The filter runs over the in-memory list, and AsQueryable only wraps those results.
        /// </summary>
        private IQueryable<PanelModel> GetPanelModel(string modelNumber)
        {
            return this.Where(n => n.SoftwarePartNumber == modelNumber).AsQueryable();
        }

        /// <summary>
        /// Returns the first matching entry as the interface, or null when nothing matches.
        /// </summary>
        private IModelSpecifics GetModelSpecifics(string modelNumber)
        {            
            return this.Where(n=>n.SoftwarePartNumber == modelNumber).FirstOrDefault();            
        }
    }
}
