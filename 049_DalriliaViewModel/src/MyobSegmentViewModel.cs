namespace Dalrilia.ViewModel
{
    using Dalrilia.Model;

    /// <summary>
    /// Wraps a MYOB Advanced segment for the segment list of the MYOB Advanced integration dialog.
    /// </summary>
    public class MyobSegmentViewModel : ObjectViewModel<Segment>
    {
        public MyobSegmentViewModel(Segment segment)
            : base(segment)
        {
        }

        public string SegmentID
        {
            get { return ModelObject.SegmentID; }
        }

        public string Description
        {
            get { return ModelObject.Description; }
        }

        public bool IsSelected
        {
            get { return ModelObject.IsSelected; }
            set
            {
                ModelObject.IsSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }
    }
}
