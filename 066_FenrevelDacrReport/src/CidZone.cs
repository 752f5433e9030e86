using System;
using Fenrevel.Panels.Configuration;
using PF = Fenrevel.Panels.Configuration.PanelFlash;


namespace Fenrevel.DacrReport {
    class CidZone : CidBase {
        public string Generate(PanelConfiguration db, ConfigurationDetector cd, bool oneLine) {
            Header();
            // Zone data comes first, then the common data with all set, then the panel summary.
            WriteZoneData(cd, db);
            WriteCommonData(cd, db, withPoints: false, all: true, oneLine: oneLine);
            WritePanelConfiguration(cd, all: true, panelReport: false);
            // A host/client group, or any networked dialer assignment, makes the title say
            // "Multiple".
            string sModel = cd.HasMC1000 ? "Multiple" : "Single";

            return $"ContactID by Zone {sModel}";
        }
    }
}
