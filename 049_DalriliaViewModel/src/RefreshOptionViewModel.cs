/*
 * Adds a Refresh command to a details option. When the details are a Derivation it recalculates
 * them with Calculate(true) and then tells the forecast view model that record data changed; for
 * any other details type the command does nothing.
 */
using System.Linq.Expressions;

using Dalrilia.DataAccessLayer;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class RefreshOptionViewModel : ShowDetailsViewModel
    {
        public override string Label { get { return Localization.GetLocalizedLabel(NodeType.REFRESH); } }
        public virtual string RefreshLabel { get { return Localization.GetLocalizedLabel("Refresh"); } }
        public RelayCommand RefreshCommand { get; private set; }

        public RefreshOptionViewModel(ShowDetailsOption obj) : base(obj) 
        {
            RefreshCommand = new RelayCommand(param => { Recal();});
        }

        protected virtual void Recal()
        {
            if (Details is Derivation)
            {
                ((Derivation)Details).Calculate(true);
                ForecastVM.RecordDataChanged();
            }
        }
    }
}
