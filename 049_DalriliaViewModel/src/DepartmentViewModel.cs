/*
 * Exposes a department node to the view. Its percentage display flag is read and written straight
 * through to the model, and its option list and print-as-average option are read from it.
 */
using System.Collections.Generic;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class DepartmentViewModel : NodeViewModel<Department>
    {
        #region Model
        public Department Department
        {
            // ForecastEntity comes from the generic base, so here it is already typed as
            // Department.
            get { return ForecastEntity;}
        }
        #endregion
        
        #region Construction
        public DepartmentViewModel(Department department)
            : base(department)
        {
        }
        #endregion

        #region Model
        public bool ShowDepartmentPercentage
        {
            get { return Department.ShowDepartmentPercentage; }
            set { Department.ShowDepartmentPercentage = value; }
        }

        public IEnumerable<Option> DepartmentOptions
        {
            get
            {
                return Department.DepartmentOptions;
            }
        }

        /// <summary>
        /// Looked up among the department's children on each read, by the option's concrete type.
        /// </summary>
        public BooleanOption PrintOnPLTotalAsAvgOption => Department.GetChild<DepartmentPrintOnPnLTotalAvgOption>();
        #endregion
    }
}
