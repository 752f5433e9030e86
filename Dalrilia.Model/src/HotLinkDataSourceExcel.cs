namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class HotLinkDataSourceExcel : HotLinkDataSource
    {
        public HotLinkDataSourceExcel(params object[] args)
        {
        }

        private Infragistics.Documents.Excel.Workbook excelWorkbook;

        /// <summary>The source's workbook (as set, else loaded once from the source's file when it is there).</summary>
        public Infragistics.Documents.Excel.Workbook ExcelWorkbook
        {
            get
            {
                if (excelWorkbook == null && !string.IsNullOrEmpty(DataSource) && System.IO.File.Exists(DataSource))
                {
                    excelWorkbook = Infragistics.Documents.Excel.Workbook.Load(DataSource);
                }

                return excelWorkbook;
            }

            set
            {
                excelWorkbook = value;
            }
        }

        public override string HotLinkType
        {
            get { return "Excel"; }
        }
    }
}
