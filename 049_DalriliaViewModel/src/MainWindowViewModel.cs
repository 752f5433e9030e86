/*
 * Main window view model: it builds the ribbon and menu commands, keeps the list of open forecasts
 * and the selected one, and sends each command to the selected forecast's view model, its model or
 * a dialog opened through DialogFactory. Most guards and bound properties read through
 * SelectedForecastVM, so opening, selecting or closing a forecast changes what is enabled. The
 * constructor publishes the instance in MainWindowVM, which the static open methods use. It also
 * registers with the Mediator for export messages and starts a one-second status timer. Long
 * recalculations run on a background worker behind a modal progress dialog.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using MediatorLib;
using MYOB.AccountRight.SDK;
using MYOB.AccountRight.SDK.Contracts;
using MYOB.AccountRight.SDK.Contracts.Version2;
using MYOB.AccountRight.SDK.Contracts.Version2.GeneralLedger;
using MYOB.AccountRight.SDK.Contracts.Version2.Sale;
using MYOB.AccountRight.SDK.Services;
using MYOB.AccountRight.SDK.Services.GeneralLedger;
using MYOB.AccountRight.SDK.Services.Sale;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using static Dalrilia.Model.Importer;
using MessageBox = System.Windows.MessageBox;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Uses OnPropertyChanged from WorkspaceViewModel to notify bindings. Many properties here keep
    /// no state of their own and read or write through the selected forecast, so their setters
    /// raise no notification. RefreshStatus, RefreshButtons and RefreshAllViews re-raise or refresh
    /// what depends on the selection instead.
    /// </summary>
    public class MainWindowViewModel : WorkspaceViewModel
    {
        /// <summary>
        /// Concrete delegate type that OnConnectComplete uses to pass AccountRightOK to
        /// Dispatcher.Invoke, which takes a Delegate rather than a method group.
        /// </summary>
        public delegate void ConnectionToAccountRightOK();
        /// <summary>
        /// Assigned to the instance in the constructor. The static OpenForecast, and
        /// PayeeCorrection and DeleteSuplicateScriptExecute, reach window state through it, so it
        /// must be set before they run. A later construction replaces it.
        /// </summary>
        public static MainWindowViewModel MainWindowVM { get; private set; }
        /// <summary>
        /// Static stack of dialog view models shared across the application. RefreshAllViews walks
        /// it and casts each entry to DialogViewModel, so every entry must be of that type or the
        /// cast throws.
        /// </summary>
        public static readonly Stack<IDialogViewModel> CurrentDialogsVM = new Stack<IDialogViewModel>();
        /// <summary>
        /// Filled by the AccountRight company-file listing. ConnectToAccountRight clears it, and
        /// the cloud and local callbacks both append to it, in whichever order they complete.
        /// </summary>
        private ObservableCollection<AccountRightCompanyFileViewModel> _accountRightCompanyFiles = new ObservableCollection<AccountRightCompanyFileViewModel>();
        /// <summary>
        /// Open forecasts, one per tab. OpenForecast adds a view model only if it is not already
        /// present, and CloseForecast and CloseAllForecasts remove entries.
        /// </summary>
        private ObservableCollection<ForecastViewModel> _openedForecastVMs = new ObservableCollection<ForecastViewModel>();
        private bool _isDebugMode;
        private string _statusText;
        private ForecastViewModel _selectedForecastVM;
        private PrintOTRViewModel _selectedPrintOTRVM;
        private bool _isHomeTabSelected;
        private bool _isReportsTabSelected;
        private bool _isChartsTabSelected;
        private bool _isDailyCashflowTabSelected;
        private ObjectViewModel<Budget> _selectedBudgetVM;
        private bool _showSystemDataFlag;
        /// <summary>
        /// Page size for the account query in ConnectToIntegrationCompany. It is a double, which
        /// string.Format renders without a decimal point for whole values, for example 500.
        /// </summary>
        private const double PageSize = 500d;
        /// <summary>
        /// One-based page number for the $skip offset. At page 1 the offset is 500 * (1 - 1) = 0.
        /// </summary>
        private int _currentPage = 1;

        /// <summary>
        /// Each RelayCommand pairs an action with an optional can-execute predicate. Most
        /// predicates combine HasSelectedForecast, IsStandardForecast, IsConsolidation and
        /// IsForecastEditable, so commands that touch a forecast stay disabled when none is
        /// selected or when the selected one is not Open. Commands built with no predicate, such as
        /// RefreshValuesCommand and the email and about commands, have no guard here.
        /// </summary>
        public MainWindowViewModel()
        {
            // OpenForecastCommand and OpenConsolidationCommand both show the same selection
            // dialog. The close and export actions dereference SelectedForecastVM, which their
            // HasSelectedForecast guard protects.
            OpenForecastCommand = new RelayCommand(param => this.OpenForecast());
            DeleteForecastCommand = new RelayCommand(param => DeleteForecast());
            SaveForecastCommand = new RelayCommand(param => SaveForecast(), param => HasSelectedForecast);
            CopyForecastCommand = new RelayCommand(param => SaveAsForecast(), param => CanSaveAsForecast);
            ChangePasswordCommand = new RelayCommand(param => ChangePassword(), param => HasSelectedForecast);
            CloseForecastCommand = new RelayCommand(param => CloseForecast(SelectedForecastVM.Forecast), param => HasSelectedForecast);
            ExportForecastCommand = new RelayCommand(param => DialogFactory.ExportToXml(SelectedForecastVM.Forecast.NodeId), param => HasSelectedForecast);

            OpenConsolidationCommand = new RelayCommand(param => OpenForecast());
            // Consolidation commands are enabled only when the selected model is a Consolidation,
            // which also lets the casts in the recalculation methods succeed.
            RecordEliminationsCommand = new RelayCommand(param => RecordEliminations(), param => IsConsolidation);
            ReConsolidate = new RelayCommand(param => RecalcConsolidation(), param => IsConsolidation);
            ReConsolidateForce = new RelayCommand(param => RecalcConsolidationForce(), param => IsConsolidation);
            GoodwillCreateCommand = new RelayCommand(param => CreateGoodwill(), param => IsConsolidation);
            ConsolidationSettingCommand = new RelayCommand(param => CreateConsolidationSetting(), param => IsConsolidation);
            ToggleShowingSystemDataCommand = new RelayCommand(param => ToggleShowingSystemData(), param => HasSelectedForecast);
            // Export commands need only a selected forecast. Import commands use
            // CanImportFromClipboard, which also needs a standard forecast and clipboard content
            // the importer accepts.
            ExportRecordListCommand = new RelayCommand(param => ExportToClipboard(ImportDetailLevel.RecordList), param => HasSelectedForecast);
            ExportRecordDetailsCommand = new RelayCommand(param => ExportToClipboard(ImportDetailLevel.RecordDetails), param => HasSelectedForecast);
            ExportDataListCommand = new RelayCommand(param => ExportToClipboard(ImportDetailLevel.DataList), param => HasSelectedForecast);
            ImportRecordListCommand = new RelayCommand(param => ImportFromClipboard(ImportDetailLevel.RecordList), param => CanImportFromClipboard);
            ImportRecordDetailsCommand = new RelayCommand(param => ImportFromClipboard(ImportDetailLevel.RecordDetails), param => CanImportFromClipboard);
            ImportRecordCycleTotalsCommand = new RelayCommand(param => ImportFromClipboard(ImportDetailLevel.CycleTotals), param => CanImportFromClipboard);
            ImportEmployeeDetailsCommand = new RelayCommand(param => ImportEmployeeDetailsFromClipboard(), param => CanImportEmployeeDetailsFromClipboard);
            ImportDataListCommand = new RelayCommand(param => ImportFromClipboard(ImportDetailLevel.DataList), param => CanImportFromClipboard);

            // All three what-if commands share one guard: CanWhatIfs (a standard forecast whose
            // actuals have not started) plus an Open forecast.
            WhatIfMultipliersNewForecastCommand = new RelayCommand(param => SaveAsWhatIfs(), param => CanResetWhatIfs() && IsForecastEditable);
            ResetWhatIfMultipliersCommand = new RelayCommand(param => ResetWhatIfs(), param => CanResetWhatIfs() && IsForecastEditable);
            ResetWhatIfMultipliersKeepChangesCommand = new RelayCommand(param => ResetWhatIfsKeepChanges(), param => CanResetWhatIfs() && IsForecastEditable);

            // Details and Currency accept any selected forecast, while the remaining tabs need a
            // standard one. Each command passes one of the Settings_ indexes to pick the tab.
            DetailsSettingsCommand = new RelayCommand(param => ShowForecastSettings(Settings_Details), param => HasSelectedForecast && IsForecastEditable);
            CurrencySettingsCommand = new RelayCommand(param => ShowForecastSettings(Settings_Currency), param => HasSelectedForecast && IsForecastEditable);
            SalesTaxSettingsCommand = new RelayCommand(param => ShowForecastSettings(Settings_SalesTax), param => IsStandardForecast && IsForecastEditable);
            ProfileSettingsCommand = new RelayCommand(param => ShowForecastSettings(Settings_Profile), param => IsStandardForecast && IsForecastEditable);
            PayrollSettingsCommand = new RelayCommand(param => ShowForecastSettings(Settings_Payroll), param => IsStandardForecast && IsForecastEditable);
            OtherSettingsCommand = new RelayCommand(param => ShowForecastSettings(Settings_OtherSettings), param => IsStandardForecast && IsForecastEditable);
            PreferencesSettingsCommand = new RelayCommand(param => ShowForecastSettings(Settings_Preference), param => IsStandardForecast && IsForecastEditable);
            ParametersSettingsCommand = new RelayCommand(param => ShowForecastSettings(Settings_Parameters), param => IsStandardForecast && IsForecastEditable);
            ExtentSettingsCommand = new RelayCommand(param => ForecastExtent(), param => CanExtendForecast() && IsForecastEditable);

            // StartActuals needs an editable standard forecast without actuals and with what-ifs
            // hidden. EnterActuals, OpeningDebtors and OpeningCreditors do not include
            // IsForecastEditable in their guards, but EnterOpenings does.
            StartActualsCommand = new RelayCommand(param => StartActuals(), param => CanStartActuals() && IsForecastEditable);
            EnterActualsCommand = new RelayCommand(param => EnterActuals(), param => CanEnterActuals());
            EnterOpeningsCommand = new RelayCommand(param => EnterOpenings(), param => CanEnterOpenings() && IsForecastEditable);
            OpeningDebtorsCommand = new RelayCommand(param => OpeningDebtors(), param => CanEnterOpenings());
            OpeningCreditorsCommand = new RelayCommand(param => OpeningCreditors(), param => CanEnterOpenings());

            ForceRecalcAllCommand = new RelayCommand(param => ForceRecalcAllculate(), param => IsStandardForecast);
            ForceRecalcRecordsCommand = new RelayCommand(param => ForceRecalcRecords(), param => IsStandardForecast);
            RefreshValuesCommand = new RelayCommand(param => RefreshValues());

            // Integration commands need a selected standard forecast. ConnectToAccountrightCommand
            // also needs no company file chosen yet, and ConnectToAccountRightCompanyCommand is
            // offered only while the integration is not marked connected.
            AddSampleDataCommand = new RelayCommand(param => AddSampleData(), param => CanAddSampleData() && IsForecastEditable);
            ImportIntegrationDataCommand = new RelayCommand(param => ImportIntegrationData(), param => CanImportIntegrationData);
            CreateMappingDataCommand = new RelayCommand(param => CreateMappingData(), param => CanImportIntegrationData);
            IntegrationSettingsCommand = new RelayCommand(param => ShowIntegrationSettings(), param => CanImportIntegrationData);
            ConnectToXeroCommand = new RelayCommand(param => ConnectToXero(), param => CanImportIntegrationData);
            ConnectToAccountrightCommand = new RelayCommand(param => ConnectToAccountRight(), param => CanImportIntegrationData && CanConnectToAccountRightCompany);
            ConnectToAccountRightCompanyCommand = new RelayCommand(param => GetAccountRightCompanyCredentials(), param => !IsIntegrationCompanyConnected);

            EmailDeveloperCommand = new RelayCommand(param => EmailDeveloper());
            EmailSalesCommand = new RelayCommand(param => EmailSales());
            EmailSupportCommand = new RelayCommand(param => EmailSupport());
            AboutCommand = new RelayCommand(param => ShowAbout());
            // Licensing and update are unavailable in the demo version.
            LicensingCommand = new RelayCommand(param => SoftwareMaintenance.Licensing(), param => !SoftwareMaintenance.IsDemoVersion);
            UpdateDalriliaCommand = new RelayCommand(param => UpdateDalrilia(true), param => !SoftwareMaintenance.IsDemoVersion);

            DuplicateScriptExecuteCommand = new RelayCommand(param => DeleteSuplicateScriptExecute(), param => this.HasSelectedForecast && IsForecastEditable);
            PayeeCorrectionCommand = new RelayCommand(param => PayeeCorrection(), param => this.HasSelectedForecast && IsForecastEditable);

            ResetToNoActualsCommand = new RelayCommand(param => ResetActuals(), param => CanResetActuals() && IsForecastEditable);

            // Every report command goes through ShowReport with a NodeType. Budget reports need
            // only a selected forecast; the variance reports further down also need actuals
            // started.
            AssumptionsReportCommand = new RelayCommand(param => ShowReport(NodeType.SummaryReport), param => CanGenerateReport);
            ProfitAndLossSalesChartsCommand = new RelayCommand(param => ShowReport(NodeType.SalesChartsReport), param => CanGenerateReport);
            ProfitAndLossEbitdaChartsCommand = new RelayCommand(param => ShowReport(NodeType.EbitdaChartsReport), param => CanGenerateReport);
            CashFlowBankBalanceAndMovementChartsCommand = new RelayCommand(param => ShowReport(NodeType.BankBalanceAndMovementReport), param => CanGenerateReport);
            BalanceSheetWorkingDaysChartsCommand = new RelayCommand(param => ShowReport(NodeType.WorkingDaysChartsReport), param => CanGenerateReport);
            BalanceSheetDebtorDaysChartsCommand = new RelayCommand(param => ShowReport(NodeType.DebtorDaysChartsReport), param => CanGenerateReport);
            BalanceSheetNetBankChartsCommand = new RelayCommand(param => ShowReport(NodeType.NetBankCreditorsChartsReport), param => CanGenerateReport);
            ProfitAndLossReportCommand = new RelayCommand(param => ShowReport(NodeType.ProfitAndLoss), param => CanGenerateReport);
            ProfitAndLossDeptReportCommand = new RelayCommand(param => ShowReport(NodeType.ProfitAndLossDepartment), param => CanGenerateReport);
            ProfitAndLossByTrackingCommand = new RelayCommand(param => ShowReport(NodeType.ProfitAndLossTrackingReport), param => CanGenerateReport);
            CashFlowReportCommand = new RelayCommand(param => ShowReport(NodeType.CashFlow), param => CanGenerateReport);
            DailyCashFlowReportCommand = new RelayCommand(param => ShowReport(NodeType.DailyCashFlow), param => CanGenerateReport);
            BalanceSheetReportCommand = new RelayCommand(param => ShowReport(NodeType.BalanceSheet), param => CanGenerateReport);
            FundsFlowReportCommand = new RelayCommand(param => ShowReport(NodeType.FundsFlow), param => CanGenerateReport);

            ShowAllBudgetReportsCommand = new RelayCommand(param => ShowAllBudgetReports(), param => CanGenerateReport);
            CloseAllBudgetReportsCommand = new RelayCommand(param => CloseAllBudgetReports(), param => CanGenerateReport);
            PrintAllCommand = new RelayCommand(param => PrintAll(), param => CanGenerateReport);
            DailyCashflowWorksheetCommand = new RelayCommand(param => ShowDailyCashflowWorksheet());

            ProfitAndLossVarianceReportCommand = new RelayCommand(param => ShowReport(NodeType.ProfitAndLossVariance), param => CanGenerateVarianceReport());
            ProfitAndLossVarianceDeptReportCommand = new RelayCommand(param => ShowReport(NodeType.ProfitAndLossVarianceDepartment), param => CanGenerateVarianceReport());
            CashFlowVarianceReportCommand = new RelayCommand(param => ShowReport(NodeType.CashFlowVariance), param => CanGenerateVarianceReport());
            BalanceSheetVarianceReportCommand = new RelayCommand(param => ShowReport(NodeType.BalanceSheetVariance), param => CanGenerateVarianceReport());
            FundsFlowVarianceReportCommand = new RelayCommand(param => ShowReport(NodeType.FundsFlowVariance), param => CanGenerateVarianceReport());
            ShowAllVarianceReportsCommand = new RelayCommand(param => ShowAllVarianceReports(), param => CanGenerateVarianceReport());
            CloseAllVarianceReportsCommand = new RelayCommand(param => CloseAllVarianceReports(), param => CanGenerateVarianceReport());

            // Schedules and elimination reports use CanGenerateSchedule, which is the same test as
            // HasSelectedForecast.
            EmployeeScheduleCommand = new RelayCommand(param => ShowReport(NodeType.EmployeeSchedule), param => CanGenerateSchedule());
            EmployeeScheduleOldCommand = new RelayCommand(param => ShowReport(NodeType.EmployeeScheduleOldVersion), param => CanGenerateSchedule());
            FixedAssetScheduleCommand = new RelayCommand(param => ShowReport(NodeType.FixedAssetSchedule), param => CanGenerateSchedule());
            LoansReceivedScheduleCommand = new RelayCommand(param => ShowReport(NodeType.LoansReceivedSchedule), param => CanGenerateSchedule());
            LoansMadeScheduleCommand = new RelayCommand(param => ShowReport(NodeType.LoansMadeSchedule), param => CanGenerateSchedule());
            SalesTaxScheduleCommand = new RelayCommand(param => ShowReport(NodeType.SalesTaxSchedule), param => CanGenerateSchedule());
            ExchangeMovementsScheduleCommand = new RelayCommand(param => ShowReport(NodeType.ExchangeMovementsSchedule), param => CanGenerateSchedule());
            StatisticsReportCommand = new RelayCommand(param => ShowReport(NodeType.Statistics), param => CanGenerateSchedule());

            EliminationPnLCommand = new RelayCommand(param => ShowReport(NodeType.EliminationPnL), param => CanGenerateSchedule());
            EliminationBSCommand = new RelayCommand(param => ShowReport(NodeType.EliminationBS), param => CanGenerateSchedule());
            EliminationCFCommand = new RelayCommand(param => ShowReport(NodeType.EliminationCF), param => CanGenerateSchedule());
            MinorityInterestScheduleCommand = new RelayCommand(param => ShowReport(NodeType.MinorityInterestSchedule), param => CanGenerateSchedule());
            AssociateInterestScheduleCommand = new RelayCommand(param => ShowReport(NodeType.AssociateInterestSchedule), param => CanGenerateSchedule());

            // Explorer editing commands pair a check on the explorer's selected node with
            // IsForecastEditable. NewForecastCommand instead needs a logged-in user.
            AddSectionCommand = new RelayCommand(param => AddSection(), param => CanAddSection && IsForecastEditable);
            AddAssumptionSectionCommand = new RelayCommand(param => AddAssumptionSection(), param => CanAddAssumptionsSection && IsForecastEditable);
            AddFactoringSectionCommand = new RelayCommand(param => AddFactoringSection(), param => CanAddFactoringSection && IsForecastEditable);
            AddDepreciationSectionCommand = new RelayCommand(param => AddDepreciationSection(), param => CanAddDepreciationSection && IsForecastEditable);
            AddFolderCommand = new RelayCommand(param => AddFolder(), param => CanAddFolder && IsForecastEditable);
            AddRecordCommand = new RelayCommand(param => AddRecord(), param => CanAddRecord && IsForecastEditable);
            AddDepartmentCommand = new RelayCommand(param => AddDepartment(), param => CanAddDepartment && IsForecastEditable);
            LevelUpCommand = new RelayCommand(param => LevelUpRecord(), param => CanLevelUp && IsForecastEditable);
            MoveDataUpCommand = new RelayCommand(param => MoveDataUp(), param => CanMoveUp && IsForecastEditable);
            MoveDataDownCommand = new RelayCommand(param => MoveDataDown(), param => CanMoveDown && IsForecastEditable);
            MoveRecordToCommand = new RelayCommand(param => MoveRecordTo(), param => CanMoveRecord && IsForecastEditable);
            DeleteCommand = new RelayCommand(param => Delete(), param => CanDelete && IsForecastEditable);
            NewForecastCommand = new RelayCommand(param => NewForecast(NodeType.StandardForecast), param => UserMaintenance.CurrentUser != null);
            DeleteDepartmentCommand = new RelayCommand(param => DeleteDepartment(), param => CanDeleteDepartment && IsForecastEditable);
            UpdateEmployeeCommand = new RelayCommand(param => UpdateEmployeeMemo(), param => IsForecastEditable);
            // Published before the Mediator registration and the timer start, so anything those
            // trigger can already reach MainWindowVM.
            MainWindowVM = this;
            // Registration lets the Mediator deliver messages to methods marked
            // MediatorMessageSink here, such as ExportReport for "ReportExported".
            Mediator.Register(this);
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler posts
            // RefreshStatus to the WPF dispatcher with BeginInvoke. Status text and bound
            // properties are therefore touched only on the UI thread. Once enabled, the timer
            // fires every 1000 ms.
            var timer = new System.Timers.Timer();
            timer.Elapsed += (s, args) => System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() => RefreshStatus(s, args)));
            timer.Interval = 1000;
            timer.Enabled = true;
        }

        /// <summary>
        /// Asks for confirmation first because the correction cannot be undone. On OK it runs the
        /// PAYERecord balance correction with the forecast's local currency and current budget,
        /// under a wait cursor and splash. Cancel changes nothing.
        /// </summary>
        private void PayeeCorrection()
        {
            var id = SelectedForecastVM.Forecast.NodeId.Value;
            if (DialogFactory.ShowMessageBoxOkCancel("Please manually verify the Payee is shown as balance in balancesheet report. This cannot be undone. Do you want to proceed?"))
            {
                using (new WaitCursor())
                {
                    using (new Splash("Correcting the Payee..."))
                    {
                        var forecast = MainWindowVM.SelectedForecastVM.Forecast;
                        forecast.PAYERecord.CorrectingPayeeBalance(forecast.LocalCurrency, forecast.CurrentBudget);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the forecast's duplicate-deletion script for the selected forecast's node id
        /// without asking for confirmation. NodeId.Value throws InvalidOperationException if the id
        /// is null.
        /// </summary>
        private void DeleteSuplicateScriptExecute()
        {
            int forecastId = SelectedForecastVM.Forecast.NodeId.Value;
            using (new WaitCursor())
            {
                using (new Splash("Executing the Script..."))
                {
                    MainWindowVM.SelectedForecastVM.Forecast.ExecuteDeleteDuplicateScript(forecastId);
                }
                
            }
        }

        /// <summary>
        /// Hands the selected forecast to EmployeeDetailImporter. The command's only guard is
        /// IsForecastEditable, which also needs a selected forecast.
        /// </summary>
        private void UpdateEmployeeMemo()
        {
            EmployeeDetailImporter.UpdateEmployeeMemo(MainWindowVM.SelectedForecastVM.Forecast);
        }

        /// <summary>
        /// Returns true in every case.
        /// </summary>
        public bool CanUseRecordEliminations
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Opens the eliminations dialog with a null argument and fixed size arguments.
        /// </summary>
        private void RecordEliminations()
        {
            DialogFactory.
            ShowDialogWindow(new RecordEliminationsViewModel(null), 550, 1500);
        }

        public void CreateConsolidationSetting()
        {
            DialogFactory.
            ShowDialogWindow(new CreateConsolidationSettingViewModel(null), 400, 550);
        }

        /// <summary>
        /// Creates a forecast of the given type once the license check passes. StandardForecast
        /// starts with region selection and Consolidation with its own dialog; any other type is
        /// ignored. CanNewForecast shows its own message when the check fails.
        /// </summary>
        public static void NewForecast(NodeType forecastType)
        {
            if (CanNewForecast(forecastType))
            {
                switch (forecastType)
                {
                    case NodeType.StandardForecast:
                        DialogFactory.
                        ShowDialogWindow(new SelectRegionViewModel(), 400, 300);
                        break;
                    case NodeType.Consolidation:
                        DialogFactory.
                        ShowDialog(new NewConsolidationDialogViewModel());
                        break;
                }
            }
        }

        /// <summary>
        /// Opens a forecast by node id and makes it the selected, visible tab; a null id does
        /// nothing. Under a wait cursor and splash it waits for any import to end, opens the model,
        /// gets its view model, adds it to the open list if absent, selects it, closes all dialogs
        /// and switches to Home. Loading exceptions collected by the model are reported after the
        /// splash closes, and only the first one is shown.
        /// </summary>
        public static void OpenForecast(int? forecastNodeId)
        {
            if (forecastNodeId != null)
            {
                try
                {
                    Forecast forecast;
                    using (new WaitCursor())
                    {
                        using (new Splash("Opening Forecast..."))
                        {
                            Node forecastNode = Node.GetNode(forecastNodeId);
                            // Polls every 500 ms on the calling thread until the node stops
                            // importing, so Forecast.Open runs only after the import finishes. The
                            // wait has no timeout.
                            if (forecastNode.IsImporting)
                            {
                                while (forecastNode.IsImporting)
                                {
                                    Thread.Sleep(500);
                                }
                            }
                            forecast = Forecast.Open(forecastNode);
                            var forecastVM = ViewModelFactory.GetForecastViewModel(forecast);
                            // For a consolidation, the cached ConsolidationViewModel is evicted
                            // and the view model fetched again, so the returned view model is
                            // built for the model just opened instead of reusing the earlier cache
                            // entry.
                            if (forecastVM is ConsolidationViewModel)
                            {
                                ViewModelFactory.
                                RemoveCache<ConsolidationViewModel>(ViewModelFactory.GetNodeViewModel<ConsolidationViewModel, Consolidation>((Consolidation)forecastNode.ForecastEntity).ForecastEntity);
                                forecastVM = ViewModelFactory.GetForecastViewModel(forecast);
                            }

                            // Prevents a duplicate tab when the factory returns a view model that
                            // is already open.
                            if (!MainWindowVM.OpenedForecastVMs.Contains(forecastVM))
                            {
                                MainWindowVM.OpenedForecastVMs.Add(forecastVM);
                            }
                            // Selecting it runs RefreshAllViews through the setter, so the window
                            // reflects the new forecast before the dialogs close.
                            MainWindowVM.SelectedForecastVM = forecastVM;
                            DialogFactory.CloseAllDialogs();
                            MainWindowVM.IsHomeTabSelected = true;
                        }
                    }
                    // Runs after the wait cursor and splash are disposed; only the first collected
                    // exception is shown.
                    if (forecast.ExceptionsOnLoading.Count() > 0)
                    {
                        Utilities.ShowException(forecast.ExceptionsOnLoading[0], "Error");
                    }
                }
                catch (Exception exception)
                {
                    // A primary-key violation on the consolidation value table is recognised by
                    // its message text and turned into advice about duplicate record names. Any
                    // other exception goes to the generic error display. The match depends on the
                    // exact database wording.
                    if (exception.Message.Contains("Violation of PRIMARY KEY constraint 'PK_ConsolidationValueList'. Cannot insert duplicate key in object 'dbo.ConsolidationValueList'"))
                    {
                        MessageBox.Show("An error has occured while creating/opening the forecast."
                                      + Environment.NewLine
                                      + "If this is a consolidation, please check that all records are named correctly to avoid duplicate record names in the consolidation"
                                      , "Forecast 5"
                                      , MessageBoxButton.OK
                                      , MessageBoxImage.Error
                                      );
                    }
                    else
                    {
                        Utilities.ShowException(exception, "Error");
                    }
                }
            }
        }

        public void CreateGoodwill()
        {
            DialogFactory.
            ShowDialogWindow(new CreateGoodwillViewModel(), 750, 1200);
        }

        /// <summary>
        /// Same sequence as RecalcConsolidation but calls ForcedRefreshConsolidationValues. Reports
        /// close before the values change, then the view model refreshes and raises its value
        /// change so bindings reload. The cast relies on the command's IsConsolidation guard.
        /// </summary>
        public void RecalcConsolidationForce()
        {
            var id = SelectedForecastVM.Forecast.NodeId;
            using (new Splash("Re-Calculating Consolidation.\r\nPlease wait..."))
            {
                var cons = (Consolidation)SelectedForecastVM.Forecast;
                SelectedForecastVM.CloseAllReports();
                cons.ForcedRefreshConsolidationValues();
                SelectedForecastVM.Refresh();
                SelectedForecastVM.ValuesChanged();
            }
        }

        /// <summary>
        /// Closes open reports, refreshes the consolidation values, then refreshes the forecast
        /// view model and raises its value change, all under a splash.
        /// </summary>
        public void RecalcConsolidation()
        {
            var id = SelectedForecastVM.Forecast.NodeId;
            using (new Splash("Re-Calculating Consolidation.\r\nPlease wait..."))
            {
                var cons = (Consolidation)SelectedForecastVM.Forecast;
                SelectedForecastVM.CloseAllReports();
                cons.RefreshConsolidationValues();
                SelectedForecastVM.Refresh();
                SelectedForecastVM.ValuesChanged();
            }
        }

        /// <summary>
        /// Compares program and database versions. A negative result is treated as the client being
        /// older: the user is told and the application shuts down with exit code 0. Equal or newer
        /// clients continue.
        /// </summary>
        public void CheckApplicationVersion()
        {
            if (Utilities.CompareVersion(DalriliaDb.ProgramVersion, DalriliaDb.GetDatabaseVersion()) < 0)
            {
                DialogFactory.
                ShowMessageBoxOk("The Forecast 5 Client you are running has an older version that the database you are connecting to, please update your client and try again.", "Version Control");
                System.Windows.Application.Current.Shutdown(0);
            }
        }

        public void OpenForecast()
        {
            DialogFactory.
            ShowDialog(new SelectDatabaseForecastViewModel());
        }

        public void DeleteForecast()
        {
            DialogFactory.
            ShowDialog(new DeleteForecastViewModel());
        }

        /// <summary>
        /// Saves the selected forecast, then shows a short confirmation splash. The command runs
        /// only with a forecast selected.
        /// </summary>
        void SaveForecast()
        {
            SelectedForecastVM.Forecast.Save();
            new Splash("Forecast has been saved.", 1000);
        }

        public bool CanSaveAsForecast
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// License check with a side effect: when the limit is reached it shows a message before
        /// returning false, so callers do not add their own.
        /// </summary>
        internal static bool CanNewForecast(NodeType nodeType)
        {
            if (SoftwareMaintenance.CanNewForecast(nodeType))
            {
                return true;
            }
            DialogFactory.
            ShowMessageBoxOk("Number of Forecasts exceed the license limit", null);
            return false;
        }

        /// <summary>
        /// Opens the save-as dialog after the license check. The dialog calls back into
        /// SaveAsForecast with its result and false, which marks an ordinary copy rather than a
        /// what-if save.
        /// </summary>
        void SaveAsForecast()
        {
            if (CanNewForecast(SelectedForecastVM.Forecast.NodeType))
            {
                DialogFactory.
                ShowDialog(new SaveAsDialogViewModel(SelectedForecastVM.Forecast.Node, n => SaveAsForecast(n, false), null, "", false, "Save As Forecast", false));
            }
        }

        /// <summary>
        /// Same path as SaveAsForecast but uses the what-if dialog and calls back with true, so the
        /// copy also keeps the what-if values as budget.
        /// </summary>
        void SaveWhatIfAsForecast()
        {
            if (CanNewForecast(SelectedForecastVM.Forecast.NodeType))
            {
                DialogFactory.
                ShowDialog(new SaveWhatIfDialogViewModel(SelectedForecastVM.Forecast.Node, n => SaveAsForecast(n, true), null));
            }
        }

        /// <summary>
        /// Callback for both save-as dialogs. The dialog result resolves to a new name and a flag
        /// for copying record values. Importer.Copy receives the current node id and current name,
        /// and only afterwards is the open view model renamed, stamped with the current time and
        /// taken off what-ifs. A what-if save then keeps the what-if changes as budget.
        /// </summary>
        internal void SaveAsForecast(object result, bool saveWhatIfAsForecast)
        {
            Tuple<string, bool> resolved = SaveAsDialogViewModel.ResolveDialogResult(result);
            string forecastName = resolved.Item1;
            bool copyRecordValues = resolved.Item2;
            using (new WaitCursor())
            {
                Importer.Copy(SelectedForecastVM.Forecast.Node.Id, SelectedForecastVM.Forecast.Name, copyRecordValues);
            }
            SelectedForecastVM.Name = forecastName;
            SelectedForecastVM.Forecast.LastUpdated = DateTime.Now;
            SelectedForecastVM.Forecast.WhatIfsSelected = false;
            if (saveWhatIfAsForecast)
            {
                SelectedForecastVM.Forecast.ResetWhatIfsKeepChanges();
            }
        }

        /// <summary>
        /// Pushes a display change to the selected forecast. The explorer tree is rebuilt only in
        /// debug mode, and nothing happens without a selected forecast.
        /// </summary>
        void DisplayChanged()
        {
            if (HasSelectedForecast)
            {
                SelectedForecastVM.DisplayedBudgetDataChanged();
                if (IsDebugMode)
                {
                    SelectedForecastVM.ForecastExplorerVM.RefreshTree();
                }
            }
        }

        /// <summary>
        /// Flips the system-data flag, whose setter updates the button caption, then redraws the
        /// displayed data.
        /// </summary>
        public void ToggleShowingSystemData()
        {
            ShowSystemDataFlag = !ShowSystemDataFlag;
            DisplayChanged();
        }

        /// <summary>
        /// Title is computed on every read, so raising its change is enough to refresh the caption.
        /// </summary>
        public void UpdateTitleBar()
        {
            OnPropertyChanged("Title");
        }

        void ChangePassword()
        {
            DialogFactory.
            ShowDialog(new ChangePasswordDialogViewModel());
        }

        /// <summary>
        /// Closes a forecast and moves selection to the last remaining tab. The model closes under
        /// a splash, authenticated Xero connections are dropped, and the AccountRight company
        /// selection stored on the selected view model is cleared. SelectedForecastVM is the entry
        /// removed from the open list, and each caller in this class passes that view model's
        /// Forecast.
        /// </summary>
        public void CloseForecast(Forecast forecast)
        {
            using (new Splash("Please wait while cleaning the cache...", 0))
            {
                forecast.Close();
            }
            if (forecast.SoftwareIntegrationType == SoftwareIntegrationType.Xero && forecast.IntegrationSettings.IntegrationDB.IsAuthenitcated)
            {
                forecast.IntegrationSettings.IntegrationDB.DisconnectConnecitons();
            }
            if (SelectedAccountRightCompanyFile != null)
            {
                SelectedAccountRightCompanyFile = null;
            }

            OpenedForecastVMs.
            Remove(SelectedForecastVM);

            // LastOrDefault gives null once the last forecast closes. The setter raises no
            // notification and skips RefreshAllViews for null, so the change is raised explicitly
            // on the next line.
            SelectedForecastVM = OpenedForecastVMs.LastOrDefault();
            OnPropertyChanged("SelectedForecastVM");
            if (SelectedForecastVM != null)
            {
                SelectedForecastVM.ForecastExplorerVM.Refresh();
            }
            UpdateTitleBar();
        }

        /// <summary>
        /// Clears the selection first, then walks the list backwards so RemoveAt does not shift
        /// entries that are still to be visited.
        /// </summary>
        internal void CloseAllForecasts()
        {
            this.SelectedForecastVM = null;
            for (int i = OpenedForecastVMs.Count - 1; i >= 0; i--)
            {
                OpenedForecastVMs[i].Forecast.Close();
                OpenedForecastVMs.RemoveAt(i);
            }
            UpdateTitleBar();
        }

        /// <summary>
        /// Opens the four main budget reports in turn. Cash flow opens with bank-account selection
        /// turned off.
        /// </summary>
        void ShowAllBudgetReports()
        {
            ShowReport(NodeType.ProfitAndLoss);
            ShowReport(NodeType.CashFlow, false);
            ShowReport(NodeType.BalanceSheet);
            ShowReport(NodeType.FundsFlow);
        }

        void ShowAllVarianceReports()
        {
            ShowReport(NodeType.ProfitAndLossVariance);
            ShowReport(NodeType.CashFlowVariance, false);
            ShowReport(NodeType.BalanceSheetVariance);
            ShowReport(NodeType.FundsFlowVariance);
        }

        /// <summary>
        /// Closes every report before showing the print-all dialog.
        /// </summary>
        void PrintAll()
        {
            CloseAllReports();
            DialogFactory.
            ShowDialog(new OneTouchPrintAllViewModel());
        }

        /// <summary>
        /// Starts exporting several reports into one workbook; ExportReport drives each later step
        /// as "ReportExported" messages arrive. An empty list does nothing. When a cycle label
        /// matches selectedCycle, only that cycle is exported; otherwise export starts at the first
        /// cycle with IsExportAllYears set, and ExportReport then steps through the cycles.
        /// </summary>
        public void ExportAllToExcel(List<NodeType> reports, string selectedCycle, string template)
        {
            if (reports.Count > 0)
            {
                try
                {
                    SelectedForecastVM.ReportsToExport = reports;

                    if (SelectedForecastVM.Forecast.CyclePeriods.Any(c => c.Label == selectedCycle))
                    {
                        SelectedForecastVM.SelectedExportCycle = SelectedForecastVM.Forecast.CyclePeriods.FirstOrDefault(c => c.Label == selectedCycle);
                        SelectedForecastVM.IsExportAllYears = false;
                    }
                    else
                    {
                        SelectedForecastVM.SelectedExportCycle = SelectedForecastVM.Forecast.CyclePeriods[0];
                        SelectedForecastVM.IsExportAllYears = true;
                    }

                    // A non-blank template is copied to the workbook path only when no workbook
                    // exists there yet, so an existing workbook is kept and appended to.
                    if (template != null && !string.IsNullOrEmpty(template.Trim()) && !File.Exists(SelectedForecastVM.WorkBookPath))
                    {
                        File.Copy(template, SelectedForecastVM.WorkBookPath, true);
                    }
                    // Only the first report opens here. ExportReport removes it from
                    // ReportsToExport when it reports back and opens the next one.
                    SelectedForecastVM.ShowReport(SelectedForecastVM.ReportsToExport[0], SelectedBudgetVM.ModelObject, false);
                }
                catch (IOException ex)
                {
                    MessageBox.Show("An error occured while using the template: \r\n\r\n"
                                  + ex.Message
                                  + "\r\n\r\nIf you have any Excel files open, close them and try again."
                                  , "Excel Export"
                                  , MessageBoxButton.OK
                                  , MessageBoxImage.Error
                                  );
                }
            }
        }

        /// <summary>
        /// Handler for "ReportExported", run once per finished export step. In all-years mode a
        /// report with cycles left advances with ShowNextCycle and stays queued. It is dropped once
        /// its summary is done, or at once for variance reports and for schedules on their
        /// next-cycle summary; SummaryReport is never cycled. Example with one cycle and
        /// [ProfitAndLoss, CashFlow]: the first message removes ProfitAndLoss and opens CashFlow,
        /// and the second empties the list and offers to open the workbook.
        /// </summary>
        [MediatorMessageSink("ReportExported", ParameterType = typeof(NodeType))]
        public async void ExportReport(NodeType toRemove)
        {
            if (SelectedForecastVM.IsExportAllYears && toRemove != NodeType.SummaryReport)
            {
                ReportViewModel exportingReportVM = SelectedForecastVM.OpenedReportVMs[0];
                if (exportingReportVM.HasDoneSummary || exportingReportVM.Report is VarianceReport || (exportingReportVM.Report is Schedule && exportingReportVM.IsNextCycleSummary))
                {
                    SelectedForecastVM.ReportsToExport.Remove(toRemove);
                    // Short awaited delays come before closing reports and before the next cycle.
                    // As an async void method, exceptions after an await go to the dispatcher, not
                    // back to the Mediator call.
                    await Task.Delay(200);
                    CloseAllReports();
                }
                else
                {
                    await Task.Delay(100);
                    exportingReportVM.ShowNextCycle();
                    return;
                }
            }
            else
            {
                SelectedForecastVM.ReportsToExport.Remove(toRemove);
                await Task.Delay(200);
                CloseAllReports();
            }

            // If reports remain, the next one opens with the selected budget. Otherwise the export
            // state is cleared, reports close, and the workbook opens if the user agrees and the
            // file exists.
            if (SelectedForecastVM.ReportsToExport.Count > 0)
            {
                SelectedForecastVM.ShowReport(SelectedForecastVM.ReportsToExport[0], SelectedBudgetVM.ModelObject, false);
            }
            else
            {
                SelectedForecastVM.SelectedExportCycle = null;
                SelectedForecastVM.ReportsToExport.Clear();
                await Task.Delay(200);
                CloseAllReports();
                if (DialogFactory.ShowMessageBoxYesNo("Export Completed \r\n Do you want to open the workbook?", "Export Completed") && new FileInfo(SelectedForecastVM.WorkBookPath).Exists)
                {
                    Process.Start(SelectedForecastVM.WorkBookPath);
                }
            }
        }

        internal void CloseAllBudgetReports()
        {
            if (HasSelectedForecast)
            {
                SelectedForecastVM.CloseAllBudgetReports();
            }
        }

        internal void CloseAllVarianceReports()
        {
            if (HasSelectedForecast)
            {
                SelectedForecastVM.CloseAllVarianceReports();
            }
        }

        internal void CloseAllReports()
        {
            if (HasSelectedForecast)
            {
                SelectedForecastVM.CloseAllReports();
            }
        }

        /// <summary>
        /// Opens one report using the selected budget's model; SelectedBudgetVM falls back to the
        /// first budget when none is chosen. A forecast must be selected.
        /// </summary>
        void ShowReport(NodeType reportType, bool selectBankAccount = true)
        {
            SelectedForecastVM.ShowReport(reportType, SelectedBudgetVM.ModelObject, selectBankAccount);
        }

        void ShowDailyCashflowWorksheet()
        {
            SelectedForecastVM.ShowDailyCashflowWorksheet();
        }

        #region CanGenerateReport

        /// <summary>
        /// Report commands need only a selected forecast. RefreshButtons re-raises this property.
        /// </summary>
        public bool CanGenerateReport
        {
            get
            {
                return HasSelectedForecast;
            }
        }
        #endregion

        #region CanGenerateSchedule
        public bool CanGenerateSchedule()
        {
            return SelectedForecastVM != null;
        }
        #endregion

        #region ShowUserMaintenance

        public static void ShowUserMaintenance(int tabIndex)
        {
        }
        #endregion // ShowUserMaintenance

        #region ShowForecastSettingsCommand

        /// <summary>
        /// Tab indexes passed to SettingsDialogViewModel to choose which settings tab opens.
        /// </summary>
        public static readonly int Settings_Details = 0;
        public static readonly int Settings_Currency = 1;
        public static readonly int Settings_SalesTax = 2;
        public static readonly int Settings_Profile = 3;
        public static readonly int Settings_Payroll = 4;
        public static readonly int Settings_OtherSettings = 6;
        public static readonly int Settings_Preference = 7;
        public static readonly int Settings_Parameters = 8;
        public static readonly int Settings_Sage50 = 9;
        /// <summary>
        /// Opens the settings dialog for the selected forecast at the given tab index.
        /// </summary>
        public void ShowForecastSettings(int tabIndex)
        {
            DialogFactory.
            ShowDialogWindow(new SettingsDialogViewModel(SelectedForecastVM.Forecast, tabIndex), 750, 1100);
        }
        #endregion // ShowForecastSettingsCommand

        #region ForecastExtent

        public void ForecastExtent()
        {
            DialogFactory.
            ShowDialog(new ForecastExtentViewModel());
        }
        #endregion // ForecastExtent

        /// <summary>
        /// Opens a new mail message through the shell's mailto handler with a preset subject; the
        /// two methods below do the same with other recipients.
        /// </summary>
        public void EmailDeveloper()
        {
            Process.
            Start("mailto:dev@vendor.example?subject=Development Suggestion");
        }

        public void EmailSales()
        {
            Process.
            Start("mailto:sales@vendor.example?subject=Sales Opportunity");
        }

        public void EmailSupport()
        {
            Process.
            Start("mailto:support@vendor.example?subject=UK Support");
        }

        public void ShowAbout()
        {
            DialogFactory.
            ShowDialog(new AboutViewModel());
        }

        /// <summary>
        /// Blocks the calling thread in 500 ms steps until background initialisation ends, then
        /// starts actuals on the model. The view model is told actuals changed and views refresh;
        /// the displayed data also refreshes when a record is selected, and DisplayChanged finishes
        /// the redraw.
        /// </summary>
        public void StartActuals()
        {
            while (SelectedForecastVM.Forecast.IsBackgroundTasking)
            {
                Thread.Sleep(500);
            }
            SelectedForecastVM.Forecast.StartActuals();
            SelectedForecastVM.ActualsChanged();
            Refresh();
            if (SelectedForecastVM.SelectedRecordVM != null)
            {
                SelectedForecastVM.DisplayedBudgetDataChanged();
            }
            Refresh();
            DisplayChanged();
        }

        /// <summary>
        /// Asks twice. The first prompt confirms the reset; the second decides whether actuals
        /// become the budget and is passed as keepActualsAsBudget. No to the first prompt changes
        /// nothing. Like StartActuals, it waits for background work first.
        /// </summary>
        public void ResetActuals()
        {
            if (DialogFactory.ShowMessageBoxYesNo("Are you sure you want to reset to no actuals", "Reset to No Actuals"))
            {
                while (SelectedForecastVM.Forecast.IsBackgroundTasking)
                {
                    Thread.Sleep(500);
                }
                bool keepActualsAsBudget = DialogFactory.ShowMessageBoxYesNo("Do you want to keep \"actuals\" as your budget?", "Reset to No Actuals");
                SelectedForecastVM.Forecast.ResetActuals(keepActualsAsBudget);
                SelectedForecastVM.ActualsChanged();
                Refresh();
                if (SelectedForecastVM.SelectedRecordVM != null)
                {
                    SelectedForecastVM.DisplayedBudgetDataChanged();
                }
                Refresh();
                DisplayChanged();
            }
        }
        #region CanStartActuals

        /// <summary>
        /// Actuals can start only on a standard forecast that has not started them and is not
        /// showing what-ifs.
        /// </summary>
        public bool CanStartActuals()
        {
            return IsStandardForecast &&
                    !SelectedForecastVM.ForecastEntity.ActualsStarted &&
                    !ShowWhatIfs;
        }
        #endregion 

        /// <summary>
        /// Checks for an update and applies it. It refuses while a forecast is open, and without a
        /// logged-in user it opens database selection instead. The first call only checks. A result
        /// of -2 asks the user and, on OK, calls again with the install flag true. -1 reports that
        /// the client is up to date, and 1 shuts the application down. Any other result ends
        /// silently, and any exception is shown as an update error.
        /// </summary>
        public void UpdateDalrilia(bool showVersionUpToDate = true)
        {
            try
            {
                if (HasSelectedForecast)
                {
                    DialogFactory.
                    ShowMessageBoxOkCancel("Please close your forecasts before checking for update.", "Update Dalrilia");
                    return;
                }

                if (UserMaintenance.CurrentUser == null)
                {
                    DialogFactory.
                    ShowDialog(new SelectDatabaseForecastViewModel());
                    return;
                }

                int updateCount = SoftwareMaintenance.UpdateDalrilia(showVersionUpToDate, false);
                if (updateCount == -2)
                {
                    if (DialogFactory.ShowMessageBoxOkCancel("A new version of Dalrilia is available. Do you want to update now?"))
                    {
                        updateCount = SoftwareMaintenance.UpdateDalrilia(showVersionUpToDate, true);
                    }
                }
                if (updateCount == -1)
                {
                    DialogFactory.
                    ShowMessageBoxOk("No new versions found. Your application is up-to-date.", "Update Dalrilia");
                }
                if (updateCount == 1)
                {
                    System.Windows.Application.Current.Shutdown();
                }
            }
            catch (Exception ex)
            {
                DialogFactory.
                ShowMessageBoxOk("There was an error while trying to update the application.\r\n" + ex.Message, "Update Dalrilia Error");
            }
        }

        void EnterOpenings()
        {
            DialogFactory.
            ShowDialog(new EnterOpeningsViewModel());
        }

        void EnterActuals()
        {
            DialogFactory.
            ShowDialog(new EnterActualsViewModel());
        }

        /// <summary>
        /// Runs ForceRecalcAll, with its own modal progress, before opening the debtors openings
        /// for the selected forecast; OpeningCreditors does the same for creditors.
        /// </summary>
        public void OpeningDebtors()
        {
            ForceRecalcAll();
            if (HasSelectedForecast)
            {
                SelectedForecastVM.OpeningDebtors();
            }
        }

        public void OpeningCreditors()
        {
            ForceRecalcAll();
            if (HasSelectedForecast)
            {
                SelectedForecastVM.OpeningCreditors();
            }
        }

        /// <summary>
        /// Recalculates the selected forecast's system records behind a modal progress dialog. When
        /// the model flags a recalculation as needed, open reports close first and the background
        /// work reindexes the database before calculating.
        /// </summary>
        public void ForceRecalcAllculate()
        {
            if (HasSelectedForecast)
            {
                if (SelectedForecastVM.Forecast.IsRecalcNeeded)
                {
                    CloseAllReports();
                }
                DoWorkWithModal(progress =>
                {
                    progress.Report("Calculating System Records... \r\nPlease Wait.");
                    if (SelectedForecastVM.Forecast.IsRecalcNeeded)
                    {
                        DalriliaDb.ReindexDB();
                    }
                    SelectedForecastVM.Forecast.CalculateAllSystemRecords(false, true);
                }, "Calculating System Records... \r\nPlease Wait.");
            }
        }

        /// <summary>
        /// Like ForceRecalcAllculate without the reindex, plus a pass over every financing record:
        /// its advance balance derivation is calculated, then the record itself, both in local
        /// currency against the current budget. It also runs on each change of the Reports, Charts
        /// and Daily Cashflow tab flags.
        /// </summary>
        public void ForceRecalcAll()
        {
            if (HasSelectedForecast)
            {
                if (SelectedForecastVM.Forecast.IsRecalcNeeded)
                {
                    CloseAllReports();
                }
                DoWorkWithModal(progress =>
                {
                    progress.Report("Calculating System Records... \r\nPlease Wait.");
                    SelectedForecastVM.Forecast.CalculateAllSystemRecords(false, true);

                    // ToList takes a snapshot of the financing records before the loop
                    // recalculates them.
                    foreach (var item in SelectedForecastVM.Forecast.Records.Where(x => x.NodeType == NodeType.FinancingRecord).ToList())
                    {
                        var financingRecord = (FinancingRecord)item.ForecastEntity;
                        financingRecord.AdvanceBalance.Derivation.Calculate(SelectedForecastVM.Forecast.LocalCurrency, SelectedForecastVM.Forecast.CurrentBudget);
                        financingRecord.Calculate(SelectedForecastVM.Forecast.LocalCurrency, SelectedForecastVM.Forecast.CurrentBudget);
                    }
                }, "Calculating System Records... \r\nPlease Wait.");
            }
        }

        /// <summary>
        /// IsRecalcNeeded is set before the checks, so with a forecast selected, reports always
        /// close and the database is always reindexed before every budget record is recalculated.
        /// The first line needs a selected forecast, which the IsStandardForecast guard provides.
        /// </summary>
        public void ForceRecalcRecords()
        {
            SelectedForecastVM.Forecast.IsRecalcNeeded = true;
            if (HasSelectedForecast)
            {
                if (SelectedForecastVM.Forecast.IsRecalcNeeded)
                {
                    CloseAllReports();
                }
                DoWorkWithModal(progress =>
                {
                    progress.Report("Calculating Budget Records...\r\nThis can take sometime. \r\nPlease Wait.");
                    if (SelectedForecastVM.Forecast.IsRecalcNeeded)
                    {
                        DalriliaDb.ReindexDB();
                    }
                    SelectedForecastVM.Forecast.CalculateAllBudgetRecords();
                }, "Calculating Budget Records...\r\nThis can take sometime. \r\nPlease Wait.");
            }
        }

        /// <summary>
        /// Runs work on a BackgroundWorker while a modal ProgressDialog blocks input, and returns
        /// after the work ends. The worker starts from the dialog's Loaded event, so it cannot
        /// close the dialog before the dialog is shown. Progress&lt;string&gt; is created on the UI
        /// thread, so Report calls update the dialog text there. RunWorkerCompleted, also on the UI
        /// thread, stores any error and closes the dialog; ShowDialog then returns and the error is
        /// shown.
        /// </summary>
        public static void DoWorkWithModal(Action<IProgress<string>> work, string message)
        {
            ProgressDialog splash = new ProgressDialog(message);
            Exception workError = null;
            splash.Loaded += (_, args) =>
            {
                var bgw = new BackgroundWorker();
                Progress<string> progress = new Progress<string>(data => { splash.Text = data; });
                bgw.DoWork += (s, workerArgs) => { work(progress); };
                bgw.RunWorkerCompleted += (s, workerArgs) => { workError = workerArgs.Error; splash.Close(); };
                bgw.RunWorkerAsync();
            };
            splash.ShowDialog();
            if (workError != null)
            {
                Utilities.ShowException(workError, "Error");
            }
        }

        #region CanExtendForecast
        /// <summary>
        /// Extending is blocked for consolidations and while what-ifs are shown.
        /// </summary>
        public bool CanExtendForecast()
        {
            return IsStandardForecast && !ShowWhatIfs;
        }
        #endregion 

        #region CanEnterActuals
        public bool CanEnterActuals()
        {
            return IsStandardForecast &&
                    SelectedForecastVM.ActualsStarted;
        }
        #endregion 

        #region CanResetActuals
        /// <summary>
        /// Reset to no actuals uses the same test as entering actuals.
        /// </summary>
        public bool CanResetActuals()
        {
            return CanEnterActuals();
        }
        #endregion

        #region CanGenerateVarianceReport
        /// <summary>
        /// Needs actuals started; unlike CanEnterActuals, any forecast type qualifies.
        /// </summary>
        public bool CanGenerateVarianceReport()
        {
            return HasSelectedForecast && SelectedForecastVM.ActualsStarted;
        }
        #endregion

        #region CanEnterOpenings
        public bool CanEnterOpenings()
        {
            return IsStandardForecast;
        }
        #endregion 

        public bool CanAddSampleData()
        {
            return IsStandardForecast;
        }

        /// <summary>
        /// True only for a StandardForecast model. Most explorer, settings and actuals guards build
        /// on it.
        /// </summary>
        public bool IsStandardForecast
        {
            get
            {
                return HasSelectedForecast &&
                       SelectedForecastVM.Forecast is StandardForecast;
            }
        }

        public bool IsConsolidation
        {
            get
            {
                return HasSelectedForecast &&
                       SelectedForecastVM.Forecast is Consolidation;
            }
        }

        /// <summary>
        /// IsWhatIfsEnabled and IsActualsEnabled are opposite states of ActualsStarted when a
        /// forecast is selected; both are false without one.
        /// </summary>
        public bool IsWhatIfsEnabled
        {
            get
            {
                return HasSelectedForecast &&
                       !SelectedForecastVM.ActualsStarted;
            }
        }

        public bool IsActualsEnabled
        {
            get
            {
                return HasSelectedForecast &&
                       SelectedForecastVM.ActualsStarted;
            }
        }

        bool CanResetWhatIfs()
        {
            return CanWhatIfs;
        }

        /// <summary>
        /// The confirmation guards only the reset itself; RefreshAllViews runs whatever the answer.
        /// </summary>
        void ResetWhatIfs()
        {
            if (DialogFactory.
            ShowMessageBoxYesNo("Are you sure you want to reset all the What If Multipliers? This can not be undone."))
            {
                SelectedForecastVM.Forecast.ResetWhatIfs();
            }
            RefreshAllViews();
        }

        public void ResetWhatIfsKeepChanges()
        {
            if (DialogFactory.
            ShowMessageBoxYesNo("Are you sure you want to save all the What If Values as Budget? This can not be undone."))
            {
                SelectedForecastVM.Forecast.ResetWhatIfsKeepChanges();
            }
            RefreshAllViews();
        }

        /// <summary>
        /// On Yes, clears the what-if multipliers, then opens the what-if save dialog. That
        /// dialog's callback copies the forecast and keeps the what-if values as budget.
        /// </summary>
        void SaveAsWhatIfs()
        {
            if (DialogFactory.
            ShowMessageBoxYesNo("Are you sure you want to save all the What If Values as Budget in a new Forecast?"))
            {
                SelectedForecastVM.Forecast.ResetWhatIfMultiplier();
                SaveWhatIfAsForecast();
                RefreshAllViews();
            }
        }

        /// <summary>
        /// Refreshes the window, re-raises AllowEliminations, refreshes each dialog in
        /// CurrentDialogsVM and tells the selected forecast its values changed.
        /// </summary>
        public void RefreshAllViews()
        {
            Refresh();

            OnPropertyChanged("AllowEliminations");

            foreach (var item in CurrentDialogsVM)
            {
                ((DialogViewModel)item).Refresh();
            }

            if (SelectedForecastVM != null)
            {
                SelectedForecastVM.ValuesChanged();
            }
        }

        /// <summary>
        /// Editing needs a selected forecast with status Open; any other status disables most
        /// editing commands.
        /// </summary>
        public bool IsForecastEditable
        {
            get
            {
                return SelectedForecastVM != null && SelectedForecastVM.Forecast.ForecastStatus == ForecastStatus.Open;
            }
        }

        public bool HasSelectedForecast
        {
            get
            {
                return SelectedForecastVM != null;
            }
        }

        /// <summary>
        /// Adds sample data under a wait cursor, switches to Home, and refreshes the explorer tree
        /// and its search list so the new records appear. The status text set first is replaced on
        /// the timer's next tick.
        /// </summary>
        void AddSampleData()
        {
            StatusText = "Generating Sample Data...";
            using (new WaitCursor())
            {
                SelectedForecastVM.Forecast.AddSampleData();
                IsHomeTabSelected = true;
                SelectedForecastVM.ForecastExplorerVM.RefreshTree();
                SelectedForecastVM.ForecastExplorerVM.RefreshSearchRecords();
            }
        }

        /// <summary>
        /// The explorer actions from here on forward to the explorer's selected item view model;
        /// the matching Can properties decide when they are enabled.
        /// </summary>
        void AddSection()
        {
            SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.AddSection();
        }

        void AddAssumptionSection()
        {
            SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.AddAssumptionSection();
        }

        void AddFactoringSection()
        {
            SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.AddFactoringSection();
        }

        void AddDepreciationSection()
        {
            SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.AddDepreciationSection();
        }

        void AddDepartment()
        {
            SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.AddDepartment();
        }

        void AddFolder()
        {
            try
            {
                SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.AddFolder();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        void AddRecord()
        {
            try
            {
                SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.AddRecord();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        void MoveDataUp()
        {
            SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.MoveDataUp();
        }

        void MoveDataDown()
        {
            SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.MoveDataDown();
        }

        void MoveRecordTo()
        {
        }

        void LevelUpRecord()
        {
            SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.LevelUpRecord();
        }

        void Delete()
        {
            SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.Delete();
        }

        /// <summary>
        /// Uses the same explorer delete as Delete; only the command guard differs, requiring the
        /// selected node to be a Department.
        /// </summary>
        void DeleteDepartment()
        {
            SelectedForecastVM.ForecastExplorerVM.SelectedItemVM.Delete();
        }

        /// <summary>
        /// System records are recalculated in a modal step before the forecast is written to the
        /// clipboard at the chosen detail level. CanImportFromClipboard is re-raised because the
        /// clipboard content has just changed.
        /// </summary>
        void ExportToClipboard(ImportDetailLevel detailLevel)
        {
            DoWorkWithModal(progress =>
            {
                SelectedForecastVM.Forecast.CalculateAllSystemRecords(false, true);
            }, "Calculating and Checking System Records... \r\nPlease Wait."
            );
            Importer.ExportToClipboard(SelectedForecastVM.Forecast, detailLevel);
            OnPropertyChanged("CanImportFromClipboard");
            new Splash("Export completed.", 2000);
        }

        /// <summary>
        /// Base of the local AccountRight API. A company file whose lower-cased URI path contains
        /// it is treated as local and uses the local configuration.
        /// </summary>
        private const string LocalApiUrl = "http://localhost:8080/accountright";
        /// <summary>
        /// Developer key and secret for the cloud ApiConfiguration built in ConnectToAccountRight.
        /// </summary>
        private const string DeveloperKey = "YOUR_DEVELOPER_KEY";
        private const string DeveloperSecret = "YOUR_DEVELOPER_SECRET";
        /// <summary>
        /// Passed as the final argument of the cloud ApiConfiguration.
        /// </summary>
        private const bool UseCloud = true;
        /// <summary>
        /// Built by ConnectToAccountRight and read by ConnectToIntegrationCompany,
        /// ImportIntegrationData and AccountRightOK, so the listing has to run before them.
        /// </summary>
        private IApiConfiguration _configurationCloud;
        private IApiConfiguration _configurationLocal;
        private IOAuthKeyService _oAuthKeyService;

        /// <summary>
        /// Lists AccountRight company files from both the cloud and the local API. The cloud side
        /// needs an OAuth token: when the key service has none or it has expired, an authorization
        /// code from OAuthLogin is exchanged for tokens. Both listings run asynchronously with the
        /// same callbacks, so results append as each one arrives and errors appear as message
        /// boxes.
        /// </summary>
        private void ConnectToAccountRight()
        {
            AccountRightCompanyFiles.Clear();
            _configurationCloud = new ApiConfiguration(
                DeveloperKey,
                DeveloperSecret,
                "http://desktop",
                "https://api.myob.com/accountright", UseCloud);
            _oAuthKeyService = new OAuthKeyService();
            if (_oAuthKeyService.OAuthResponse == null || _oAuthKeyService.OAuthResponse.HasExpired)
            {
                var oAuthService = new OAuthService(_configurationCloud);
                _oAuthKeyService.OAuthResponse = oAuthService.GetTokens(OAuthLogin.GetAuthorizationCode(_configurationCloud));
            }
            IReadableRangeService<CompanyFile> cloudCompanyFileReadableRangeService = (new CompanyFileService(_configurationCloud, null, _oAuthKeyService));
            cloudCompanyFileReadableRangeService.GetRange(OnComplete, OnError);
            _configurationLocal = new ApiConfiguration(LocalApiUrl);
            IReadableRangeService<CompanyFile> localCompanyFileReadableRangeService = (new CompanyFileService(_configurationLocal));
            localCompanyFileReadableRangeService.GetRange(OnComplete, OnError);
        }

        public delegate void PopulateCompanyFilesCallBack(CompanyFile[] companyFiles);
        /// <summary>
        /// Uses a blocking Dispatcher.Invoke so the bound observable collection changes only on the
        /// UI thread, whatever thread the SDK calls back on.
        /// </summary>
        private void OnComplete(HttpStatusCode statusCode, CompanyFile[] companyFiles)
        {
            PopulateCompanyFilesCallBack asyncCallMethod = SetDataSource;
            System.Windows.Application.Current.Dispatcher.Invoke(asyncCallMethod, new object[] { companyFiles });
        }

        /// <summary>
        /// Appends rather than replaces, so cloud and local results accumulate until the next
        /// ConnectToAccountRight clears the list.
        /// </summary>
        private void SetDataSource(CompanyFile[] companyFiles)
        {
            foreach (var item in companyFiles)
            {
                AccountRightCompanyFiles.Add(new AccountRightCompanyFileViewModel(item));
            }
            OnPropertyChanged("AccountRightCompanyFiles");
            OnPropertyChanged("SelectedAccountRightCompanyFile");
        }

        private void OnError(Uri uri, Exception ex)
        {
            System.Windows.MessageBox.Show(ex.Message);
        }

        /// <summary>
        /// Opens the company login dialog and passes it this view model.
        /// </summary>
        private void GetAccountRightCompanyCredentials()
        {
            DialogFactory.ShowDialog(new AccountRightCompanyLoginViewModel(this));
        }
        /// <summary>
        /// Tests the selected company file by reading one page of accounts with the stored user
        /// name and password. It uses the local configuration when the file's URI path contains the
        /// local URL, otherwise the cloud one. On the first page the filter is
        /// $top=500&amp;$skip=0. Any returned account counts as success and runs AccountRightOK; an
        /// empty page shows nothing. The call is synchronous.
        /// </summary>
        public void ConnectToIntegrationCompany()
        {
            var configuration = SelectedAccountRightCompanyFile.ModelObject.Uri.GetLeftPart(UriPartial.Path).ToLower().Contains(LocalApiUrl) ? _configurationLocal : _configurationCloud;
            ICompanyFileCredentials credentials = new CompanyFileCredentials(IntegrationUserName, IntegrationPassword);

            string filter = string.Format("$top={0}&$skip={1}", PageSize, PageSize * (_currentPage - 1));
            IReadableRangeService<Account> readable = (new AccountService(configuration, null, _oAuthKeyService));
            var data = readable.GetRange(SelectedAccountRightCompanyFile.ModelObject, filter, credentials);
            if (data.Count > 0)
            {
                AccountRightOK();
            }            
        }
        /// <summary>
        /// Sends AccountRightOK to the UI thread using the delegate type declared at the top of the
        /// class.
        /// </summary>
        private void OnConnectComplete(HttpStatusCode statusCode, PagedCollection<Invoice> invoices)
        {
            MainWindowViewModel.ConnectionToAccountRightOK asyncCallMethod = AccountRightOK;
            System.Windows.Application.Current.Dispatcher.Invoke(asyncCallMethod);
        }

        /// <summary>
        /// Marks the integration connected and hands the selected forecast view model what later
        /// AccountRight imports read: the matching configuration, a local flag, the credentials and
        /// the OAuth key service. The title then shows the company name.
        /// </summary>
        private void AccountRightOK()
        {
            DialogFactory.ShowMessageBoxOk("Connection OK", "Connetion to " + SelectedAccountRightCompanyFile.ModelObject.LibraryPath + " OK!");
            IsIntegrationCompanyConnected = true;
            SelectedForecastVM.AccountRightConfiguration = SelectedAccountRightCompanyFile.ModelObject.Uri.GetLeftPart(UriPartial.Path).ToLower().Contains(LocalApiUrl) ? _configurationLocal : _configurationCloud;
            SelectedForecastVM.isLocalAccountRight = SelectedAccountRightCompanyFile.ModelObject.Uri.GetLeftPart(UriPartial.Path).ToLower().Contains(LocalApiUrl) ? true : false;
            SelectedForecastVM.AccountRightCredentials = new CompanyFileCredentials(IntegrationUserName, IntegrationPassword);
            SelectedForecastVM.oAuthKeyService = _oAuthKeyService;
            UpdateTitleBar();
        }

        /// <summary>
        /// TestConnection fills connectionString by ref, and a failure message includes it. Success
        /// refreshes the title, which shows the Xero integration status.
        /// </summary>
        private void ConnectToXero()
        {
            string connectionString = "";
            if (SelectedForecastVM.Forecast.IntegrationSettings.IntegrationDB.TestConnection(ref connectionString))
            {
                DialogFactory.ShowMessageBoxOk("Connection OK", "Xero Integration");
                UpdateTitleBar();
            }
            else
            {
                DialogFactory.ShowMessageBoxOk("Connection could not be established.\r\nPlease contact support.\r\n" + connectionString, "Xero Integration");
            }
        }

        /// <summary>
        /// Picks the settings dialog by integration type. The separate ifs test distinct values, so
        /// at most one dialog opens. Sage50UK, Sage50US and SAGE200 share the SQL settings dialog,
        /// and types without a branch open nothing.
        /// </summary>
        private void ShowIntegrationSettings()
        {
            Forecast forecast = SelectedForecastVM.Forecast;
            if (forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage50Accounts)
            {
                DialogFactory.ShowDialog(new Sage50AccountsIntegrationViewModel(forecast.IntegrationSettings));
            }
            if (forecast.SoftwareIntegrationType == SoftwareIntegrationType.SapBusinessOne)
            {
                DialogFactory.ShowDialog(new SapBusinessOneIntegrationViewModel(forecast.IntegrationSettings));
            }
            if (forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage50UK || forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage50US || forecast.SoftwareIntegrationType == SoftwareIntegrationType.SAGE200)
            {
                DialogFactory.ShowDialog(new SQLIntegrationViewModel(forecast.IntegrationSettings));
            }
            if (forecast.SoftwareIntegrationType == SoftwareIntegrationType.Xero)
            {
                DialogFactory.ShowDialog(new XeroIntegrationSettingsViewModel(forecast.IntegrationSettings));
            }
            if (forecast.SoftwareIntegrationType == SoftwareIntegrationType.Myob)
            {
                DialogFactory.ShowDialog(new MyobAdvancedIntegrationViewModel(forecast.IntegrationSettings));
            }
        }

        /// <summary>
        /// Mapping needs an initialised connection, judged by a non-null connection string.
        /// IsHanaDatabase is set when the string contains "DSN=", a mapping is loaded for the
        /// forecast's node id, and the mapping dialog opens for SapBusinessOne or SAGE200; other
        /// types open nothing.
        /// </summary>
        private void CreateMappingData()
        {
            Forecast forecast = SelectedForecastVM.Forecast;
            ForecastIntegrationSettings settings = SelectedForecastVM.Forecast.IntegrationSettings;
            if (settings.DbConnectionString != null)
            {
                settings.IntegrationDB.IsHanaDatabase = (settings.DbConnectionString != null && settings.DbConnectionString.Contains("DSN="));
                IntegrationMapping mapping = new IntegrationMapping(int.Parse(SelectedForecastVM.Forecast.NodeId.ToString()));
                if (forecast.SoftwareIntegrationType == SoftwareIntegrationType.SapBusinessOne)
                {
                    DialogFactory.ShowDialogWindow(new MappingGLAccountSectionsViewModel(settings, mapping), 750, 1200);
                }
                if (forecast.SoftwareIntegrationType == SoftwareIntegrationType.SAGE200)
                {
                    DialogFactory.ShowDialogWindow(new MappingSage200ViewModel(settings, mapping), 750, 1200);
                }
            }
            else
            {
                DialogFactory.ShowMessageBoxOk("Please initialise the connection");
            }
        }

        /// <summary>
        /// DataFieldMap is a comma-separated list of key:value pairs, parsed into a 12-slot array
        /// indexed by key. For "0:3,2:7", slots 0 and 2 become 3 and 7 and the rest stay 0. A part
        /// without a colon is skipped. A key outside 0 to 11 throws IndexOutOfRangeException, and a
        /// non-numeric part throws FormatException.
        /// </summary>
        private void ImportIntegrationData()
        {
            ForecastIntegrationSettings settings = SelectedForecastVM.Forecast.IntegrationSettings;
            int[] dataMapArray = new int[12];
            foreach (string map in settings.DataFieldMap.Split(new char[] { ',' }))
            {
                string[] keyValue = map.Split(new char[] { ':' });
                if (keyValue.Length > 1)
                {
                    dataMapArray[Convert.ToInt32(keyValue[0])] = Convert.ToInt32(keyValue[1]);
                }
            }
            // AccountRight imports go through the SDK using the configuration, company file,
            // credentials and key service set up while connecting. The other branches pass the
            // connection string, user name, password and field map.
            if (SelectedForecastVM.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.MyobAccountRight)
            {
                var configuration = SelectedAccountRightCompanyFile.ModelObject.Uri.GetLeftPart(UriPartial.Path).ToLower().Contains(LocalApiUrl) ? _configurationLocal : _configurationCloud;
                ICompanyFileCredentials credentials = new CompanyFileCredentials(IntegrationUserName, IntegrationPassword);
                DialogFactory.ShowDialogWindow(new ImportDataViewModel(configuration, SelectedAccountRightCompanyFile.ModelObject, credentials, _oAuthKeyService), 750, 1200);
            }
            else if (SelectedForecastVM.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.SapBusinessOne)
            {
                // SapBusinessOne and SAGE200 load the forecast's mapping and refuse to import
                // until it holds at least one account mapping. SapBusinessOne also sets the
                // database flag and name first.
                IntegrationMapping mapping = new IntegrationMapping(int.Parse(SelectedForecastVM.Forecast.NodeId.ToString()));
                SelectedForecastVM.Forecast.IntegrationSettings.Mapping = mapping;
                settings.IntegrationDB.IsHanaDatabase = (settings.DbConnectionString != null && settings.DbConnectionString.Contains("DSN="));
                settings.IntegrationDB.DatabaseName = settings.DatabaseName;
                if (SelectedForecastVM.Forecast.IntegrationSettings.Mapping.AccountMapping.Count > 0)
                {
                    DialogFactory.ShowDialogWindow(new ImportDataViewModel(settings.DbConnectionString, settings.Username, settings.Password, dataMapArray), 750, 1200);
                }
                else
                {
                    DialogFactory.ShowMessageBoxOk("Please create mapping before importing the accounts");
                }
            }
            else if (SelectedForecastVM.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.SAGE200)
            {
                IntegrationMapping mapping = new IntegrationMapping(int.Parse(SelectedForecastVM.Forecast.NodeId.ToString()));
                SelectedForecastVM.Forecast.IntegrationSettings.Mapping = mapping;
                if (SelectedForecastVM.Forecast.IntegrationSettings.Mapping.AccountMapping.Count > 0)
                {
                    DialogFactory.ShowDialogWindow(new ImportDataViewModel(settings.DbConnectionString, settings.Username, settings.Password, dataMapArray), 750, 1200);
                }
                else
                {
                    DialogFactory.ShowMessageBoxOk("Please create mapping before importing the accounts");
                }
            }
            else
            {
                DialogFactory.ShowDialogWindow(new ImportDataViewModel(settings.DbConnectionString, settings.Username, settings.Password, dataMapArray), 750, 1200);
            }
        }

        /// <summary>
        /// Adds imported text to the selected forecast, then closes it and opens the database
        /// selection dialog so the user can reopen it.
        /// </summary>
        public void ImportIntegrationData(string forecastData)
        {
            using (new Splash("Adding Import Data to Forecast... \r\nPlease Wait."))
            {
                Importer.ImportFromIntegrationClipboard(SelectedForecastVM.Forecast, forecastData);
            }
            DialogFactory.
            ShowMessageBoxOk("Import Successful.Please open the forecast from the list", "Forecast Import");
            var id = SelectedForecastVM.Forecast.NodeId;
            CloseForecast(SelectedForecastVM.Forecast);
            DialogFactory.ShowDialog(new SelectDatabaseForecastViewModel());
            IsHomeTabSelected = true;
        }

        /// <summary>
        /// Warns when the clipboard text equals the forecast's previous import, and No cancels.
        /// After importing, the forecast is closed and reopened by its id, captured before closing,
        /// so it reloads from the database.
        /// </summary>
        void ImportEmployeeDetailsFromClipboard()
        {
            if (SelectedForecastVM.Forecast.PreviousImport == ClipboardCache.GetText())
            {
                if (!DialogFactory.ShowMessageBoxYesNo("Are you sure to import duplicated data? This cannot be undone."))
                {
                    return;
                }
            }
            EmployeeDetailImporter.ImportFromClipboard(SelectedForecastVM.Forecast);
            var id = SelectedForecastVM.Forecast.NodeId;
            CloseForecast(SelectedForecastVM.Forecast);
            OpenForecast(id);
            IsHomeTabSelected = true;
            new Splash("Import completed.", 2000);
        }

        /// <summary>
        /// Same duplicate warning and close-and-reopen sequence as the employee import, using
        /// Importer at the given detail level.
        /// </summary>
        void ImportFromClipboard(ImportDetailLevel detailLevel)
        {
            if (SelectedForecastVM.Forecast.PreviousImport == ClipboardCache.GetText())
            {
                if (!DialogFactory.ShowMessageBoxYesNo("Are you sure to import duplicated data? This cannot be undone."))
                {
                    return;
                }
            }
            Importer.ImportFromClipboard(SelectedForecastVM.Forecast, detailLevel);
            var id = SelectedForecastVM.Forecast.NodeId;
            CloseForecast(SelectedForecastVM.Forecast);
            OpenForecast(id);
            IsHomeTabSelected = true;
            new Splash("Import completed.", 2000);
        }

        /// <summary>
        /// Reloads the selected forecast's record data; does nothing without one.
        /// </summary>
        void RefreshValues()
        {
            if (HasSelectedForecast)
            {
                SelectedForecastVM.RecordDataChanged();
            }
        }

        /// <summary>
        /// Re-raises the delete caption and the report guard, which both depend on the current
        /// selection.
        /// </summary>
        internal void RefreshButtons()
        {
            OnPropertyChanged("DeleteButtonName");
            OnPropertyChanged("CanGenerateReport");
        }

        /// <summary>
        /// Timer tick on the UI thread. The status is a single space with no forecast, the
        /// background message while the forecast initialises, and Ready afterwards. On the tick
        /// where the status first becomes Ready, record data reloads once. Exceptions from the
        /// check are swallowed, so the status is still written. CanEditData and CanWhatIfs are
        /// re-raised on every tick.
        /// </summary>
        void RefreshStatus(object source, ElapsedEventArgs e)
        {
            string text = " ";
            if (HasSelectedForecast)
            {
                try
                {
                    if (SelectedForecastVM.Forecast.IsBackgroundTasking)
                    {
                        text = "Initializing in background...";
                    }
                    else
                    {
                        text = "Ready";
                        if (StatusText != text)
                        {
                            SelectedForecastVM.RecordDataChanged();
                        }
                    }
                }
                catch { }
            }
            OnPropertyChanged("CanEditData");
            OnPropertyChanged("CanWhatIfs");
            StatusText = text;
        }

        #region Properties

        /// <summary>
        /// Same test as IsStandardForecast; the setter ignores values.
        /// </summary>
        public bool CanImportIntegrationData
        {
            get { return HasSelectedForecast && IsStandardForecast; }
            set { }
        }

        /// <summary>
        /// Pass-through to the forecast's integration settings with no change notification. Both
        /// accessors need a selected forecast, and IntegrationPassword below works the same way.
        /// </summary>
        public string IntegrationUserName
        {
            get { return SelectedForecastVM.Forecast.IntegrationSettings.Username; }
            set { SelectedForecastVM.Forecast.IntegrationSettings.Username = value; }
        }

        public string IntegrationPassword
        {
            get { return SelectedForecastVM.Forecast.IntegrationSettings.Password; }
            set { SelectedForecastVM.Forecast.IntegrationSettings.Password = value; }
        }

        /// <summary>
        /// Reads false without a forecast, but the setter needs one. AccountRightOK sets it to
        /// true.
        /// </summary>
        public bool IsIntegrationCompanyConnected
        {
            get
            {
                if (SelectedForecastVM == null)
                {
                    return false;
                }
                else
                {
                    return SelectedForecastVM.Forecast.IntegrationSettings.IsConnected;
                }
            }
            set { SelectedForecastVM.Forecast.IntegrationSettings.IsConnected = value; }
        }

        /// <summary>
        /// True while no company file is chosen, which includes having no forecast, since the
        /// selected file then reads null.
        /// </summary>
        public bool CanConnectToAccountRightCompany
        {
            get { return SelectedAccountRightCompanyFile == null; }
            set { }
        }

        public bool IsXeroIntegration
        {
            get
            {
                return HasSelectedForecast && (SelectedForecastVM.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Xero);
            }
        }

        public bool IsMYOBIntegration
        {
            get
            {
                return HasSelectedForecast && (SelectedForecastVM.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Myob);
            }
        }

        /// <summary>
        /// True for every integration type except Xero, NoIntegration included.
        /// </summary>
        public bool IsOtherIntegration
        {
            get
            {
                return HasSelectedForecast && (SelectedForecastVM.Forecast.SoftwareIntegrationType != SoftwareIntegrationType.Xero);
            }
        }

        public bool IsSAPIntegration
        {
            get
            {
                return HasSelectedForecast && SelectedForecastVM.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.SapBusinessOne;
            }
        }

        /// <summary>
        /// Mapping is offered for SapBusinessOne and SAGE200, the two types CreateMappingData
        /// handles.
        /// </summary>
        public bool IsMappingAllowed
        {
            get
            {
                return HasSelectedForecast && (SelectedForecastVM.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.SapBusinessOne || SelectedForecastVM.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.SAGE200);
            }
        }

        public bool IsSage200Integration
        {
            get
            {
                return HasSelectedForecast && (SelectedForecastVM.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.SAGE200);
            }
        }

        /// <summary>
        /// The integration toggles from here on share one pattern: false without a forecast, and a
        /// setter that writes through and notifies only on a real change. Setters need a selected
        /// forecast.
        /// </summary>
        public bool IncludeTrackingCodes
        {
            get
            {
                if (!HasSelectedForecast)
                {
                    return false;
                }
                else
                {
                    return SelectedForecastVM.Forecast.IntegrationSettings.IncludeTrackingCodes;
                }
            }
            set
            {
                if (SelectedForecastVM.Forecast.IntegrationSettings.IncludeTrackingCodes == value)
                {
                    return;
                }
                SelectedForecastVM.Forecast.IntegrationSettings.IncludeTrackingCodes = value;
                OnPropertyChanged("IncludeTrackingCodes");
            }
        }
        public bool includeTrackingCategories2
        {
            get
            {
                if (!HasSelectedForecast)
                {
                    return false;
                }
                else
                {
                    return SelectedForecastVM.Forecast.IntegrationSettings.includeTrackingCategories2;
                }
            }
            set
            {
                if (SelectedForecastVM.Forecast.IntegrationSettings.includeTrackingCategories2 == value)
                {
                    return;
                }
                SelectedForecastVM.Forecast.IntegrationSettings.includeTrackingCategories2 = value;
                OnPropertyChanged("includeTrackingCategories2");
            }
        }

        public bool IncludeAllAccounts
        {
            get
            {
                if (!HasSelectedForecast)
                {
                    return false;
                }
                else
                {
                    // The stored setting is nullable, and an unset value reads false. In the
                    // setter, the lifted comparison of null with false is false, so writing false
                    // to an unset setting stores false and raises the notification.
                    return SelectedForecastVM.Forecast.IntegrationSettings.IncludeAllAccounts.GetValueOrDefault();
                }
            }
            set
            {
                if (SelectedForecastVM.Forecast.IntegrationSettings.IncludeAllAccounts == value)
                {
                    return;
                }
                SelectedForecastVM.Forecast.IntegrationSettings.IncludeAllAccounts = value;
                OnPropertyChanged("IncludeAllAccounts");
            }
        }

        public bool UseSubAccounts
        {
            get
            {
                if (!HasSelectedForecast)
                {
                    return false;
                }
                else
                {
                    return SelectedForecastVM.Forecast.IntegrationSettings.UseSubAccounts;
                }
            }
            set
            {
                if (SelectedForecastVM.Forecast.IntegrationSettings.UseSubAccounts == value)
                {
                    return;
                }
                SelectedForecastVM.Forecast.IntegrationSettings.UseSubAccounts = value;
                OnPropertyChanged("UseSubAccounts");
            }
        }

        public bool UseSegments
        {
            get
            {
                if (!HasSelectedForecast)
                {
                    return false;
                }
                else
                {
                    return SelectedForecastVM.Forecast.IntegrationSettings.UseSegments;
                }
            }
            set
            {
                if (SelectedForecastVM.Forecast.IntegrationSettings.UseSegments == value)
                {
                    return;
                }
                SelectedForecastVM.Forecast.IntegrationSettings.UseSegments = value;
                OnPropertyChanged("UseSegments");
            }
        }

        public bool UseSegmentSubAccounts
        {
            get
            {
                if (!HasSelectedForecast)
                {
                    return false;
                }
                else
                {
                    return SelectedForecastVM.Forecast.IntegrationSettings.UseSegmentSubAccounts;
                }
            }
            set
            {
                if (SelectedForecastVM.Forecast.IntegrationSettings.UseSegmentSubAccounts == value)
                {
                    return;
                }
                SelectedForecastVM.Forecast.IntegrationSettings.UseSegmentSubAccounts = value;
                OnPropertyChanged("UseSegmentSubAccounts");
            }
        }

        /// <summary>
        /// Stored in the settings' AccountCodeAsFolderChecked flag.
        /// </summary>
        public bool IncludeArchivedGL
        {
            get
            {
                if (!HasSelectedForecast)
                {
                    return false;
                }
                else
                {
                    return SelectedForecastVM.Forecast.IntegrationSettings.AccountCodeAsFolderChecked;
                }
            }
            set
            {
                if (SelectedForecastVM.Forecast.IntegrationSettings.AccountCodeAsFolderChecked == value)
                {
                    return;
                }
                SelectedForecastVM.Forecast.IntegrationSettings.AccountCodeAsFolderChecked = value;
                OnPropertyChanged("IncludeArchivedGL");
            }
        }

        public ObservableCollection<AccountRightCompanyFileViewModel> AccountRightCompanyFiles
        {
            get
            {
                return _accountRightCompanyFiles;
            }
            set
            {
            }
        }

        /// <summary>
        /// The chosen company file lives on the selected forecast view model, so each open forecast
        /// keeps its own. It reads null without a forecast, and the setter needs one.
        /// </summary>
        public AccountRightCompanyFileViewModel SelectedAccountRightCompanyFile
        {
            get
            {
                if (!HasSelectedForecast)
                {
                    return null;
                }
                
                var _ = this.AccountRightCompanyFiles;

                return SelectedForecastVM.AccountRightCompanyFileVM;
            }
            set
            {
                SelectedForecastVM.AccountRightCompanyFileVM = value;
                OnPropertyChanged("SelectedAccountRightCompanyFile");
            }
        }

        /// <summary>
        /// Generic integration is on when the forecast has an integration, the available
        /// integration types do not number exactly one, and the type is not AccountRight, which has
        /// its own flag.
        /// </summary>
        public bool IsEnabledIntegration
        {
            get
            {
                return HasSelectedForecast && SelectedForecastVM.Forecast.SoftwareIntegrationType != SoftwareIntegrationType.NoIntegration
                    && SoftwareMaintenance.SoftwareIntegrationTypes.Count() != 1
                    && !IsEnabledAccountRightIntegration;
            }
        }

        public bool IsEnabledAccountRightIntegration
        {
            get
            {
                return HasSelectedForecast && SelectedForecastVM.Forecast.SoftwareIntegrationType ==
                        SoftwareIntegrationType.MyobAccountRight;
            }
        }

        public bool IsEnabledPrinting
        {
            get
            {
                return !SoftwareMaintenance.IsDemoVersion;
            }
        }

        /// <summary>
        /// Toggling redraws the display, which rebuilds the explorer tree only while debug mode is
        /// on. No property change is raised.
        /// </summary>
        public bool IsDebugMode
        {
            get
            {
                return _isDebugMode;
            }
            set
            {
                if (_isDebugMode == value)
                {
                    return;
                }
                _isDebugMode = value;
                DisplayChanged();
            }
        }

        /// <summary>
        /// Editing is blocked while the forecast initialises in the background; RefreshStatus
        /// re-raises this every second.
        /// </summary>
        public bool CanEditData
        {
            get
            {
                return HasSelectedForecast && !SelectedForecastVM.Forecast.IsBackgroundTasking;
            }
        }

        public string StatusText
        {
            get
            {
                return _statusText;
            }
            // Change-checked, so the timer's writes every second notify only when the text
            // actually changes.
            set
            {
                if (_statusText == value)
                {
                    return;
                }
                _statusText = value;
                OnPropertyChanged("StatusText");
            }
        }

        public ObservableCollection<ForecastViewModel> OpenedForecastVMs
        {
            get { return _openedForecastVMs; }
        }

        /// <summary>
        /// The window name is the product name from SoftwareMaintenance; assignments are ignored.
        /// </summary>
        public override string Name
        {
            get
            {
                return SoftwareMaintenance.ProductName;
            }
            set { }
        }

        /// <summary>
        /// Builds the caption from the product name, the forecast name, the server and database,
        /// and the Xero status or the connected AccountRight file. For example, product P, forecast
        /// Plan, server S and database D give "P - Plan [S\D]". UpdateTitleBar raises it.
        /// </summary>
        public string Title
        {
            get
            {
                string title = Name;
                if (SelectedForecastVM != null)
                {
                    title = title + " - " + SelectedForecastVM.ModelObject.Name + " [" + DalriliaDb.DatabaseDetails.ServerName + "\\" + DalriliaDb.DatabaseDetails.DatabaseName + "]";
                    if (SelectedForecastVM.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Xero)
                    {
                        title = title + " : " + SelectedForecastVM.IntegrationStatus;
                    }
                    if (SelectedForecastVM.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.MyobAccountRight && SelectedAccountRightCompanyFile != null && IsIntegrationCompanyConnected)
                    {
                        title = title + " : " + SelectedAccountRightCompanyFile.ModelObject.Name + " - " + SelectedAccountRightCompanyFile.ModelObject.LibraryPath;
                    }
                }
                return title;
            }
        }

        /// <summary>
        /// What-ifs are available only on standard forecasts before actuals start; CanResetWhatIfs
        /// and the what-if commands rely on it.
        /// </summary>
        public bool CanWhatIfs
        {
            get
            {
                return IsStandardForecast && !SelectedForecastVM.ActualsStarted;
            }
        }

        /// <summary>
        /// Reads false without a forecast. The setter needs one: it writes the model flag and tells
        /// the view model the budget changed, but raises no property change itself.
        /// </summary>
        public bool ShowWhatIfs
        {
            get
            {
                return HasSelectedForecast && SelectedForecastVM.Forecast.WhatIfsSelected;
            }
            set
            {
                if (SelectedForecastVM.Forecast.WhatIfsSelected == value)
                    return;

                SelectedForecastVM.Forecast.WhatIfsSelected = value;

                SelectedForecastVM.BudgetChanged();
            }
        }

        /// <summary>
        /// Same pattern for eliminations, which read true only on a consolidation.
        /// </summary>
        public bool ShowEliminations
        {
            get
            {
                return IsConsolidation && SelectedForecastVM.Forecast.EliminationsSelected;
            }
            set
            {
                if (SelectedForecastVM.Forecast.EliminationsSelected == value)
                    return;

                SelectedForecastVM.Forecast.EliminationsSelected = value;

                SelectedForecastVM.BudgetChanged();
            }
        }

        public bool AllowEliminations
        {
            get
            {
                return IsConsolidation;
            }
        }

        #region TransactionLog Sections
        public int totalSalesSection { get; set; }
        public int totalCostsSection { get; set; }
        public int totalOverheadsSection { get; set; }
        public int totalOtherIncomeSection { get; set; }
        public int totalFixedAssetsSection { get; set; }
        public int totalOtherAssetsLiabilitiesSection { get; set; }
        public int totalCapitalAccountsSection { get; set; }
        #endregion

        public bool IsRoundUpValuesChecked { get; set; }
        public int IndexRoundings { get; set; }


        /// <summary>
        /// A new non-null selection refreshes every view through RefreshAllViews. No change
        /// notification is raised here, and clearing to null skips the refresh, so CloseForecast
        /// raises the notification itself.
        /// </summary>
        public ForecastViewModel SelectedForecastVM
        {
            get
            {
                return _selectedForecastVM;
            }
            set
            {
                if (_selectedForecastVM == value)
                {
                    return;
                }
                _selectedForecastVM = value;

                if (_selectedForecastVM != null)
                {
                    RefreshAllViews();
                }
            }
        }

        public PrintOTRViewModel SelectedPrintOTRVM
        {
            get
            {
                return _selectedPrintOTRVM;
            }
            set
            {
                if (_selectedPrintOTRVM == value)
                    return;

                _selectedPrintOTRVM = value;
            }
        }

        /// <summary>
        /// Any change to Home clears the daily cashflow flag, and turning Home on clears Reports.
        /// The backing fields are set directly so the other setters' recalculations do not run;
        /// RibbonTabChanged then notifies.
        /// </summary>
        public bool IsHomeTabSelected
        {
            get
            {
                return _isHomeTabSelected;
            }
            set
            {
                if (_isHomeTabSelected == value)
                {
                    return;
                }
                _isHomeTabSelected = value;
                if (_isHomeTabSelected && _isReportsTabSelected)
                {
                    _isReportsTabSelected = false;
                }
                _isDailyCashflowTabSelected = false;
                RibbonTabChanged();
            }
        }

        public bool IsReportsTabSelected
        {
            get
            {
                return _isReportsTabSelected;
            }
            // Every change, on or off, runs ForceRecalcAll before the flags are reconciled, and
            // turning Reports on clears Home. Charts and Daily Cashflow below follow the same
            // pattern.
            set
            {
                if (_isReportsTabSelected == value)
                {
                    return;
                }
                _isReportsTabSelected = value;
                ForceRecalcAll();
                if (_isHomeTabSelected && _isReportsTabSelected)
                {
                    _isHomeTabSelected = false;
                }
                RibbonTabChanged();
            }
        }

        public bool IsChartsTabSelected
        {
            get
            {
                return _isChartsTabSelected;
            }
            set
            {
                if (_isChartsTabSelected == value)
                {
                    return;
                }
                _isChartsTabSelected = value;
                ForceRecalcAll();
                if (_isHomeTabSelected && _isChartsTabSelected)
                {
                    _isHomeTabSelected = false;
                }
                RibbonTabChanged();
            }
        }

        public bool IsDailyCashflowTabSelected
        {
            get
            {
                return _isDailyCashflowTabSelected;
            }
            set
            {
                if (_isDailyCashflowTabSelected == value)
                {
                    return;
                }
                _isDailyCashflowTabSelected = value;
                ForceRecalcAll();
                if (_isHomeTabSelected && _isDailyCashflowTabSelected)
                {
                    _isHomeTabSelected = false;
                }
                RibbonTabChanged();
            }
        }

        /// <summary>
        /// Notifies the Home, Reports and DailyCashflow flags, then lets every open forecast react
        /// to the tab change, not just the selected one.
        /// </summary>
        void RibbonTabChanged()
        {
            OnPropertyChanged("IsHomeTabSelected");
            OnPropertyChanged("IsReportsTabSelected");
            OnPropertyChanged("IsDailyCashflowTabSelected");
            foreach (var item in OpenedForecastVMs)
            {
                item.RibbonTabChanged();
            }
        }

        /// <summary>
        /// Falls back to the forecast's first budget when none is stored or the stored one is not
        /// among the current budgets, as happens after switching forecasts. Without a forecast it
        /// is null. The setter stores any value, and the next read checks it.
        /// </summary>
        public ObjectViewModel<Budget> SelectedBudgetVM
        {
            get
            {
                if (!HasSelectedForecast)
                {
                    return null;
                }
                var budgetViewModels = this.BudgetsVM;
                if (_selectedBudgetVM == null || !budgetViewModels.Contains(_selectedBudgetVM))
                {
                    _selectedBudgetVM = budgetViewModels.FirstOrDefault();
                }
                return _selectedBudgetVM;
            }
            set
            {
                _selectedBudgetVM = value;
            }
        }

        /// <summary>
        /// Budget view models for the selected forecast, obtained from ViewModelFactory; null
        /// without a forecast.
        /// </summary>
        public ObservableCollection<ObjectViewModel<Budget>> BudgetsVM
        {
            get
            {
                if (!HasSelectedForecast)
                {
                    return null;
                }
                return ViewModelFactory.
                            GetViewModels<ObjectViewModel<Budget>, Budget>(SelectedForecastVM.Forecast.Budgets);
            }
        }

        /// <summary>
        /// -1 means not yet loaded: the first read with a forecast takes the forecast's current
        /// actuals index. The setter pushes a new value to the forecast view model and notifies.
        /// </summary>
        private int _selectedActualIndex = -1;
        public int SelectedActualIndex
        {
            get
            {
                if (SelectedForecastVM != null && _selectedActualIndex == -1)
                {
                    _selectedActualIndex = SelectedForecastVM.CurrentActualsIndex;
                }
                return _selectedActualIndex;
            }
            set
            {
                if (_selectedActualIndex == value)
                    return;
                _selectedActualIndex = value;
                if (SelectedForecastVM != null)
                {
                    SelectedForecastVM.SelectedActualsIndex = value;
                }
                OnPropertyChanged("SelectedActualIndex");
            }
        }

        /// <summary>
        /// Explorer guards from here on dereference the explorer's selected node only after
        /// IsStandardForecast passes.
        /// </summary>
        public bool CanAddSection
        {
            get
            {
                return IsStandardForecast &&
                       SelectedForecastVM.ForecastExplorerVM.SelectedNode.CanAddSection;
            }
        }

        /// <summary>
        /// Assumption, factoring and depreciation sections can each be added only while the
        /// forecast has none of that kind.
        /// </summary>
        public bool CanAddAssumptionsSection
        {
            get { return IsStandardForecast && !SelectedForecastVM.HasAssumptionsSection; }
        }

        public bool CanAddFactoringSection
        {
            get { return IsStandardForecast && !SelectedForecastVM.HasFactoringSection; }
        }

        public bool CanAddDepreciationSection
        {
            get { return IsStandardForecast && !SelectedForecastVM.HasDepreciationSection; }
        }

        /// <summary>
        /// Departments can be added where the node allows it, but not when the selected node's
        /// parent is already a Department.
        /// </summary>
        public bool CanAddDepartment
        {
            get { return IsStandardForecast && SelectedForecastVM.ForecastExplorerVM.SelectedNode.CanAddDepartment && !(SelectedForecastVM.ForecastExplorerVM.SelectedNode.ParentNode.Entity is Department); }
        }

        public bool CanDeleteDepartment
        {
            get { return IsStandardForecast && SelectedForecastVM.ForecastExplorerVM.SelectedNode.Entity is Department; }
        }

        public bool CanAddFolder
        {
            get
            {
                return IsStandardForecast &&
                       SelectedForecastVM.ForecastExplorerVM.SelectedNode.CanAddFolder;
            }
        }

        public bool CanAddRecord
        {
            get
            {
                return IsStandardForecast &&
                       SelectedForecastVM.ForecastExplorerVM.SelectedNode.CanAddRecord;
            }
        }

        public bool CanLevelUp
        {
            get
            {
                return IsStandardForecast &&
                       SelectedForecastVM.ForecastExplorerVM.SelectedNode.CanLevelUp;
            }
        }

        /// <summary>
        /// The forecast's own node can never be deleted, whatever the node itself reports.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                return IsStandardForecast &&
                       SelectedForecastVM.ForecastExplorerVM.SelectedNode != SelectedForecastVM.Forecast.Node &&
                       SelectedForecastVM.ForecastExplorerVM.SelectedNode.CanDelete;
            }
        }

        public bool CanMoveUp
        {
            get
            {
                return IsStandardForecast &&
                       SelectedForecastVM.ForecastExplorerVM.SelectedNode.CanMoveUp;
            }
        }

        public bool CanMoveDown
        {
            get
            {
                return IsStandardForecast &&
                       SelectedForecastVM.ForecastExplorerVM.SelectedNode.CanMoveDown;
            }
        }

        /// <summary>
        /// Only nodes in the Record category can be moved.
        /// </summary>
        public bool CanMoveRecord
        {
            get
            {
                return IsStandardForecast &&
                       SelectedForecastVM.ForecastExplorerVM.SelectedNode.NodeTypeCategory == NodeTypeCategory.Record;
            }
        }

        /// <summary>
        /// Combines the standard-forecast test with Importer's own clipboard check;
        /// ExportToClipboard re-raises it after writing.
        /// </summary>
        public bool CanImportFromClipboard
        {
            get
            {
                return IsStandardForecast &&
                       Dalrilia.Model.Importer.CanImportFromClipboard();
            }
        }

        public bool CanImportEmployeeDetailsFromClipboard
        {
            get
            {
                return IsStandardForecast &&
                       Dalrilia.Model.EmployeeDetailImporter.CanImportFromClipboard();
            }
        }

        /// <summary>
        /// Produces a caption such as "Delete Record" for a known category of the selected node, or
        /// plain "Delete" otherwise; RefreshButtons re-raises it.
        /// </summary>
        public string DeleteButtonName
        {
            get
            {
                return "Delete" + (IsStandardForecast && SelectedForecastVM.ForecastExplorerVM.SelectedNode != null && SelectedForecastVM.ForecastExplorerVM.SelectedNode.NodeTypeCategory != NodeTypeCategory.Unknown ? " " + SelectedForecastVM.ForecastExplorerVM.SelectedNode.NodeTypeCategory.ToString() : "");
            }
        }

        public bool ShowSystemDataFlag
        {
            get
            {
                return _showSystemDataFlag;
            }
            set
            {
                if (_showSystemDataFlag == value)
                {
                    return;
                }
                _showSystemDataFlag = value;
                OnPropertyChanged("ShowSystemDataFlag");
                OnPropertyChanged("ShowHideSystemDataName");
            }
        }

        /// <summary>
        /// Integration type name of the selected forecast, or empty without one; the setter ignores
        /// values.
        /// </summary>
        public string IntengrationApplicationName
        {
            get
            {
                if (HasSelectedForecast)
                {
                    return SelectedForecastVM.Forecast.SoftwareIntegrationType.ToString();
                }
                return "";
            }
            set
            {
            }
        }

        /// <summary>
        /// "Hide System Data" while the flag is on and "Show System Data" otherwise;
        /// ShowSystemDataFlag raises this alongside itself.
        /// </summary>
        public string ShowHideSystemDataName
        {
            get
            {
                return (ShowSystemDataFlag ? "Hide" : "Show") + " System Data";
            }
        }
        #endregion

        #region RelayCommands

        #region Forecast File Menu
        /// <summary>
        /// Command properties are assigned in the constructor; private setters keep code outside
        /// the class from replacing them.
        /// </summary>
        public RelayCommand OpenForecastCommand { get; private set; }
        public RelayCommand DeleteForecastCommand { get; private set; }
        public RelayCommand SaveForecastCommand { get; private set; }
        public RelayCommand CopyForecastCommand { get; private set; }
        public RelayCommand CloseForecastCommand { get; private set; }
        public RelayCommand ChangePasswordCommand { get; private set; }
        public RelayCommand ExportForecastCommand { get; private set; }
        #endregion


        public RelayCommand OpenConsolidationCommand { get; private set; }
        public RelayCommand ConsolidationOptionsCommand { get; private set; }
        public RelayCommand RecordEliminationsCommand { get; private set; }
        public RelayCommand ReConsolidate { get; private set; }
        public RelayCommand ReConsolidateForce { get; private set; }
        public RelayCommand GoodwillCreateCommand { get; private set; }
        public RelayCommand ConsolidationSettingCommand { get; private set; }

        #region Data Menu
        public RelayCommand AddSectionCommand { get; private set; }
        public RelayCommand AddAssumptionSectionCommand { get; private set; }
        public RelayCommand AddDepreciationSectionCommand { get; private set; }
        public RelayCommand AddFactoringSectionCommand { get; private set; }
        public RelayCommand AddFolderCommand { get; private set; }
        public RelayCommand AddRecordCommand { get; private set; }
        public RelayCommand AddDepartmentCommand { get; private set; }
        public RelayCommand NewForecastCommand { get; private set; }
        public RelayCommand DeleteCommand { get; private set; }
        public RelayCommand DeleteDepartmentCommand { get; private set; }
        public RelayCommand LevelUpCommand { get; private set; }
        public RelayCommand MoveDataUpCommand { get; private set; }
        public RelayCommand MoveDataDownCommand { get; private set; }
        public RelayCommand MoveRecordToCommand { get; private set; }
        public RelayCommand ToggleShowingSystemDataCommand { get; private set; }
        public RelayCommand ExportRecordListCommand { get; private set; }
        public RelayCommand ExportRecordDetailsCommand { get; private set; }
        public RelayCommand ExportDataListCommand { get; private set; }
        public RelayCommand EnterOpeningBalanceSheetCommand { get; private set; }
        public RelayCommand OpeningDebtorsCommand { get; private set; }
        public RelayCommand OpeningCreditorsCommand { get; private set; }
        public RelayCommand ImportRecordListCommand { get; private set; }
        public RelayCommand ImportRecordDetailsCommand { get; private set; }
        public RelayCommand ImportRecordCycleTotalsCommand { get; private set; }
        public RelayCommand ImportEmployeeDetailsCommand { get; private set; }
        public RelayCommand ImportDataListCommand { get; private set; }
        #endregion

        #region Parameter Menu
        public RelayCommand WhatIfMultipliersNewForecastCommand { get; private set; }
        public RelayCommand ResetWhatIfMultipliersCommand { get; private set; }
        public RelayCommand ResetWhatIfMultipliersKeepChangesCommand { get; private set; }
        #endregion

        #region Settings Menu
        public RelayCommand DetailsSettingsCommand { get; private set; }
        public RelayCommand CurrencySettingsCommand { get; private set; }
        public RelayCommand SalesTaxSettingsCommand { get; private set; }
        public RelayCommand ProfileSettingsCommand { get; private set; }
        public RelayCommand PayrollSettingsCommand { get; private set; }
        public RelayCommand OtherSettingsCommand { get; private set; }
        public RelayCommand PreferencesSettingsCommand { get; private set; }
        public RelayCommand ParametersSettingsCommand { get; private set; }
        public RelayCommand ExtentSettingsCommand { get; private set; }
        #endregion

        #region Actuals Menu
        public RelayCommand IntegrationSettingsCommand { get; private set; }
        public RelayCommand ImportIntegrationDataCommand { get; private set; }
        public RelayCommand CreateMappingDataCommand { get; private set; }
        public RelayCommand ConnectToXeroCommand { get; private set; }
        public RelayCommand ConnectToAccountrightCommand { get; private set; }
        public RelayCommand ConnectToAccountRightCompanyCommand { get; private set; }
        public RelayCommand StartActualsCommand { get; private set; }
        public RelayCommand ResetToNoActualsCommand { get; private set; }
        public RelayCommand EnterOpeningsCommand { get; private set; }
        public RelayCommand EnterActualsCommand { get; private set; }
        public RelayCommand ForceRecalcAllCommand { get; private set; }
        public RelayCommand ForceRecalcRecordsCommand { get; private set; }
        public RelayCommand AddSampleDataCommand { get; private set; }
        public RelayCommand AdjustActualCurrencyMovementsCommand { get; private set; }
        public RelayCommand ResetActualCurrencyMovementsCommand { get; private set; }
        public RelayCommand RefreshValuesCommand { get; private set; }
        #endregion

        #region Help Menu
        public RelayCommand EmailDeveloperCommand { get; private set; }
        public RelayCommand EmailSalesCommand { get; private set; }
        public RelayCommand EmailSupportCommand { get; private set; }
        public RelayCommand AboutCommand { get; private set; }
        public RelayCommand LicensingCommand { get; private set; }
        public RelayCommand UpdateDalriliaCommand { get; private set; }
        public RelayCommand DuplicateScriptExecuteCommand { get; private set; }
        public RelayCommand PayeeCorrectionCommand { get; private set; }
        #endregion

        #region Reports Ribbons

        #region Plan Reports Group
        public RelayCommand AssumptionsReportCommand { get; private set; }
        #endregion

        #region Charts Reports Group
        public RelayCommand ProfitAndLossSalesChartsCommand { get; private set; }
        public RelayCommand ProfitAndLossEbitdaChartsCommand { get; private set; }
        public RelayCommand CashFlowBankBalanceAndMovementChartsCommand { get; private set; }
        public RelayCommand BalanceSheetWorkingDaysChartsCommand { get; private set; }
        public RelayCommand BalanceSheetDebtorDaysChartsCommand { get; private set; }
        public RelayCommand BalanceSheetNetBankChartsCommand { get; private set; }
        #endregion

        #region Financial Reports Group
        public RelayCommand ProfitAndLossReportCommand { get; private set; }
        public RelayCommand ProfitAndLossDeptReportCommand { get; private set; }
        public RelayCommand ProfitAndLossByTrackingCommand { get; private set; }
        public RelayCommand CashFlowReportCommand { get; private set; }
        public RelayCommand DailyCashFlowReportCommand { get; private set; }
        public RelayCommand BalanceSheetReportCommand { get; private set; }
        public RelayCommand FundsFlowReportCommand { get; private set; }
        public RelayCommand StatisticsReportCommand { get; private set; }
        #endregion

        #region General Group
        public RelayCommand ShowAllBudgetReportsCommand { get; private set; }
        public RelayCommand CloseAllBudgetReportsCommand { get; private set; }
        public RelayCommand PrintAllCommand { get; private set; }
        public RelayCommand DailyCashflowWorksheetCommand { get; private set; }
        #endregion

        #region Variance Reports Group
        public RelayCommand ProfitAndLossVarianceReportCommand { get; private set; }
        public RelayCommand ProfitAndLossVarianceDeptReportCommand { get; private set; }
        public RelayCommand CashFlowVarianceReportCommand { get; private set; }
        public RelayCommand BalanceSheetVarianceReportCommand { get; private set; }
        public RelayCommand FundsFlowVarianceReportCommand { get; private set; }
        public RelayCommand ShowAllVarianceReportsCommand { get; private set; }
        public RelayCommand CloseAllVarianceReportsCommand { get; private set; }
        #endregion

        #region Schedules Group
        public RelayCommand EmployeeScheduleCommand { get; private set; }
        public RelayCommand EmployeeScheduleOldCommand { get; private set; }
        public RelayCommand FixedAssetScheduleCommand { get; private set; }
        public RelayCommand LoansReceivedScheduleCommand { get; private set; }
        public RelayCommand LoansMadeScheduleCommand { get; private set; }
        public RelayCommand SalesTaxScheduleCommand { get; private set; }
        public RelayCommand ExchangeMovementsScheduleCommand { get; private set; }
        #endregion

        #region Elimination Group
        public RelayCommand EliminationPnLCommand { get; private set; }
        public RelayCommand EliminationBSCommand { get; private set; }
        public RelayCommand EliminationCFCommand { get; private set; }
        public RelayCommand MinorityInterestScheduleCommand { get; private set; }
        public RelayCommand AssociateInterestScheduleCommand { get; private set; }
        #endregion

        #region Employee Short Cut Command
        public RelayCommand UpdateEmployeeCommand { get; private set; }
        #endregion

        #endregion

        #endregion
    }
}
