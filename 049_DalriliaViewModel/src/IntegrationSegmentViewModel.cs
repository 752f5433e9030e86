/*
 * Wraps an IntegrationSegment so that setting its selection writes through to the model, raises a
 * change notification and broadcasts the segment's DimentionCode.
 */
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class IntegrationSegmentViewModel: ObjectViewModel<IntegrationSegment>
    {
        private Model.IntegrationSegment _segment;
        public bool IsSelected
        {
            get { return _segment.IsSelected; }
            set
            {
                _segment.IsSelected = value;
                OnPropertyChanged(()=>IsSelected);

                // Broadcast on every set, even when the value is unchanged.
                Mediator.NotifyColleagues("IntegrationSegmentSelectionChanged",_segment.DimentionCode);
            }
        }

        public IntegrationSegmentViewModel(IntegrationSegment segment)
            : base(segment)
        {
            _segment = segment;
        }
    }
}
