/*
 * Wraps a section for display. It exposes the section's department name and percentage flag. Its
 * summary data is queried from the database as a DataView for the forecast's local currency, the
 * current budget type, and the year tab selected in the forecast's periods view.
 */
using System.Linq;
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;
using Dalrilia.Model;
using System.Windows;
using System.Data;

namespace Dalrilia.ViewModel
{
    public class SectionViewModel : NodeViewModel<Model.Section>
    {
        public Model.Section Section => ForecastEntity;

        /// <summary>
        /// Shown only for sections that accept departments and already have one.
        /// </summary>
        public bool IsDepartmentVisible => Section is ICanAddDepartment && Section.Department != null;

        public string DepartmentName
        {
            get => Section.Department == null ? null : Section.Department.Name;
            set
            {
                // Without a department the new name is discarded.
                if (Section.Department == null)
                    return;
                Section.Department.Name = value;
            }
        }

        public bool ShowGrossProfitPercent { get => Section.ShowDepartmentPercentage; set => Section.ShowDepartmentPercentage = value; }

        /// <summary>
        /// Queried again on every read, and the setter ignores assignments. The section is cast to
        /// PnLSection to get its summary budget data types.
        /// </summary>
        public DataView SectionData { get => DalriliaDb.GetSectionDataView(Section.NodeId, Forecast.LocalCurrency.NodeId, ForecastVM.Forecast.CurrentBudget.NodeType, ForecastVM.PeriodsTabbedVM.SelectedIndex,((PnLSection)Section).SectionSummaryBudgetDataTypes.ToArray()); set { } }

        public SectionViewModel(Model.Section section) : base(section)
        {
        }

        /// <summary>
        /// The display index is offset by the selected year tab. With 12 periods per year, tab 1
        /// and display index 3 read period 15.
        /// </summary>
        public string GetPeriodLabel(int displayIndex) => Forecast.Periods[displayIndex + (ForecastVM.PeriodsTabbedVM.SelectedIndex * Forecast.PeriodsPerYear)].Label;
        
        /// <summary>
        /// Re-announcing SectionData makes bindings run the query again.
        /// </summary>
        public void RefreshData() => OnPropertyChanged(() => SectionData);
    }
}
