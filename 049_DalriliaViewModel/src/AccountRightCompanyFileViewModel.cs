/*
 * Wraps a company file from the referenced SDK as a selectable list item, labelled by its name and
 * library path, that can be shown disabled.
 */
using MYOB.AccountRight.SDK.Contracts;

namespace Dalrilia.ViewModel
{
    public class AccountRightCompanyFileViewModel : ObjectViewModel<MYOB.AccountRight.SDK.Contracts.CompanyFile>
    {
        #region Label
        /// <summary>
        /// Example: name "Books" with path "Shared" gives "Books - Shared". With no model the label
        /// is null.
        /// </summary>
        public override string Label => ModelObject is null ? null : ModelObject.Name + " - " + ModelObject.LibraryPath;
        #endregion

        #region Construction
        public AccountRightCompanyFileViewModel(CompanyFile company)
            : base(company)
        {
            IsEnabled = true;
        }
        public AccountRightCompanyFileViewModel(CompanyFile company, bool isEnabled = true)
            : base(company)
        {
            IsEnabled = isEnabled;
        }
        public override void Refresh()
        {
            
        }
        #endregion




    }
}
