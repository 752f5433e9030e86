/*
 * Renders a report as an HTML page. A ReportTable template receives the report and is rendered
 * into the Content slot of the ReportLayout template. The layout carries the title, report
 * stylesheet, resource paths and the formatCell inline function that formats each table cell.
 * Nested template names resolve through the base class handler.
 */
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.BusinessObjects.Report;
using ElneRel.SmartDispo.DBLogic;
using PELLERIX.Common;

namespace OBMENO.SMART.ServerFunctions
{
    public class ReportRenderer : Renderer
    {
        private Report _report;
        private string _title;

        public ReportRenderer(Report report, string title)
        {
            _report = report;
            _title = title;
        }

        public override string Render(string mode = "html")
        {
            Template2 tmpl = new Template2(GetTemplate("ReportLayout"));
            tmpl.OnResolveTemplate += Tmpl_OnResolveTemplate;
            tmpl.AddInlineFunction("formatCell", new FormatCellTemplateFunction());

            tmpl.Assign("Title", _title);
            tmpl.Assign("Styles", GetTemplateFile("reportstyles.css"));
            tmpl.Assign("pathToStyles", this.PathToStyles);
            tmpl.Assign("pathToFileReference", this.PathToFileReference);

            Template2 table = new Template2(GetTemplate("ReportTable"), tmpl);
            table.Assign("report", _report);

            tmpl.Assign("Content", table.Render());

            return tmpl.Render();
        }
    }
}
