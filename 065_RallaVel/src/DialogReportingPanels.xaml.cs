/*
 * Edits a set of reporting panel view models in a modal window. The constructor builds them from
 * the wrapper, hosts and panel through MC1000ReportingPanelsWrapper. OK hands the same objects
 * back to that class to save and returns DialogResult true, and Cancel returns false without
 * calling save.
 */
using System.Collections.Generic;
using System.Windows;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for DialogReportingPanels.xaml
    /// </summary>
    internal partial class DialogReportingPanels : Window
    {
        IReportingEntryWrapper _wrapper;

        public DialogReportingPanels(IReportingEntryWrapper wrapper, IEnumerable<PDOflash_mc_1000_host> hosts, PDOPanel panel)
        {
            _wrapper = wrapper;
            // Filled before InitializeComponent so the list already exists when the XAML bindings
            // to ReportingPanels are first evaluated.
            ReportingPanels = MC1000ReportingPanelsWrapper.LoadReportingPanels(wrapper, hosts, panel);

            DataContext = this;

            InitializeComponent();
        }


        public IEnumerable<ReportingPanelVM> ReportingPanels { get; set; }


        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            MC1000ReportingPanelsWrapper.SaveReportingPanels(_wrapper, this.ReportingPanels);
            DialogResult = true;
        }


        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }


        bool _isloaded = false;
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded == true) return;
            _isloaded = true;
            DataContext = this; //here because it will obliterate the binding when loading series panel
        }


    }
}
