/*
 * Builds one editable row per forecast referenced by the consolidation and, when OK is pressed,
 * copies each row's minority and associate interest back onto the matching forecast references.
 * The constructor fills the rows at once, so the base Forecast must already be a Consolidation
 * with node ids assigned. On OK every row is compared with every reference in the consolidation's
 * forecast selection by target node id.
 */
using Dalrilia.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Dalrilia.ViewModel
{
    public class CreateConsolidationSettingViewModel : DialogViewModel
    {
       
        public CreateConsolidationSettingViewModel(object obj = null)
          : base(obj)
        { ConsolidationRecordCollection(); }
        public Consolidation Consolidation
        {
            get
            {
                // The cast throws InvalidCastException if the dialog was opened on a forecast that
                // is not a Consolidation.
                return (Consolidation)Forecast;
            }
        }
        public override bool ShowCancel
        {
            //We want to remove the Cancel button from this Dialog!  
            get
            {
                // Returning false hides Cancel, so OK is the only way out and OnClosingCancel
                // stays empty.
                return false;
            }
        }
        public override string EnglishName
        {
            get
            {
                return "Consolidation Setting";
            }
        }
        public IEnumerable<Node> ListofReferenceForecast { get; set; }
        public ObservableCollection<ConsolidationSettingRecordViewModel> ConsolidationRecordVM { get; set; }

        public void ConsolidationRecordCollection()
        {
            // ToArray takes a snapshot, so references added to the consolidation later do not
            // appear until this method runs again.
            ListofReferenceForecast = Consolidation.ReferencedForecasts.ToArray();
            ConsolidationRecordVM = new ObservableCollection<ConsolidationSettingRecordViewModel>();
            var cNodeId = this.Forecast.NodeId;

            foreach (Node rF in ListofReferenceForecast)
            {
                // Each row gets the referenced forecast's name, its node id and the
                // consolidation's node id; a null NodeId on either makes .Value throw
                // InvalidOperationException.
                var itm = new ConsolidationSettingRecordViewModel(rF.Name, rF.NodeId.Value, cNodeId.Value);

                if (itm != null)
                {
                    ConsolidationRecordVM.Add(itm);
                }
            }
        }
        protected override void OnClosingCancel()
        {
        }

        protected override void OnClosingOk()
        {
            // Nested scan: a row updates every reference whose TargetNodeId equals the row's Code,
            // so duplicate targets all receive the same values and a row with no match changes
            // nothing.
            foreach (ConsolidationSettingRecordViewModel row in ConsolidationRecordVM)
                {
                    foreach (var item in Consolidation.ForecastSelection.References)
                    {
                        if (row.Code == item.TargetNodeId && item!=null)
                        {
                            ((ForecastConversion)item).MinorityInterest = row.MinorityInterest;
                            ((ForecastConversion)item).AssociateInterest = row.AssociateInterest;
                        }
                    }
                }
        }

        protected override void OnNext()
        {
        }
    }
}
