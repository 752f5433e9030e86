using Fenrevel.Core.Extensions;
using Fenrevel.Panels.Configuration;
using PF = Fenrevel.Panels.Configuration.PanelFlash;


namespace Fenrevel.DacrReport {
    class CidPoint : CidBase {
        public string Generate(PF.PanelConfiguration db, ConfigurationDetector cd, bool oneLine) {
            Header();
            // Written before the panel configuration so point data heads the report; only this
            // report passes isCID true.
            WriteCommonData(cd, db, isCID: true, isZone: false, oneLine: oneLine);
            WritePanelConfiguration(cd, summarizeCrowd: false, includeReports: false);

            return "ContactID by Point";
        }

    }
}
