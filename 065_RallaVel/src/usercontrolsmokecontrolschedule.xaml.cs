/*
 * Joins the five schedule radio buttons into one group whose name ends in a unique number, so each
 * instance of this control forms its own exclusive group and a choice in one instance does not
 * clear another's.
 */
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DataPresenter.ExcelExporter;
using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for UserControlSmokeControlSchedule.xaml
    /// </summary>
    internal partial class UserControlSmokeControlSchedule : System.Windows.Controls.UserControl
    {
        public UserControlSmokeControlSchedule()
        {
            InitializeComponent();
            radYear.GroupName += UniqueNumber.getNextNumber().ToString();
            radMonth.GroupName = radYear.GroupName;
            radWeekly.GroupName = radYear.GroupName;
            radDaily.GroupName = radYear.GroupName;
            radDisabled.GroupName = radYear.GroupName;
        }
    }
}
