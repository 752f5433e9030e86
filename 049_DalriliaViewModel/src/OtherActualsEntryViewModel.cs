/*
 * Supplies the entry grid for the Other actuals category. It reads adjustment-folder rows of the
 * current budget for the period selected on the parent screen.
 */
using System.Data;
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
    public class OtherActualsEntryViewModel : ActualsEntryViewModel
    {
        private DataView _dataView;

        public override string EnglishName => "Other";

        public override string ImportKey => "other assets";

        public override DataView DataView
        {
            get
            {
                // The view is loaded on first access and reloaded whenever isRefreshDataView is
                // set. Otherwise the cached view is returned, even if the selected period has
                // changed.
                if (_dataView == null || isRefreshDataView)
                {
                    _dataView = DalriliaDb.GetEntryDataView(NodeType.AdjustmentFolder,
                        EnterActualsViewModel.SelectedPeriodIndex,
                        Forecast.CurrentBudget.NodeId);
                }

                return _dataView;
            }
        }

        public OtherActualsEntryViewModel(EnterActualsViewModel enterActualsViewModel) : base(enterActualsViewModel)
        {
        }
    }
}
