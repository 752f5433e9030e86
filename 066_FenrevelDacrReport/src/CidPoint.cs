using Fenrevel.Core.Extensions;
using Fenrevel.Panels.Configuration;
using PF = Fenrevel.Panels.Configuration.PanelFlash;


namespace Fenrevel.DacrReport {
    class CidPoint : CidBase {
        public string Generate(PanelConfiguration db, ConfigurationDetector cd, bool oneLine) {
            Header();
            // Written before the panel configuration so point data heads the report; only this
            // report passes withPoints true.
            WriteCommonData(cd, db, withPoints: true, all: false, oneLine: oneLine);
            WritePanelConfiguration(cd, all: false, panelReport: false);

            return "ContactID by Point";
        }

    }
}
