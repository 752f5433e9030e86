/*
 * Implements a modal dialog for editing the statistics chart's zoom limits, with a bindable model
 * for the auto flag, the X range and the Y maximum. The Save command is enabled only while no
 * element in the logical tree under the command source reports a validation error. Executed_Save
 * repeats that check before closing with DialogResult true, and cancel closes with false.
 */
using DataExplorer.DAL;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataExplorer.Statistics
{
    /// <summary>
    /// Interaction logic for StatsZoomWindow.xaml
    /// </summary>
    public partial class StatsZoomWindow : Window 
    {
    
        public StatsZoomWindow()
        {
            InitializeComponent();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }


        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The sender is the element the command binding is attached to, and its whole subtree
            // is checked.
            e.CanExecute = ValidateControl(sender as DependencyObject);
        }

        /// <summary>
        /// Walks the logical tree depth-first. All stops at the first child that fails, and OfType
        /// drops children that are not dependency objects, such as plain content strings.
        /// </summary>
        private bool ValidateControl(DependencyObject parent)
        {
            if (Validation.GetHasError(parent))
            {
                return false;
            }
            return LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>().All(ValidateControl);
        }

        private void Executed_Save(object sender, ExecutedRoutedEventArgs e)
        {
            // Moving focus first lets a focused input whose binding updates on lost focus push its
            // value and run validation before the check below.
            btnOk.Focus();
            if (!ValidateControl(sender as DependencyObject))
            {
                return;
            }

            // Setting DialogResult closes a window shown with ShowDialog and returns this value to
            // the caller.
            this.DialogResult = true;
        }
    }

    public class StatsZoomDataContext : ObservableModel
    {
        bool auto;
        public bool Auto 
        { 
            get
            {
                return auto;
            }
            set
            {
                auto = value;
                OnPropertyChanged("Auto");
            }
        
        }
        double minX;
        public double MinX 
        { 
            get
            {
                return minX;
            }
            set
            {
                minX = value;
                OnPropertyChanged("MinX");
            }
        }
        double maxX;
        public double MaxX 
        { 
            get
            {
                return maxX;
            }
            set
            {
                maxX = value;
                OnPropertyChanged("MaxX");
            }
        }
        double maxY;
        public double MaxY 
        { 
            get
            {
                return maxY;
            }
            set
            {
                maxY = value;
                OnPropertyChanged("MaxY");
            }
        
        }

        public void Default()
        {

        }
    }
}
