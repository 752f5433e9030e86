using System.Collections;
using System.Collections.Generic;
using Infragistics.Windows.DataPresenter;


namespace Melrilix.CommonUIFramework.Controls.Interface
{
    /// <summary>
    /// Implemented by search views that feed the picker. Both loaders return
    /// PfxPaginationForMultiSelectSource rows so picks can be tracked across pages. Fields uses the
    /// Infragistics DataPresenter Field type.
    /// </summary>
    public interface ISearchCriteriaView
    {
        int TotalRecordCount { get; set; }

        /// <summary>
        /// used when called directly from the main search screen
        /// </summary>
        List<PfxPaginationForMultiSelectSource> Run();

        /// <summary>
        /// Use when called from a multisselct dlg, etc...
        /// </summary>
        List<PfxPaginationForMultiSelectSource> LoadSortOrPagingData(GridDataParameter gridDataParam);


        /// <summary>
        /// Should also clear all source records
        /// </summary>
        void ClearAll();

        /// <summary>
        /// Used to specify the fields that need to be shown in the grid - used exlusively from multiselect dlg
        /// </summary>
        List<Field> Fields { get; }

        IEnumerable EmptyRecord { get; }

        void ExportData(IEnumerable records);

        void InvokeHelp();
    }
}
