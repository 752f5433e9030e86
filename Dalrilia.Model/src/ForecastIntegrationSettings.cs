/*
 * Holds a forecast's link to an external accounting system: connection details, how general-ledger
 * codes and up to five dimensions map into the forecast tree, and the import switches. Nearly
 * every member only stores what it is given. Each dimension's chosen segments are kept as one
 * comma-separated string and split into codes again on every read. IntegrationDB builds the
 * database object on demand from the forecast's integration type and hands it these settings,
 * replacing it whenever that type no longer matches the object it holds.
 */
namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class ForecastIntegrationSettings : ForecastEntity
    {
        /// <summary>
        /// The arguments are ignored; every property starts at its default, with the field map and
        /// segment strings empty rather than null.
        /// </summary>
        public ForecastIntegrationSettings(params object[] args)
        {
        }

        public bool AccountCodeAsFolderChecked { get; set; }

        public string ApplicationVersion { get; set; }

        public string DataFieldMap { get; set; } = "";

        public string DataFileLocation { get; set; }

        public string DatabaseName { get; set; }

        public string DbConnectionString { get; set; }

        /// <summary>The segment codes of a dimension's choice, kept as a comma-led list (",A,B") as the view models read it.</summary>
        private static IEnumerable<string> Segments(string selected)
        {
            // RemoveEmptyEntries drops the blank made by the leading comma, so ",A,B" yields A and
            // B, while null, "" or "," yield no codes.
            return (selected ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public bool Dimension1AsFolder { get; set; }

        public string Dimension1SelectedSegments { get; set; } = "";

        /// <summary>
        /// Computed from the string at each read, so it always matches the current
        /// Dimension1SelectedSegments; the same holds for the other four dimensions.
        /// </summary>
        public IEnumerable<string> Dimension1SelectedSegmentsEnumerable => Segments(Dimension1SelectedSegments);

        public bool Dimension2AsFolder { get; set; }

        public string Dimension2SelectedSegments { get; set; } = "";

        public IEnumerable<string> Dimension2SelectedSegmentsEnumerable => Segments(Dimension2SelectedSegments);

        public bool Dimension3AsFolder { get; set; }

        public string Dimension3SelectedSegments { get; set; } = "";

        public IEnumerable<string> Dimension3SelectedSegmentsEnumerable => Segments(Dimension3SelectedSegments);

        public bool Dimension4AsFolder { get; set; }

        public string Dimension4SelectedSegments { get; set; } = "";

        public IEnumerable<string> Dimension4SelectedSegmentsEnumerable => Segments(Dimension4SelectedSegments);

        public bool Dimension5AsFolder { get; set; }

        public string Dimension5SelectedSegments { get; set; } = "";

        public IEnumerable<string> Dimension5SelectedSegmentsEnumerable => Segments(Dimension5SelectedSegments);

        public DateTime FinancialYear { get; set; }

        public string FinancialYearsYear { get; set; }

        public int? ForecastNodeId { get; set; }

        public string GLCodeSegments0 { get; set; }

        public string GLCodeSegments1 { get; set; }

        public string GLCodeSegments2 { get; set; }

        public string GLCodeSegments3 { get; set; }

        public string GLCodeSegments4 { get; set; }

        public string GLCodeSegments5 { get; set; }

        public bool? IncludeAllAccounts { get; set; }

        /// <summary>
        /// Null until IntegrationDB is first read.
        /// </summary>
        private IIntegrationDatabase integrationDB;

        /// <summary>The accounting system's database, reached through these settings (a Xero one for a Xero forecast).</summary>
        public IIntegrationDatabase IntegrationDB
        {
            get
            {
                // A forecast not yet set counts as not Xero.
                bool xero = Forecast != null && Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Xero;
                // Rebuilds when none is held or its kind disagrees with the forecast's type: a
                // plain IntegrationDatabase held after the forecast turns Xero is replaced by a
                // XeroDatabase, and the reverse.
                if (integrationDB == null || integrationDB is XeroDatabase != xero)
                {
                    integrationDB = xero ? new XeroDatabase { Settings = this } : new IntegrationDatabase { Settings = this };
                }

                // While the type stays the same, every read returns the same object.
                return integrationDB;
            }
        }

        public IntegrationMapping Mapping { get; set; }

        public string Password { get; set; }

        public string SegmentFilter { get; set; }

        public string SelectedChartOfAccounts { get; set; }

        public string SelectedDimensions { get; set; }

        public bool UseSegmentSubAccounts { get; set; }

        public bool UseSegments { get; set; }

        public bool UseSubAccounts { get; set; }

        public string Username { get; set; }

        public bool IsConnected { get; set; }

        public bool IsTrialBalanceReversed { get; set; }

        public bool IncludeTrackingCodes { get; set; }

        public bool includeTrackingCategories2 { get; set; }
    }
}
