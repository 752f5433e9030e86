/*
 * Imports actuals for a batch of forecasts, one at a time. Each selected entry with a positive
 * code is resolved to a node and opened as the main window's selected forecast. Its accounting
 * source is connection-tested, two actuals entry imports are run, changed records are
 * recalculated, and the forecast is closed again. The current actuals index is only ever raised,
 * never lowered. Because forecasts are handled in sequence, a failure partway leaves the earlier
 * ones already imported and closed.
 */
using System.Collections.Generic;
using Dalrilia.Model;
using Dalrilia.Common;

namespace Dalrilia.ViewModel
{
    public class BulkImportActualsIntegration
    {
        public void BukImportActuals(List<ActualForecastList> selectedForecasts, SoftwareIntegrationType selectedIntegrationType, ObjectViewModel<string> SelectedIntegrationPeriod, int SelectedPeriodIndex)
        {
            if (selectedForecasts.Count > 0)
            {
                foreach (var forecast in selectedForecasts)
                {
                    if (forecast.Code > 0)
                    {
                        var node = Node.GetNode(forecast.Code);

                        // Nodes with a non-positive id are skipped silently, so no forecast is
                        // opened for them.
                        if (node.NodeId > 0)
                        {
                            var fc = (Model.Forecast)node.ForecastEntity;

                            var f = Forecast.Open(node);
                            ForecastViewModel newfc = ViewModelFactory.GetForecastViewModel(f);
                            // The opened forecast becomes the main window's selected one before
                            // the entry view model below is created.
                            MainWindowViewModel.MainWindowVM.SelectedForecastVM = newfc;
                            // For MYOBAccounts the connection is tested with the path, user and
                            // password from a Sage50AccountsIntegrationViewModel built over the
                            // settings. Every other type tests through the settings' integration
                            // database.
                            if (selectedIntegrationType == SoftwareIntegrationType.MYOBAccounts)
                            {
                                Sage50AccountsIntegrationViewModel accountsDB = new Sage50AccountsIntegrationViewModel(fc.IntegrationSettings);
                                Sage50AccountsWrapper.TestConnection(accountsDB.AccDataPath, accountsDB.UserName, accountsDB.UserPassword, fc.IntegrationSettings.ApplicationVersion);         
                            }
                            else
                            {                                
                                string str = "";
                                fc.IntegrationSettings.IntegrationDB.TestConnection(ref str);
                            }
                            // Raises the index to the chosen period and never lowers it: a current
                            // 4 with selected 6 becomes 6, while a current 8 stays 8.
                            if (fc.CurrentActualsIndex < SelectedPeriodIndex)
                            {
                                fc.CurrentActualsIndex = SelectedPeriodIndex;
                            }
                            EnterActualsViewModel EnteractualsVM = new EnterActualsViewModel();
                            EnteractualsVM.SelectedPeriodIndex = SelectedPeriodIndex;
                            EnteractualsVM.SelectedIntegrationPeriod = SelectedIntegrationPeriod;
                            // Runs the import on the initially selected entry view model, then
                            // switches to the one at index 1 and runs it again.
                            EnteractualsVM.SelectedActualsEntryVM.ImportIntegrationProcessing();
                            EnteractualsVM.SelectedActualsEntryVM = EnteractualsVM.ActualsEntryVMs[1];
                            EnteractualsVM.SelectedActualsEntryVM.ImportIntegrationProcessing();
                            foreach (Record rd in EnteractualsVM.RecordToRecalc)
                            {
                                rd.CalculateInclDependants(false);
                            }
                            // The full budget and system recalculation runs only when at least one
                            // record was queued.
                            if (EnteractualsVM.RecordToRecalc.Count > 0)
                            {
                                fc.CalculateAllBudgetRecords();
                                fc.CalculateAllSystemRecords(true, false);
                            }
                            MainWindowViewModel.MainWindowVM.CloseForecast(f);
                        }
                    }
                }
            }
        }
    }
}
