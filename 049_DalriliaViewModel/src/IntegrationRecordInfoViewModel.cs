/*
 * Wraps an IntegrationRecordInfo for display in lists. Name returns the record's DebugName in
 * debug mode and its real name otherwise, but setting Name always writes the real name.
 */
using Dalrilia.Model;

using Dalrilia.Common;

namespace Dalrilia.ViewModel
{
    public class IntegrationRecordInfoViewModel : ObjectViewModel<IntegrationRecordInfo>
    {

        
        /// <summary>
        /// Kept separately from the tree item's selection. Setting it raises no change
        /// notification.
        /// </summary>
        bool _isSelected;

        public override string Name
        {
            get
            {
                if (MainWindowViewModel.MainWindowVM.IsDebugMode)
                {
                    return RecordInfo.DebugName;
                }
                return RecordInfo.Name;
            }
            // Compares against RecordInfo.Name, not the debug name, and raises a notification only
            // when the value actually changes.
            set
            {
                if (RecordInfo.Name != value)
                {
                    RecordInfo.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public IntegrationRecordInfo RecordInfo
        {
            get { return ModelObject; }
        }

        public NodeType NodeType
        {
            get
            {
                return RecordInfo.NodeType;
            }
        }
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
            }
        }

        public bool ShowCheckBox
        {
            get
            {
                // The checkbox is shown only when the record's node type falls in the Record
                // category.
                return EntityFactory.GetCategory(NodeType) == NodeTypeCategory.Record;
            }
        }

        public IntegrationRecordInfoViewModel(IntegrationRecordInfo recordInfo) : base(recordInfo)
        {
        }

    }
}
