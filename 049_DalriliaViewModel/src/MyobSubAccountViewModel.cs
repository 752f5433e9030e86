namespace Dalrilia.ViewModel
{
    using Dalrilia.Model;

    /// <summary>
    /// Wraps a MYOB Advanced sub-account for the sub-account list of the MYOB Advanced integration dialog.
    /// </summary>
    public class MyobSubAccountViewModel : ObjectViewModel<SubAccount>
    {
        public MyobSubAccountViewModel(SubAccount subAccount)
            : base(subAccount)
        {
        }

        public string SubAccountCD
        {
            get { return ModelObject.SubAccountCD; }
        }

        public string Description
        {
            get { return ModelObject.Description; }
        }

        /// <summary>Whether the sub-account is ticked for the import.</summary>
        public bool Selected
        {
            get { return ModelObject.Selected; }
            set
            {
                ModelObject.Selected = value;
                OnPropertyChanged(() => Selected);
            }
        }
    }
}
