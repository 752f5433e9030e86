namespace Dalrilia.DataAccessLayer
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; methods are not written.</summary>
    public static partial class DalriliaDb
    {
        public static dynamic AddThirdPartyViews(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic ClearCache(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetBalanceSheetDifference(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetBalanceSheetSummaryDataView(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetBankAccountNodeId(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetCurrencyNodeId(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetDerivationType(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetEntityProperty(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetEntryDataView(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static System.Data.DataView GetExportForecastList(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static System.Data.DataView GetForecastList(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetForecastViewExportData(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetPnlSummaryDataView(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetReferenceNodeIds(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetSalesTaxRateNodeId(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetSectionDataView(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetTableName(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic ReindexDB(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic RemoveThirdPartyViews(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic Save(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static void Seed(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
