// Stand-in for the Infragistics WPF v11.2 reporting (Infragistics.Windows.Reporting,
// InfragisticsWPF4.Reporting.v11.2), which no served package provides. Reporting is a renderer: a report is a
// list of sections and its settings; the preview holds the report it was given and renders no pages.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://infragistics.com/Reporting", "Infragistics.Windows.Reporting")]

namespace Infragistics.Windows.Reporting.Events
{
    /// <summary>Imported by 065; nothing of it is called.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Windows.Reporting
{
    public enum PageOrientation
    {
        Portrait,
        Landscape
    }

    public enum RepeatType
    {
        PageBreak,
        FirstOccurrence,
        EveryPage
    }

    public enum HorizontalPaginationMode
    {
        Mosaic,
        Scale
    }

    public class ReportSettings
    {
        public PageOrientation PageOrientation { get; set; }

        public RepeatType RepeatType { get; set; }

        public HorizontalPaginationMode HorizontalPaginationMode { get; set; }

        public Thickness Margin { get; set; }

        public System.Printing.PrintQueue PrintQueue { get; set; }

        public System.Printing.PageMediaSize PageMediaSize { get; set; }
    }

    public abstract class ReportSection
    {
        public event EventHandler<EmbeddedVisualPaginationEventArgs> PaginationStarting;

        protected void OnPaginationStarting(EmbeddedVisualPaginationEventArgs e)
        {
            PaginationStarting?.Invoke(this, e);
        }
    }

    /// <summary>A section that prints a visual (a grid, a chart).</summary>
    public class EmbeddedVisualReportSection : ReportSection
    {
        public EmbeddedVisualReportSection(Visual visual)
        {
            SourceVisual = visual;
        }

        public Visual SourceVisual { get; private set; }
    }

    public class EmbeddedVisualPaginationEventArgs : EventArgs
    {
        public EmbeddedVisualPaginationEventArgs(object visualPaginator)
        {
            VisualPaginator = visualPaginator;
        }

        /// <summary>The visual being paginated (a data presenter, for one).</summary>
        public object VisualPaginator { get; private set; }
    }

    public class Report
    {
        private readonly Collection<ReportSection> _sections = new Collection<ReportSection>();
        private readonly ReportSettings _settings = new ReportSettings();

        public Collection<ReportSection> Sections
        {
            get { return _sections; }
        }

        public ReportSettings ReportSettings
        {
            get { return _settings; }
        }

        public DataTemplate PageHeaderTemplate { get; set; }

        public DataTemplate PageFooterTemplate { get; set; }

        public object PageHeader { get; set; }

        public object PageFooter { get; set; }

        /// <summary>Would send the report's pages to a printer; the renderer is not here.</summary>
        public void Print(bool showPrintDialog, bool showProgressDialog)
        {
        }
    }

    /// <summary>The print preview control: holds the report it is given; no pages are rendered.</summary>
    public class XamReportPreview : Control
    {
        public Report Report { get; private set; }

        public void GeneratePreview(Report report, bool isPrintDialogEnabled, bool isProgressDialogEnabled)
        {
            Report = report;
        }
    }
}
