/*
 * Builds the per-panel ContactID report: writes the header, then the full panel configuration, and
 * returns the report title.
 */
using Fenrevel.Panels.Configuration;
using PF = Fenrevel.Panels.Configuration.PanelFlash;


namespace Fenrevel.DacrReport {
    class CidPanel : CidBase {
        public string Generate(PanelConfiguration db, ConfigurationDetector cd) {
            Header();
            WritePanelConfiguration(cd, all: true, panelReport: true);
            return "ContactID by Panel";
        }
    }
}
