/*
 * Holds one private static instance of an internal helper whose constructor is private, so only
 * the class itself can create it; it declares no other members.
 */
using System.Windows;

#region Infragistics using statements
    using Infragistics.Windows.DataPresenter;
#endregion // Infragistics using statements

namespace MELRILIX.CommonUIFramework.Controls.DataGrid
{
    internal class DataPresenterBaseHelper
    {
        #region Static Members

        private static DataPresenterBaseHelper _dataPresenterBaseHelper = new DataPresenterBaseHelper();

        #endregion //Static Members

        #region Constructor

        private DataPresenterBaseHelper()
        {
        }

        #endregion //Constructor
    }
}
