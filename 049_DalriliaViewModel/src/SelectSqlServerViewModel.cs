/*
 * Lists the SQL Server data sources found by SqlServerInfo and writes the chosen server into the
 * parent dialog. A failed lookup is shown to the user and Items returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Dalrilia.Common;
using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
    public class SelectSqlServerViewModel : SelectListViewModel
    {
        IParentSelectDatabase _parentVM;

        #region Base methods

        public override string EnglishName
        {
            get { return "Select SQL Server"; }
        }

        public override IEnumerable<object> Items
        {
            get
            {
                try
                {
                    return SqlServerInfo.GetDataSources();
                }
                catch (Exception e)
                {
                    Utilities.ShowException(e, "Error");
                    return null;
                }
            }
        }
        #endregion // Base methods

        #region Constructor

        public SelectSqlServerViewModel(IParentSelectDatabase parentVM)
            : base(null)
        {
            _parentVM = parentVM;
        }
        #endregion // Constructor

        #region Override methods

        /// <summary>
        /// Choosing a server sets LogIn, Password and NewDatabase to empty strings rather than
        /// null. The parent's lazy getters therefore keep them empty instead of reloading the old
        /// connection's credentials, and CanUpdateDatabase stays false until a database is picked.
        /// </summary>
        protected override void OnClosingOk()
        {
            if (SelectedItem != null && _parentVM != null)
            {
                _parentVM.NewServer = SelectedItem.ToString();
                _parentVM.LogIn = "";
                _parentVM.Password = "";
                _parentVM.NewDatabase = "";
            }
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
        #endregion //Override methods
    }
}
