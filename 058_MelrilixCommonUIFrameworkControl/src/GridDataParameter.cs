/*
 * Carries optional paging (page index and size) and sort (column and order) settings for a grid
 * data request.
 */
using System;

namespace Melrilix.CommonUIFramework.Controls.Interface
{
   public class GridDataParameter
    {
       public Int32? PageIndex { get; set; }

        public Int32? PageSize { get; set; }


        public String SortColumn { get; set; }

        public String SortOrder { get; set; }


        public GridDataParameter() { }
    }
}
