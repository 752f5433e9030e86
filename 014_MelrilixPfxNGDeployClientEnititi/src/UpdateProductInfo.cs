using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.ComponentModel;

namespace Melrilix.Pfx.NGDeploy.Client.Enitities
{
    /// <summary>
    /// Product row of the update lists: ProductInfo with a selectable flag that notifies the
    /// bound grid.
    /// </summary>
    public class UpdateProductInfo : ProductInfo, INotifyPropertyChanged
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsSelected"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
