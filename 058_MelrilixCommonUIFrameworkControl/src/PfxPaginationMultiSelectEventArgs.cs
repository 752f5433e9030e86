/*
 * Event data for IsIncludedChanged. It carries the row whose selection changed, and the model
 * reads that row's IsIncluded and Identifier to update its included list.
 */
using System;

namespace Melrilix.CommonUIFramework.Controls.Interface
{
    public class PfxPaginationMultiSelectEventArgs : EventArgs
    {
        private PfxPaginationForMultiSelectSource pageDataItem;

        public PfxPaginationForMultiSelectSource PageDataItem
        {
            get
            {
                return pageDataItem;
            }
        }

        public PfxPaginationMultiSelectEventArgs(PfxPaginationForMultiSelectSource d)
        {
            pageDataItem = d;
        }
    }
}
