/*
 * Presents one forecast inside a consolidation, identified by its code, and lets its minority and
 * associate interest be read and edited. Each access fetches the consolidation node by
 * consolidationNodeId and scans its forecast selection for references whose TargetNodeId equals
 * the code, treating them as ForecastConversion objects. The private fields only cache the last
 * value seen, so they are returned when no reference matches. Changing the minority interest also
 * rebuilds the goodwill record.
 */
using System.Linq;

using Dalrilia.Model;
using Dalrilia.Common;
using MediatorLib;

namespace Dalrilia.ViewModel
{
    public class ConsolidationSettingRecordViewModel
    {
        private string _name;
        private int? _code;
        string _ForecastName;
        int? _consolidationNodeId;
        decimal _minorityInterest = 0.00M;
        decimal _associateInterest = 0.00M;

        public ConsolidationSettingRecordViewModel(string name, int? code, int? consolidationNodeId)
        {
            _name = name;
            _code = code;
            _consolidationNodeId = consolidationNodeId;
        }

        public decimal MinorityInterest
        {
            get {

                // Every matching reference is read and the last match wins; with no match the
                // cached value (0.00 at first) is returned.
                foreach (Referenceable reference in ((Consolidation)Node.GetNode(consolidationNodeId).ForecastEntity).ForecastSelection.References)
                {
                    if (reference.TargetNodeId == _code && reference != null)
                    {
                        _minorityInterest = ((ForecastConversion)reference).MinorityInterest;
                    }

                }
                return _minorityInterest;
            }
            set{
                // The check is against the cached field, so an equal value leaves both the
                // references and goodwill untouched.
                if (_minorityInterest == value) return;
                _minorityInterest = value;
                Node nw = Node.GetNode(consolidationNodeId);
                foreach (Referenceable reference in ((Consolidation)nw.ForecastEntity).ForecastSelection.References)
                {
                    if (reference.TargetNodeId == _code && reference != null)
                    {
                        ((ForecastConversion)reference).MinorityInterest = value;
                    }

                }
                // Goodwill is rebuilt only after all matching references carry the new interest.
                SetGoodwill((Consolidation)nw.ForecastEntity);
            }
        }
        void SetGoodwill(Consolidation consolidation)
        {
            // Only the first goodwill record under the consolidation node is updated; without one
            // the method does nothing.
            Node goodwillNode = consolidation.Node.GetNodesOfType(NodeType.SigsCoGoodwillRecord).FirstOrDefault();
            if (goodwillNode != null)
            {
                var _createGoodwillViewModel = new CreateGoodwillViewModel();
                GoodwillRecord goodwillData = (GoodwillRecord)goodwillNode.ForecastEntity;
                // A new CreateGoodwillViewModel supplies the total goodwill, whose values replace
                // the record's Goodwill before the record is recalculated.
                TempValueList totalGoodwill = _createGoodwillViewModel.GetTotalGoodwillValue();
                goodwillData.Goodwill[-1] = totalGoodwill[-1];
                goodwillData.Goodwill.Copy(totalGoodwill);
                goodwillData.Calculate(true);
            }
        }


        public decimal AssociateInterest
        {
            get
            {

                foreach (Referenceable reference in ((Consolidation)Node.GetNode(consolidationNodeId).ForecastEntity).ForecastSelection.References)
                {
                    if (reference.TargetNodeId == _code && reference != null)
                    {
                        _associateInterest = ((ForecastConversion)reference).AssociateInterest;
                    }
                }
                return _associateInterest;
            }
            set
            {
                // Unlike MinorityInterest, this setter writes the matching references but does not
                // rebuild goodwill.
                if (_associateInterest == value) return;
                _associateInterest = value;
                foreach (Referenceable reference in ((Consolidation)Node.GetNode(consolidationNodeId).ForecastEntity).ForecastSelection.References)
                {
                    if (reference.TargetNodeId == _code && reference != null)
                    {
                        ((ForecastConversion)reference).AssociateInterest = value;
                    }
                }



            }
        }
        public string Name
        {
            get { return _name; }
        }
        public int? Code
        {
            get { return _code; }
        }

        public int? consolidationNodeId
        {
            get { return _consolidationNodeId; }
        }
    }
}
