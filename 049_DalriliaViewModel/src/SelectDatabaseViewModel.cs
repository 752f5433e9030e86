/*
 * Lists the catalogs on the server chosen in the parent dialog and, on OK, writes the picked name
 * back as the parent's NewDatabase. Every read of Items builds a new SqlServerInfo from the
 * parent's NewServer, LogIn, Password and SqlAuth and queries the server again. The base class
 * reads Items in both CanOk and SelectedItem.
 */
using System;
using System.Collections.Generic;

using Dalrilia.Common;
using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
    public class SelectDatabaseViewModel : SelectListViewModel
    {
        IParentSelectDatabase _parentVM;

        public override string EnglishName
        {
            get { return "Select SQL Database"; }
        }

        public override IEnumerable<object> Items
        {
            get
            {
                try
                {
                    // Trims the server name and uses Windows integrated security exactly when the
                    // parent's SqlAuth is false.
                    SqlServerInfo sqlServerInfo = new SqlServerInfo(_parentVM.NewServer.Trim(), false, "")
                    {
                        UserId = _parentVM.LogIn,
                        Password = _parentVM.Password,
                        IntegratedSecurity = !_parentVM.SqlAuth
                    };

                    return sqlServerInfo.GetCatalogs();
                }
                catch (Exception e)
                {
                    Utilities.ShowException(e, "Error");
                    // Returning an empty list keeps CanOk and SelectedItem in the base class
                    // working when Items.Count() is called.
                    return new List<object>();
                }
            }
        }

        #region Constructor

        public SelectDatabaseViewModel(IParentSelectDatabase parentVM)
            : base(null)
        {
            _parentVM = parentVM;
        }
        #endregion // Constructor

        #region Override methods

        /// <summary>
        /// With SQL authentication, an empty login or password shows a message and leaves the
        /// parent's NewDatabase unchanged. Otherwise the selected catalog name becomes NewDatabase,
        /// which also re-evaluates the parent's CanUpdateDatabase.
        /// </summary>
        protected override void OnClosingOk()
        {
            if (SelectedItem != null)
            {
                if (_parentVM.SqlAuth && _parentVM.LogIn == "")
                {
                    DialogFactory.ShowMessageBoxOk("Please enter Login Name.");
                    return;
                }
                else if (_parentVM.SqlAuth && _parentVM.Password == "")
                {
                    DialogFactory.ShowMessageBoxOk("Please enter Password.");
                    return;
                }
                else if (SelectedItem != null)
                {
                    _parentVM.NewDatabase = SelectedItem.ToString();
                }
            }
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }

        #endregion // Override methods
    }
}
