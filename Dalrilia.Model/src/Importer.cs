namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; methods are not written.</summary>
    public partial class Importer
    {
        public Importer(params object[] args)
        {
        }

        public static dynamic CanImportFromClipboard(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic Copy(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic Export(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic ExportToClipboard(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic ExportToXml(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic ImportFromClipboard(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic ImportFromIntegrationClipboard(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic ImportFromXml(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic latestForecastNodeId { get; set; }
    }
}
