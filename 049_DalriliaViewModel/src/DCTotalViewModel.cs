/*
 * Holds one nullable decimal total set by the constructor or the setter; null is stored as is.
 */
namespace Dalrilia.ViewModel
{
    public class DCTotalViewModel
    {
        private decimal? _total;
        public decimal? Total
        {
            get { return _total; }
            set { _total = value; }
        }
        public DCTotalViewModel(decimal? total)
        {
            _total = total;
        }
    }
}
