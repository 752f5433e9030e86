/*
 * Drives the month tabs of the daily cashflow view, one tab a month from DailyCashFlowStartDate
 * for NumberOfDailyCashFlowMonths months. The constructor fills per-month weekday counts and a
 * running total; changing SelectedIndex updates that total, recomputes the selected month's
 * day-index range, refreshes the daily cashflow data and then every main window view. The start
 * and end index getters always recompute from SelectedIndex, so they follow the selection without
 * relying on stored fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class DCTabbedViewModel : ForecastObjectViewModel
    {
        private int _dcPeriodStartIndex = 0; // The index of the first day of the selected tab
        private int _dcPeriodEndIndex = 0; // The index of the last day of the selected tab

        public int[] BusinessDaysPerMonth; // the number of business days per month

        protected int _selectedIndex = 0;
        public virtual ObservableCollection<string> TabLabelsVM
        {
            get
            {
                var tabLabelsVM = new ObservableCollection<string>();
                for (int i = 0; i < Forecast.NumberOfDailyCashFlowMonths; i++)
                {
                    tabLabelsVM.Add(Forecast.DailyCashFlowStartDate.AddMonths(i).ToString("MMMM yyyy"));
                }
                return tabLabelsVM;
            }
        }

        public int DCPeriodStartIndex
        {
            get { return GetDCPeriodStartIndex(); }
            set { _dcPeriodStartIndex = value; }
        }

        public int DCPeriodEndIndex
        {
            get { return GetDCPeriodEndIndex(); }
            set { _dcPeriodEndIndex = value; }
        }

        public int DCStartDateIndex
        {
            // Only month numbers are subtracted: a daily cashflow start in April against a
            // forecast start in January gives 3.
            get { return Forecast.DailyCashFlowStartDate.Month - Forecast.ForecastStartDate.Month; }
        }

        public int DaysInSelectedTabMonth
        {
            get { return getDaysInSelectedMonth(SelectedIndex); }
        }

        /// <summary>
        /// Counts Monday to Friday days in the month selectedIndex months after the start; a 31-day
        /// month beginning on a Monday has 8 weekend days, giving 23. Holidays are not excluded.
        /// </summary>
        public int getDaysInSelectedMonth(int selectedIndex)
        {
            DateTime selectedMonth = Forecast.DailyCashFlowStartDate.AddMonths(selectedIndex);
            DayOfWeek[] weekends = new DayOfWeek[] { DayOfWeek.Saturday, DayOfWeek.Sunday };
            var daysInSelectedMonth = DateTime.DaysInMonth(selectedMonth.Year, selectedMonth.Month);
            return (from day in Enumerable.Range(1, daysInSelectedMonth) where !weekends.Contains(new DateTime(selectedMonth.Year, selectedMonth.Month, day).DayOfWeek) select day).Count();
        }

        public int BusinessDaysStartTotal { get; set; }


        public int CycleStartIndex
        {
            // With 4 cycles a tab, tab 2 covers cycles 8 to 11.
            get { return SelectedIndex * CyclesPerTab; }
        }

        public int CycleEndIndex
        {
            get { return (SelectedIndex + 1) * CyclesPerTab - 1; }
        }
        
        public virtual int PeriodsPerTab
        {
            // Calendar days of the selected month, weekends included, unlike the business-day
            // counts.
            get {
                var date = Forecast.DailyCashFlowStartDate.AddMonths(SelectedIndex);
                return DateTime.DaysInMonth(date.Year, date.Month);
            }
        }

        public virtual int CyclesPerTab
        {
            get { return Forecast.TotalCycles; }
        }

        public virtual int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < 0) return; // Crash if we didn't do this, eg ValueListControl.

                if (_selectedIndex == value) return;
                _selectedIndex = value;
                OnPropertyChanged(() => SelectedIndex);
                // The running total is updated before the index range and data refresh, and the
                // full view refresh comes last so views read the new range.
                setBusinessDaysStartTotal();
                DCPeriodStartIndex = GetDCPeriodStartIndex();
                DCPeriodEndIndex = GetDCPeriodEndIndex();
                SelectionChanged();
                MainWindowViewModel.MainWindowVM.RefreshAllViews();
            }
        }

        public string SelectedTab
        {
            get
            {
                if (SelectedIndex < 0 || SelectedIndex >= TabLabelsVM.Count) return null;
                return TabLabelsVM[SelectedIndex];
            }
        }
        public void setBusinessDaysPerMonth()
        {
            // Sized to the month count at this call; setBusinessDaysStartTotal reads entries up to
            // SelectedIndex, so the selection must stay below that count.
            BusinessDaysPerMonth = new int[Forecast.NumberOfDailyCashFlowMonths];
            for (var i = 0; i < Forecast.NumberOfDailyCashFlowMonths; i++)
            {
                BusinessDaysPerMonth[i] = getDaysInSelectedMonth(i);
            }
        }

        public void setBusinessDaysStartTotal()
        {
            BusinessDaysStartTotal = 0;
            // Sums through the selected month inclusive: counts 21, 20 and 23 with SelectedIndex 1
            // give 41.
            for (int i = 0; i <= SelectedIndex; i++)
            {
                BusinessDaysStartTotal = BusinessDaysStartTotal + BusinessDaysPerMonth[i];
            }
        }

        public DCTabbedViewModel(Dalrilia.Model.Forecast forecast)
            : base(forecast)
        {
           setBusinessDaysPerMonth();
           setBusinessDaysStartTotal();
        }
        public string GetPeriodLabel(int displayedIndex)
        {
            // displayedIndex is an offset within the tab, added to the tab's first day index to
            // reach Forecast.Periods.
            return Forecast.Periods[DCPeriodStartIndex + displayedIndex].Label;
        }

        public string GetPeriodMonth(int displayedIndex)
        {
            // Returns the label text before its first space.
            return GetPeriodLabel(displayedIndex).Split(new char[] { ' ' })[0];
        }

        protected virtual void SelectionChanged()
        {
            RefreshData();
        }

        private int GetDCPeriodStartIndex()
        {
            // Days from the daily cashflow start to the same day of the selected month: a 1
            // January start with SelectedIndex 2 reaches 1 March, index 59 in a non-leap year.
            DateTime firstWeekDayOfMonth = Forecast.DailyCashFlowStartDate.AddMonths(SelectedIndex);
            var daysInSelectedMonth = DateTime.DaysInMonth(firstWeekDayOfMonth.Year, firstWeekDayOfMonth.Month);
            int startDateIndex = (firstWeekDayOfMonth - Forecast.DailyCashFlowStartDate).Days;
            if (startDateIndex != 0)
            {
                return startDateIndex;
            }
            return 0;
        }

        private int GetDCPeriodEndIndex()
        {
            DateTime firstWeekDayOfMonth = Forecast.DailyCashFlowStartDate.AddMonths(SelectedIndex);
            var daysInSelectedMonth = DateTime.DaysInMonth(firstWeekDayOfMonth.Year, firstWeekDayOfMonth.Month);
            int startIndex = (firstWeekDayOfMonth - Forecast.DailyCashFlowStartDate).Days;

            int endIndex = 0;

            if (startIndex == 0)
            { // we are displaying the first time period
                // For the first tab the range ends at the last day of the start month, so a 1
                // January start gives 30.
                endIndex = DateTime.DaysInMonth(Forecast.DailyCashFlowStartDate.Year, Forecast.DailyCashFlowStartDate.Month) - 1;
            }
            else
            {
                // For the March example, 59 + 31 - 1 gives 89.
                endIndex = startIndex + daysInSelectedMonth - 1; // This is the index of the last day of the current tab.
            }

            return endIndex;
        }

        public virtual void RefreshData()
        {
            ForecastVM.DailyCashflowVM.DataTabChanged();
        }
    }
}
