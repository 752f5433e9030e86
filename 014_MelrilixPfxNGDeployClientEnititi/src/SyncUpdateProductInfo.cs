/*
 * Wraps a product entry for a sync-update selection list and adds an IsSelected flag that raises
 * PropertyChanged only when it actually changes. One constructor copies a set of fields from a
 * ProductInfo and derives the product key from its token. The other fills only a title and a
 * release group from a component's info.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.ComponentModel;

namespace Melrilix.Pfx.NGDeploy.Client.Enitities
{
    public class SyncUpdateProductInfo : ProductInfo, INotifyPropertyChanged
    {
        private bool _isSelected;
        /// <summary>
        /// Gets or sets IsSelelcted property.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="productInfo"></param>
        public SyncUpdateProductInfo(ProductInfo productInfo)
        {
            // The field already starts false, so this assignment raises no event.
            this.IsSelected = false;
            Title = productInfo.Title;
            ReleaseGroup = productInfo.ReleaseGroup;
            ProductCategory = productInfo.ProductCategory;
            ShortName = productInfo.ShortName;
            // The key is computed from the source's ProductToken by the shared helper rather than
            // copied, so it always matches the token.
            ProductKey = ProductTokenHelper.GetProductKey(productInfo.ProductToken);
            ReleaseNoteUrl = productInfo.ReleaseNoteUrl;
            ProductVersion = productInfo.ProductVersion;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iuComponentInfo"></param>
        public SyncUpdateProductInfo(IUComponentInfo iuComponentInfo)
        {
            // The title is the component type's enum name, and every base property not set here
            // keeps its default.
            Title = iuComponentInfo.IUComponentType.ToString();
            ReleaseGroup = iuComponentInfo.ReleaseName;
        }

        /// <summary>
        /// OnPropertyChanged method
        /// </summary>
        /// <param name="propertyName">propertyName</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// PropertyChangedEventHanler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
