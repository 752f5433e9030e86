/*
 * Holds the shared logic for a grid of actual values in a forecast. The user can fill the selected
 * period's actuals from clipboard text, from an AccountRight company file through its SDK, or from
 * a configured accounting integration, and can reset them. Each import walks the rows of the
 * derived class's DataView, resolves each row's BudgetData node and writes a value through
 * SetActualFromDialog. When the value differs from the row's LocalCurrency column, the owning
 * Record is queued in EnterActualsViewModel.RecordToRecalc, and RefreshDataView runs once at the
 * end. The AccountRight import is callback-driven: GetAccountRightTotals requests accounts,
 * GLAccountsComplete pages in register entries and groups them by account into glInfo, and
 * ProcessGLAccountRegister then runs on the UI dispatcher. Signs are settled in stages:
 * integration-specific flips in GetIntegrationResultValue, then the row's Mul column, and a skip
 * rule for rows whose Pos is true and Mul is -1 when the value is not positive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using Dalrilia.Common;
using Dalrilia.Model;
using MYOB.AccountRight.SDK.Contracts.Version2;
using MYOB.AccountRight.SDK.Contracts.Version2.GeneralLedger;
using MYOB.AccountRight.SDK.Services;
using MYOB.AccountRight.SDK.Services.GeneralLedger;
using Account = MYOB.AccountRight.SDK.Contracts.Version2.GeneralLedger.Account;
using Dalrilia.DataAccessLayer;
using System.Net;


namespace Dalrilia.ViewModel {
    /// <summary>
    /// Derived classes supply EnglishName, ImportKey and DataView. The DataView table must carry
    /// every column read here: NodePath, Name, NodeType, Id, BudgetDataNodeId, RecordNodeId,
    /// BudgetDataType, Pos, Mul, LocalCurrency and RecordCode01 to RecordCode03. A missing column
    /// throws ArgumentException on the first access.
    /// </summary>
    public abstract class ActualsEntryViewModel : NodeViewModel<Forecast> {

        /// <summary>
        /// Parent view model that supplies the forecast, the selected period, the rounding choice,
        /// the integration date and the RecordToRecalc collection that every import writes into.
        /// </summary>
        private EnterActualsViewModel _enterActualsViewModel;
        /// <summary>
        /// Because this is a Double, the $top and $skip values in the filters are computed in
        /// floating point before string.Format writes them into the query.
        /// </summary>
        private const Double PageSize = 5000;//GET API returns max 5.000 records
        /// <summary>
        /// If every account matched by a row has this Type or RevenueAccountType (compared as int),
        /// ProcessGLAccountRegister negates the row's amount.
        /// </summary>
        private const int LiabilityAccountType = 128;
        private const int RevenueAccountType = 512;
        /// <summary>
        /// Shared by GetAccountRightTotals, which resets it to 1, and PopulateAccountRegister,
        /// which advances it once per page. Register paging therefore starts at page 1 only because
        /// the account request does not advance it.
        /// </summary>
        private int _currentPage = 1;
        private int _totalPages = 0;
        /// <summary>
        /// Splash shown during the AccountRight import. It stays open after GetAccountRightTotals
        /// returns and is disposed by ProcessGLAccountRegister, OnAccountRightError or
        /// TaskCallBack.
        /// </summary>
        public Splash sp;
        /// <summary>
        /// Set by GLAccountsComplete to the number of accounts received. PopulateAccountRegister
        /// declares a local of the same name that hides this field.
        /// </summary>
        decimal count = -1;
        /// <summary>
        /// Account page last received by GLAccountsComplete. AccountRegisterComplete looks up
        /// accounts by DisplayID in it.
        /// </summary>
        PagedCollection<Account> accounts;
        /// <summary>
        /// Maps an account DisplayID to that account and its register entries. It is cleared before
        /// each rebuild. Dictionary.Add throws ArgumentException if two accounts in one page share
        /// a DisplayID.
        /// </summary>
        Dictionary<string, Tuple<Account, List<AccountRegister>>> glInfo = new Dictionary<string, Tuple<Account, List<AccountRegister>>>();
        /// <summary>
        /// Set to true by CreateDimensionFilter whenever a dimension has selected segments. It is
        /// only ever assigned true, so once set it stays true for this instance.
        /// </summary>
        bool hasDimensionSelected = false;

        public override Forecast Forecast
        {
            get { return ForecastEntity; }
        }

        public bool IsVisibileGL
        {
            // Reads the flag live from the parent, so it follows the parent's current value rather
            // than a copy.
            get { return this._enterActualsViewModel.IsVisibileGL; }
        }

        public abstract string EnglishName {
            get;
        }

        public override string Label
        {
            get
            {
                // The English name is the lookup key, so a derived class's EnglishName must exist
                // in the localization source for a translated label.
                return DataAccessLayer.Localization.GetLocalizedLabel(this.EnglishName, null);
            }
        }

        internal EnterActualsViewModel EnterActualsViewModel {
            get {
                return this._enterActualsViewModel;
            }
        }

        /// <summary>
        /// True only while a DataView change notification, UpdateChildren or Reset is running, so
        /// listeners can tell a refresh from an edit.
        /// </summary>
        public bool isRefreshDataView
        {
            get; set;
        }

        public abstract string ImportKey { get; }

        public abstract DataView DataView { get; }
        

        /// <summary>
        /// The parent must not be null, because its Forecast is read for the base constructor
        /// before the field is assigned.
        /// </summary>
        public ActualsEntryViewModel(EnterActualsViewModel enterActualsViewModel)
            : base(enterActualsViewModel.Forecast) {
            this._enterActualsViewModel = enterActualsViewModel;
        }

        public override string ToString() {
            return this.EnglishName;
        }

        /// <summary>
        /// Writes one actual at the parent's SelectedPeriodIndex. The currency is the forecast's
        /// local currency when localCurrency is true, otherwise the record's own currency. A null
        /// id returns with nothing written or queued. Every successful write queues the record for
        /// recalculation, and callers may queue it again.
        /// </summary>
        public void SetActualFromDialog(int? budgetDataNodeId, Boolean localCurrency, decimal value) {
            if (budgetDataNodeId.HasValue == false) {
                return;
            }
            // The direct cast throws InvalidCastException if the node's entity is not a
            // BudgetData.
            BudgetData budgetData = (BudgetData)Node.GetNode(budgetDataNodeId).Entity;
            budgetData.SetActualFromDialog(localCurrency ? this.Forecast.LocalCurrency : budgetData.Record.Currency, this.EnterActualsViewModel.SelectedPeriodIndex, value, false);
            this.EnterActualsViewModel.RecordToRecalc.Add(budgetData.Record);
        }

        /// <summary>
        /// The change notification runs synchronously, so handlers see isRefreshDataView as true
        /// and the flag is cleared as soon as they return.
        /// </summary>
        internal void RefreshDataView() {
            isRefreshDataView = true;
            this.OnPropertyChanged(() => this.DataView);
            isRefreshDataView = false;
        }

        /// <summary>
        /// Cells of each exported row, in the order written.
        /// </summary>
        static readonly string[] COLUMNS = { "Name", "LocalCurrency", "RecordCode01", "RecordCode02" };

        /// <summary>
        /// Copies the grid to the clipboard as tab-separated text, one line per row, skipping rows
        /// whose NodePath ends with "?". Each cell is followed by a tab and each line ends with
        /// "\n". Example: Name "Sales", LocalCurrency 100, RecordCode01 "4000" and a DBNull
        /// RecordCode02 give "Sales\t100\t4000\t\t\n". A row whose NodePath is not a string yields
        /// null and throws at EndsWith.
        /// </summary>
        internal virtual void Export() {
            using(new WaitCursor()) {
                StringBuilder sb = new StringBuilder();
                foreach(DataRow row in this.DataView.Table.Rows) {
                    String path = row["NodePath"] as string;

                    if(!path.EndsWith("?")) {
                        for(int i = 0; i < COLUMNS.Length; i++) {
                            sb.Append(row[COLUMNS[i]]?.ToString());
                            sb.Append("\t");
                        }
                        sb.Append("\n");
                    }
                }

                ClipboardCache.SetText(sb.ToString());
            }
        }

        /// <summary>
        /// Returns true only when the first cell of the clipboard's first line, trimmed and
        /// lower-cased, equals ImportKey, so ImportKey must be lower case to ever match. Example:
        /// "Actuals\tValue" matches an ImportKey of "actuals". Empty clipboard text gives a null
        /// first line and returns false, and any exception also returns false.
        /// </summary>
        internal bool CanImport() {
            try {
                String line = new StringReader(ClipboardCache.GetText()).ReadLine();
                if(line == null) return false;
                String[] headers = line.Split('\t');
                // The loop breaks on its first pass, so only headers[0] is compared. Split always
                // returns at least one element.
                for(Int32 i = 0; i < headers.Length; i++) {
                    line = headers[i].Trim();
                    break;
                }
                return line.ToLower() == this.ImportKey;
            } catch {//no valid data
                return false;
            }
        }

        /// <summary>
        /// Reads clipboard lines of the form "name&lt;tab&gt;value" and writes each value to the
        /// matching grid row. Lines are split on Environment.NewLine only. If anything throws, a
        /// generic message is shown, but values already written stay set, because nothing is rolled
        /// back.
        /// </summary>
        internal virtual void Import() {
            try {
                using(new WaitCursor()) {
                    String cb = new StringReader(ClipboardCache.GetText()).ReadToEnd();

                    // lastPath, lastIndex and isGL carry over between lines. The name search for a
                    // line starts just after the row matched for the previous line, so clipboard
                    // lines must follow grid order. A line whose name is not found reuses the
                    // previous line's lastPath and isGL.
                    String lastPath = null;
                    int lastIndex = 0;
                    bool isGL = false;

                    // Empty clipboard text returns without refreshing the grid.
                    if(cb == null || cb.Length == 0) {
                        return;
                    }

                    var data = this.DataView.Table.Rows;
                    foreach(String line in cb.Split(new string[] { Environment.NewLine }, StringSplitOptions.None)) {
                        String[] columns = line.Split('\t');
                        String glCode = null;
                        String value = null;
                        // A line with no tab leaves value null. decimal.TryParse then fails and
                        // yields 0, so a name on its own writes zero unless the Pos/Mul rule skips
                        // it.
                        if(columns.Length > 1) {
                            value = columns[1];
                        }
                        if(columns.Length > 0) {
                            glCode = columns[0];
                        }

                        if(glCode != null) {
                            // First pass: only rows whose NodeType, as int, is at most
                            // NodeType.Record are considered. The trimmed clipboard name is
                            // compared case-insensitively to the row Name, which is not trimmed.
                            for(int i = lastIndex; i < data.Count; i++) {
                                DataRow row = data[i];
                                if((int)row["NodeType"] <= (int)NodeType.Record) {
                                    if(row["Name"].ToString().ToLower() == glCode.Trim().ToLower()) {
                                        isGL = false;
                                        lastPath = row["NodePath"].ToString();
                                        // isGL becomes true only when the matched row is exactly a
                                        // Record row with a non-null Id. Any other match resets it
                                        // to false.
                                        if((int)row["NodeType"] == (int)NodeType.Record) {
                                            if(!(row["Id"] is DBNull)) {
                                                isGL = true;
                                            }

                                        }
                                        lastIndex = i + 1;
                                        break;
                                    }
                                }
                            }
                            // Second pass: scans from the first row, looking for the row that
                            // actually receives the value.
                            if(lastPath != null) {
                                for(int i = 0; i < data.Count; i++) {
                                    DataRow row = data[i];

                                    // If lastPath has five characters or fewer, the scan stops and
                                    // nothing is written for this line.
                                    if(lastPath.Length <= 5) {
                                        break;
                                    } else {
                                        // A row qualifies if its path starts with lastPath, or,
                                        // for a GL match, with lastPath minus its last five
                                        // characters. Example: for a 10-character lastPath, any
                                        // row whose path starts with its first 5 characters
                                        // qualifies.
                                        if(row["NodePath"].ToString().StartsWith(lastPath) ||
                                        (isGL == true && row["NodePath"].ToString().StartsWith(lastPath.Substring(0, lastPath.Length - 5)))) {
                                            // Only the first qualifying row that has a
                                            // BudgetDataNodeId and the same name is written; the
                                            // break then ends this line's scan.
                                            if(!(row["BudgetDataNodeId"] is DBNull) && row["Name"].ToString().ToLower() == glCode.Trim().ToLower()) {
                                                decimal valueDecimal = default(decimal);
                                                // TryParse uses the current culture. Unparsable text
                                                // such as "abc" leaves valueDecimal at 0.
                                                decimal.TryParse(value, out valueDecimal);
                                                // Rows whose Pos is true and whose Mul is -1 accept
                                                // only positive input. Example: "-50" writes
                                                // nothing, while "50" stores -50.
                                                if((Boolean)row["Pos"] && (int)row["Mul"] == -1 && valueDecimal <= 0) { break; }
                                                // The stored value is the parsed value times Mul, so
                                                // "50" on a row with Mul -1 stores -50.
                                                this.SetActualFromDialog(row["BudgetDataNodeId"] as int?
                                                    , true, valueDecimal * (int)row["Mul"]);

                                                // Compares the row's value before the import with
                                                // the parsed value before it is multiplied by Mul.
                                                if((decimal)row["LocalCurrency"] != valueDecimal) {
                                                    this.EnterActualsViewModel.RecordToRecalc.Add((Record)Node.GetNode(row["RecordNodeId"] as int?).Entity);
                                                }

                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The grid is refreshed once, after all lines are processed.
                    this.RefreshDataView();
                }
            } catch {
                DialogFactory.ShowMessageBoxOk("Error importing from clipboard", null);
            }
        }

        /// <summary>
        /// The four connection checks run before the confirmation dialog and throw
        /// NullReferenceException with a message naming the missing piece. If the user answers No,
        /// nothing is requested.
        /// </summary>
        internal virtual void GetAccountRightTotals(int selectedIndex) {
            if(MainWindowViewModel.MainWindowVM.SelectedForecastVM.AccountRightConfiguration == null) {
                throw new NullReferenceException("Please connect to AccountRight: AccountRight Configuration");
            }
            if(MainWindowViewModel.MainWindowVM.SelectedForecastVM.oAuthKeyService == null) {
                throw new NullReferenceException("Please connect to AccountRight: OAuth Key Service");
            }
            if(MainWindowViewModel.MainWindowVM.SelectedForecastVM.AccountRightCompanyFile == null) {
                throw new NullReferenceException("Please connect to AccountRight: Company File");
            }
            if(MainWindowViewModel.MainWindowVM.SelectedForecastVM.AccountRightCredentials == null) {
                throw new NullReferenceException("Please connect to AccountRight: Credentials");
            }

            Forecast forecast = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast;
            var forecastVM = MainWindowViewModel.MainWindowVM.SelectedForecastVM;

            if(DialogFactory.ShowMessageBoxYesNo("Are you sure you want to import data? This cannot be undone", "Import")) {
                // The splash is not disposed here. It stays up until a callback finishes or fails.
                sp = new Splash("Importing data", 0);

                // Resetting the page makes the account query ask for the first page and makes
                // register paging in PopulateAccountRegister start at page 1.
                _currentPage = 1;
                // For page 1 this yields a $top of 5000 and a $skip of 0. Only this single page of
                // accounts is requested.
                string filter = string.Format("$top={0}&$skip={1}",
                    PageSize, PageSize * (_currentPage - 1));


                // A local AccountRight file is reached with a null key service; any other file
                // uses the OAuth key service.
                AccountService glAccountService =
                 new AccountService(
                    forecastVM.AccountRightConfiguration,
                    null,
                    forecastVM.isLocalAccountRight ? null : forecastVM.oAuthKeyService);

                // The result arrives through GLAccountsComplete on success or OnGLAccountsError on
                // failure. Both marshal UI work through the dispatcher.
                glAccountService.GetRange(forecastVM.AccountRightCompanyFile,
                                            filter,
                                            forecastVM.AccountRightCredentials,
                                            GLAccountsComplete,
                                            OnGLAccountsError);

            }
        }

        /// <summary>
        /// Reads register pages one after another until the collected count reaches the total the
        /// service reports, or a page comes back empty.
        /// </summary>
        void PopulateAccountRegister() {
            Forecast forecast = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast;
            var forecastVM = MainWindowViewModel.MainWindowVM.SelectedForecastVM;
            DateTime firstforecastDate = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.FirstDataDate;
            DateTime selectedDate = this.EnterActualsViewModel.SelectedIntegrationDateTime;
            // A new list replaces the previous import's entries, so register data never mixes
            // between imports.
            accountsRegister = new List<AccountRegister>();
            long? count = 0;
            AccountRegisterService glAccountsRegisterService =
                 new AccountRegisterService(
                    forecastVM.AccountRightConfiguration,
                    null,
                    forecastVM.oAuthKeyService);

            // Uses the synchronous GetRange overload, so this loop blocks the thread that
            // delivered the account callback until every page has been read.
            do {
                string filter = string.Format("$top={0}&$skip={1}",
                    PageSize, PageSize * (_currentPage - 1), (selectedDate.Year - 1));

                PagedCollection<AccountRegister> pageCollection =
                        glAccountsRegisterService.GetRange(
                                forecastVM.AccountRightCompanyFile,
                                filter,
                                forecastVM.AccountRightCredentials);


                foreach(AccountRegister account in pageCollection.Items) {
                    accountsRegister.Add(account);
                }

                // Count is the total the service reports, not the size of this page. Example: with
                // 12000 entries, pages are read at skip 0, 5000 and 10000, and the loop stops at
                // 12000 with _currentPage left at 4.
                count = pageCollection.Count;
                _currentPage = _currentPage + 1;
                // A null total or an empty page ends paging even if fewer entries than the total
                // were collected.
                if(count == null || !pageCollection.Items.Any()) {
                    break;
                }
            } while(accountsRegister.Count < count);
        }

        /// <summary>
        /// All register entries from the latest PopulateAccountRegister, across every account.
        /// GLAccountsComplete partitions them by DisplayID.
        /// </summary>
        List<AccountRegister> accountsRegister { get; set; }

        /// <summary>
        /// Receives the entries for one account; the parameter hides the property of the same name.
        /// An empty list returns early, so accounts with no register entries get no glInfo entry
        /// and count as unmatched later. The DisplayID is taken from the first entry, which is
        /// valid because the caller filtered by DisplayID.
        /// </summary>
        void AccountRegisterComplete(List<AccountRegister> accountsRegister) {
            if(accountsRegister.Count() == 0)
                return;
            string glCode = accountsRegister[0].Account.DisplayID;
            // If the account is not in the received page, its entries are dropped.
            Account currentglAccount = accounts.Items.Where(ac => ac.DisplayID == glCode).FirstOrDefault();
            if(currentglAccount != null) {
                List<AccountRegister> registers = new List<AccountRegister>();
                foreach(AccountRegister ac in accountsRegister) {
                    registers.Add(ac);
                }
                var glTuple = Tuple.Create(currentglAccount, registers);
                glInfo.Add(glCode, glTuple);
            }
        }

        /// <summary>
        /// Stores the accounts and runs register paging on the callback's thread. It then rebuilds
        /// glInfo by filtering all entries once per account and hands the grid update to the UI
        /// thread. The status code is not inspected.
        /// </summary>
        void GLAccountsComplete(HttpStatusCode statusCode, PagedCollection<Account> account) {
            accounts = account;

            count = accounts.Items.Count();
            Forecast forecast = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast;
            var forecastVM = MainWindowViewModel.MainWindowVM.SelectedForecastVM;

            PopulateAccountRegister();

            //get balance of all the account items
            glInfo.Clear();
            foreach(Account glAccount in accounts.Items) {
                List<AccountRegister> regs = accountsRegister.Where(x => x.Account.DisplayID == glAccount.DisplayID).ToList();
                AccountRegisterComplete(regs);
            }

            ProcessGLAccountRegisterData d = new ProcessGLAccountRegisterData(ProcessGLAccountRegister);
            // Dispatcher.Invoke runs ProcessGLAccountRegister synchronously on the UI thread,
            // which it needs because it touches the DataView and the splash. The callback thread
            // waits until it finishes.
            Application.Current.Dispatcher.Invoke(d, null);
        }

        /// <summary>
        /// Fills each eligible row from glInfo. Balance rows get a cumulative balance up to the
        /// selected month; other rows get that month's activity. The amount is then rounded,
        /// sign-adjusted and written.
        /// </summary>
        private void ProcessGLAccountRegister() {
            if(sp != null) {
                sp.Dispose();
            }
            List<Tuple<string, string>> rowNodeGL = new List<Tuple<string, string>>();

            foreach(DataRow row in this.DataView.Table.Rows) {
                // Rows without a budget-data node or a GL code cannot be filled.
                if(row["BudgetDataNodeId"] is DBNull || row["RecordCode01"] is DBNull) {
                    continue;
                }

                String currentCode = row["RecordCode01"].ToString();

                // For these NodeType/BudgetDataType pairs the GL codes come from RecordCode03
                // instead of RecordCode01.
                if((NodeType)row["NodeType"] == NodeType.TransactionCategory && (NodeType)row["BudgetDataType"] == NodeType.CostOfSales
                 || (NodeType)row["NodeType"] == NodeType.EnteredBudget && (NodeType)row["BudgetDataType"] == NodeType.Labour
                 || (NodeType)row["NodeType"] == NodeType.CalculatedBudget && (NodeType)row["BudgetDataType"] == NodeType.Labour
                 || (NodeType)row["NodeType"] == NodeType.CalculatedBudget && (NodeType)row["BudgetDataType"] == NodeType.IntraGroupCOSLabour
                 || (NodeType)row["NodeType"] == NodeType.CalculatedOverride && (NodeType)row["BudgetDataType"] == NodeType.CostOfSales
                 || (NodeType)row["NodeType"] == NodeType.CalculatedOverride && (NodeType)row["BudgetDataType"] == NodeType.IntraGroupCostOfSales) {
                    currentCode = row["RecordCode03"].ToString() ?? "";
                }

                // Tuple compares by value, so each (Name, code) pair is imported once. A later row
                // with the same pair is skipped even if it belongs to another BudgetData.
                if(!rowNodeGL.Contains(new Tuple<String, String>(row["Name"].ToString(), currentCode))) {

                    decimal result = default(decimal);
                    Boolean isCalculatedVariable = (NodeType)row["NodeType"] == NodeType.CalculatedVariable && ((NodeType)row["BudgetDataType"] == NodeType.IntraGroupInterCompanySales
                                                                                                    || (NodeType)row["BudgetDataType"] == NodeType.OtherTransfer
                                                                                                    || (NodeType)row["BudgetDataType"] == NodeType.ProfitAndLossTransfer);

                    Boolean isPayableRecord = ((NodeType)row["NodeType"] == NodeType.PayablesRecord || (NodeType)row["NodeType"] == NodeType.IntraGroupPayablesRecord) && (NodeType)row["BudgetDataType"] == NodeType.TradeCreditors;

                    // If the entity is not a BudgetData, "as" yields null and reading Record
                    // throws NullReferenceException.
                    var brandNewRecord = Node.GetNode(row["BudgetDataNodeId"] as int?).Entity as BudgetData;
                    var record = brandNewRecord.Record;

                    Boolean isLoanRecord = record is LoanRecord;
                    Boolean isBankAccountRecord = record is BankAccountRecord;

                    // Parsed as (isCalculatedVariable or isPayableRecord) or (not
                    // CalculatedVariable and not a bank account record). Bank account records are
                    // therefore imported only when one of the two flags holds.
                    if(isCalculatedVariable | isPayableRecord || (NodeType)row["NodeType"] != NodeType.CalculatedVariable && !isBankAccountRecord) {

                        // The pair is recorded only for eligible rows, so an ineligible row does
                        // not block a later row with the same pair.
                        rowNodeGL.Add(new Tuple<String, String>(row["Name"].ToString(), currentCode));

                        // A code such as "1-1000;1-2000" becomes two keys. Enumerable.Contains
                        // compares with ordinal, case-sensitive string equality, so a space after
                        // a semicolon stops that key from matching.
                        String[] glArray = currentCode.Split(";".ToCharArray());

                        var glResult = (from gl in glInfo
                                        where glArray.Contains(gl.Key)
                                        select gl).ToList();

                        DateTime date = this.EnterActualsViewModel.SelectedIntegrationDateTime;
                        int multiply = 1;

                        // Balance rows start from the summed opening balances of the matched
                        // accounts. Activity is then added from entries in earlier years and from
                        // entries in the selected year up to and including the selected month.
                        // Example: opening 1000, Dec 2023 +200, Jan 2024 +50, Mar 2024 +30 and
                        // April 2024 +40, with March 2024 selected, gives 1280.
                        if(brandNewRecord.IsBalance) {
                            decimal openingBalance = 0;
                            foreach (var gl in glResult) {
                                openingBalance = openingBalance + gl.Value.Item1.OpeningBalance;
                            }

                            foreach (var gl in glResult) {
                                var regs = gl.Value.Item2.Where(reg => reg.Year < date.Year);
                                var yearToDateEntries = gl.Value.Item2.Where(reg => reg.Month <= date.Month && reg.Year == date.Year);
                                if(yearToDateEntries != null) {
                                    var glList = regs.ToList();
                                    foreach (var entry in yearToDateEntries) {
                                        glList.Add(entry);
                                    }
                                    regs = glList.ToArray();
                                }
                                if(regs != null) {
                                    foreach (var entry in regs) {
                                        openingBalance = openingBalance + entry.Activity;
                                    }
                                }
                            }

                            // The multiplier becomes -1 only if every matched account has one of
                            // the two types. The first other type sets it to 1 and stops. Example:
                            // types 128 and 512 give -1, types 128 and 4 give 1, and no matches
                            // leaves 1.
                            if(glResult.Count > 0) {
                                for(int i = 0; i < glResult.Count; i++) {
                                    if((int)glResult[i].Value.Item1.Type == LiabilityAccountType || (int)glResult[i].Value.Item1.Type == RevenueAccountType) {
                                        multiply = -1;
                                    } else {
                                        multiply = 1;
                                        break;
                                    }

                                }
                            }

                            // Loan records keep the computed sign regardless of account types.
                            if(isLoanRecord) {
                                multiply = 1;
                            }

                            result = (        openingBalance
                 ) * multiply;
                        } else {
                            // Non-balance rows sum, per matched account, the Activity of the first
                            // entry dated exactly in the selected month and year. Any further
                            // entries for that month are ignored.
                            foreach (var gl in glResult) {
                                var glItem = gl.Value.Item2.Where(reg => reg.Month == date.Month && reg.Year == date.Year).FirstOrDefault();
                                if(glItem != null)
                                    result = result + glItem.Activity;
                            }

                            if(glResult.Count > 0) {
                                for(int i = 0; i < glResult.Count; i++) {
                                    if((int)glResult[i].Value.Item1.Type == LiabilityAccountType || (int)glResult[i].Value.Item1.Type == RevenueAccountType) {
                                        multiply = -1;
                                    } else {
                                        multiply = 1;
                                        break;
                                    }

                                }
                            }

                            result = (result) * multiply;
                        }



                        // Rounding happens before the sign adjustments and before Mul.
                        result = Calculator.RoundOff(result, this.EnterActualsViewModel.SelectedRoundingVM.ModelObject);

                        //Check if the value can be reversed.
                        result = GetIntegrationResultValue(row, result);


                        // Same skip rule as the clipboard import: a Pos row with Mul -1 and a
                        // non-positive result is left unchanged.
                        if((Boolean)row["Pos"] && (int)row["Mul"] == -1 && result <= 0) {

                        } else {
                            this.SetActualFromDialog(row["BudgetDataNodeId"] as int?
                                    , true, result * (int)row["Mul"]);

                            // Compares the row's previous value with the result before it is
                            // multiplied by Mul.
                            if((decimal)row["LocalCurrency"] != result) {
                                this.EnterActualsViewModel.RecordToRecalc.Add((Record)Node.GetNode(row["RecordNodeId"] as int?).Entity);
                            }
                        }
                    }
                }
            }
            this.RefreshDataView();
        }

        /// <summary>
        /// Error callbacks arrive off the UI thread, so handling is marshalled through the
        /// dispatcher before any splash or message box work.
        /// </summary>
        protected void OnGLAccountsError(Uri uri, Exception ex) {
            OnAccountRightErrorDelegate onError = new OnAccountRightErrorDelegate(this.OnAccountRightError);
            Application.Current.Dispatcher.Invoke(onError, uri, ex);
        }

        public delegate void OnAccountRightErrorDelegate(Uri uri, Exception ex);

        /// <summary>
        /// Disposes the splash, which assumes GetAccountRightTotals created it, and then shows one
        /// message box. The switch compares the exception's short type name, so a subclass with
        /// another name falls to the default branch.
        /// </summary>
        public void OnAccountRightError(Uri uri, Exception ex) {
            sp.Dispose();
            string errorMsg;

            switch(ex.GetType().Name) {
                case "WebException":
                var webEx = ex as WebException;
                errorMsg = this.FormatMessage(webEx);
                MessageBox.Show(errorMsg);
                break;

                case "ApiCommunicationException":
                // FormatMessage dereferences its argument, so this case relies on the inner
                // exception being a WebException.
                var webErr = ex.InnerException as WebException;
                errorMsg = this.FormatMessage(webErr);
                MessageBox.Show(errorMsg);
                break;

                case "ApiOperationException":
                errorMsg = ex.Message;
                MessageBox.Show(errorMsg);
                break;

                default:
                errorMsg = ex.Message;
                MessageBox.Show(errorMsg);
                break;
            }
        }

        /// <summary>
        /// Builds the message text, a blank line and, when the server sent a response, a "HTML..."
        /// line followed by the whole response body. The body is read as UTF-8 in chunks of up to
        /// 256 characters. Both the reader and the response are closed afterwards.
        /// </summary>
        private string FormatMessage(WebException webEx) {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendLine(webEx.Message);
            stringBuilder.AppendLine();

            WebResponse errResp = webEx.Response;
            if(errResp == null) {
                return stringBuilder.ToString();
            }
            Stream respStream = errResp.GetResponseStream();
            Encoding encoding = Encoding.GetEncoding("utf-8");
            StreamReader sreader =
                          new StreamReader(respStream, encoding);

            char[] cbuffer = new char[257];
            int sizeOfString = sreader.Read(cbuffer, 0, 256);
            stringBuilder.AppendLine("HTML...");
            while(sizeOfString > 0) {
                string szError = new string(cbuffer, 0, sizeOfString);
                stringBuilder.Append(szError);
                sizeOfString = sreader.Read(cbuffer, 0, 256);
            }
            stringBuilder.Append("");
            sreader.Close();
            errResp.Close();

            return stringBuilder.ToString();
        }



        public delegate void ProcessGLAccountData(PagedCollection<Account> accounts);


        /// <summary>
        /// Signature used to marshal ProcessGLAccountRegister onto the UI dispatcher.
        /// </summary>
        public delegate void ProcessGLAccountRegisterData();

        /// <summary>
        /// Ignores the result text and only closes the splash.
        /// </summary>
        public void TaskCallBack(string result) {
            sp.Dispose();
        }


        /// <summary>
        /// Builds a SQL WHERE clause over five dimension columns. Connection strings containing
        /// "DSN=" get quoted identifiers and IfNull; others get bare names and isnull. A dimension
        /// with selected segments becomes an IN list; one without becomes an "is null or empty"
        /// test.
        /// </summary>
        public string CreateDimensionFilter() {
            ForecastIntegrationSettings settings = this.Forecast.IntegrationSettings;

            String Dimension1Filter;
            String Dimension2Filter;
            String Dimension3Filter;
            String Dimension4Filter;
            String Dimension5Filter;

            if(!String.IsNullOrEmpty(this.Forecast.IntegrationSettings.DbConnectionString) && this.Forecast.IntegrationSettings.DbConnectionString.Contains("DSN=")) {//Encapsulate double quotes in Hana
                if(settings.Dimension1SelectedSegmentsEnumerable.Count() > 0) {
                    // Substring(1) drops the first character of the segment string. Quotes are
                    // doubled and commas become "','". Example: ",A,B'C" gives " where
                    // \"ProfitCode\" in ('A','B''C') ".
                    Dimension1Filter = settings.Dimension1SelectedSegments.Substring(1, settings.Dimension1SelectedSegments.Length - 1);
                    Dimension1Filter = " where \"ProfitCode\" in ('" + Dimension1Filter.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                } else {
                    Dimension1Filter = "  where IfNull(\"ProfitCode\",'')='' ";
                }
                if(settings.Dimension2SelectedSegmentsEnumerable.Count() > 0) {
                    Dimension2Filter = settings.Dimension2SelectedSegments.Substring(1, settings.Dimension2SelectedSegments.Length - 1);
                    Dimension2Filter = " and \"OcrCode2\" in ('" + Dimension2Filter.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                } else {
                    Dimension2Filter = " and IfNull(\"OcrCode2\",'')='' ";
                }

                if(settings.Dimension3SelectedSegmentsEnumerable.Count() > 0) {
                    Dimension3Filter = settings.Dimension3SelectedSegments.Substring(1, settings.Dimension3SelectedSegments.Length - 1);
                    Dimension3Filter = " and \"OcrCode3\" in ('" + Dimension3Filter.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                } else {
                    Dimension3Filter = " and IfNull(\"OcrCode3\",'')='' ";
                }

                if(settings.Dimension4SelectedSegmentsEnumerable.Count() > 0) {
                    Dimension4Filter = settings.Dimension4SelectedSegments.Substring(1, settings.Dimension4SelectedSegments.Length - 1);
                    Dimension4Filter = " and \"OcrCode4\" in ('" + Dimension4Filter.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                } else {
                    Dimension4Filter = " and IfNull(\"OcrCode4\",'')='' ";
                }

                if(settings.Dimension5SelectedSegmentsEnumerable.Count() > 0) {
                    Dimension5Filter = settings.Dimension5SelectedSegments.Substring(1, settings.Dimension5SelectedSegments.Length - 1);
                    Dimension5Filter = " and \"OcrCode5\" in ('" + Dimension5Filter.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                } else {
                    Dimension5Filter = " and IfNull(\"OcrCode5\",'')='' ";
                }
            } else {
                // Same construction as above without identifier quotes. Example: ",A,B" gives "
                // where ProfitCode in ('A','B') ".
                if(settings.Dimension1SelectedSegmentsEnumerable.Count() > 0) {
                    Dimension1Filter = settings.Dimension1SelectedSegments.Substring(1, settings.Dimension1SelectedSegments.Length - 1);
                    Dimension1Filter = "  where ProfitCode in ('" + Dimension1Filter.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                } else {
                    Dimension1Filter = "  where isnull(ProfitCode,'')='' ";
                }
                if(settings.Dimension2SelectedSegmentsEnumerable.Count() > 0) {
                    Dimension2Filter = settings.Dimension2SelectedSegments.Substring(1, settings.Dimension2SelectedSegments.Length - 1);
                    Dimension2Filter = " and OcrCode2 in ('" + Dimension2Filter.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                } else {
                    Dimension2Filter = " and isnull(OcrCode2,'')='' ";
                }

                if(settings.Dimension3SelectedSegmentsEnumerable.Count() > 0) {
                    Dimension3Filter = settings.Dimension3SelectedSegments.Substring(1, settings.Dimension3SelectedSegments.Length - 1);
                    Dimension3Filter = " and OcrCode3 in ('" + Dimension3Filter.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                } else {
                    Dimension3Filter = " and isnull(OcrCode3,'')='' ";
                }

                if(settings.Dimension4SelectedSegmentsEnumerable.Count() > 0) {
                    Dimension4Filter = settings.Dimension4SelectedSegments.Substring(1, settings.Dimension4SelectedSegments.Length - 1);
                    Dimension4Filter = " and OcrCode4 in ('" + Dimension4Filter.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                } else {
                    Dimension4Filter = " and isnull(OcrCode4,'')='' ";
                }

                if(settings.Dimension5SelectedSegmentsEnumerable.Count() > 0) {
                    Dimension5Filter = settings.Dimension5SelectedSegments.Substring(1, settings.Dimension5SelectedSegments.Length - 1);
                    Dimension5Filter = " and OcrCode5 in ('" + Dimension5Filter.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                } else {
                    Dimension5Filter = " and isnull(OcrCode5,'')='' ";
                }
            }

            // The first part always begins with "where" and the others with "and", so the joined
            // text is one complete WHERE clause.
            return Dimension1Filter + " " + Dimension2Filter + " " + Dimension3Filter + " " + Dimension4Filter + " " + Dimension5Filter;
        }

        /// <summary>
        /// Only the Xero integration type needs an available token; every other type counts as
        /// authorised. The user must still confirm before anything is imported.
        /// </summary>
        internal virtual void ImportFromIntegration() {
            bool isSoftwareAuthorised = true;
            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Xero) {//check if any xero authentication types are done.
                isSoftwareAuthorised = this.Forecast.IntegrationSettings.IntegrationDB.IsTokenAvailable;
            }
            if(isSoftwareAuthorised) {
                if(DialogFactory.ShowMessageBoxYesNo("Are you sure you want to import data? This cannot be undone", "Import")) {
                    ImportIntegrationProcessing();
                }
            } else {
                DialogFactory.ShowMessageBoxOk("Please authenticate Xero before trying to import data", "Xero Import");
            }
        }

        /// <summary>
        /// Fetches each eligible row's value from the configured integration, adjusts it and writes
        /// it. The using block closes the splash on completion or on an exception. selectedDate
        /// starts as the selected period's text and is reassigned per integration type inside the
        /// loop.
        /// </summary>
        public void ImportIntegrationProcessing() {
            using(Splash sp = new Splash("Importing data... \r\n please wait", 0)) {
                ForecastIntegrationSettings settings = this.Forecast.IntegrationSettings;
                string selectedDate = this.EnterActualsViewModel.SelectedIntegrationPeriod.ModelObject.ToString();
                List<Tuple<string, string>> rowNodeGL = new List<Tuple<string, string>>();

                foreach(DataRow row in this.DataView.Table.Rows) {
                    if(row["BudgetDataNodeId"] is DBNull || row["RecordCode01"] is DBNull) {
                        continue;
                    }

                    String currentCode = row["RecordCode01"].ToString();

                    // By C# precedence the MYOB exclusion applies only to the
                    // TransactionCategory/CostOfSales pair; the other pairs switch to RecordCode03
                    // for every integration type.
                    if(this.Forecast.SoftwareIntegrationType != SoftwareIntegrationType.MYOB && (NodeType)row["NodeType"] == NodeType.TransactionCategory && (NodeType)row["BudgetDataType"] == NodeType.CostOfSales
                     || (NodeType)row["NodeType"] == NodeType.EnteredBudget && (NodeType)row["BudgetDataType"] == NodeType.Labour
                     || (NodeType)row["NodeType"] == NodeType.CalculatedBudget && (NodeType)row["BudgetDataType"] == NodeType.Labour
                     || (NodeType)row["NodeType"] == NodeType.CalculatedBudget && (NodeType)row["BudgetDataType"] == NodeType.IntraGroupCOSLabour
                     || (NodeType)row["NodeType"] == NodeType.CalculatedOverride && (NodeType)row["BudgetDataType"] == NodeType.CostOfSales
                     || (NodeType)row["NodeType"] == NodeType.CalculatedOverride && (NodeType)row["BudgetDataType"] == NodeType.IntraGroupCostOfSales) {
                        currentCode = row["RecordCode03"].ToString() ?? "";
                    }


                    if(!rowNodeGL.Contains(new Tuple<String, String>(row["Name"].ToString(), currentCode))) {

                        decimal result = default(decimal);
                        Boolean isCalculatedVariable = (NodeType)row["NodeType"] == NodeType.CalculatedVariable && ((NodeType)row["BudgetDataType"] == NodeType.IntraGroupInterCompanySales
                                                                                                        || (NodeType)row["BudgetDataType"] == NodeType.OtherTransfer
                                                                                                        || (NodeType)row["BudgetDataType"] == NodeType.ProfitAndLossTransfer);

                        Boolean isPayableRecord = ((NodeType)row["NodeType"] == NodeType.PayablesRecord || (NodeType)row["NodeType"] == NodeType.IntraGroupPayablesRecord) && (NodeType)row["BudgetDataType"] == NodeType.TradeCreditors;

                        var record = ((BudgetData)Node.GetNode(row["BudgetDataNodeId"] as int?).Entity).Record;

                        Boolean isBankAccountRecord = record is BankAccountRecord;

                        // Same eligibility rule as the AccountRight import. Rows that fail it
                        // reach the continue below and are neither recorded nor written.
                        if(isCalculatedVariable | isPayableRecord || (NodeType)row["NodeType"] != NodeType.CalculatedVariable && !isBankAccountRecord) {

                            rowNodeGL.Add(new Tuple<String, String>(row["Name"].ToString(), currentCode));

                            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage50) {
                                // Sage50 bypasses IntegrationDB and reads through the wrapper. The
                                // flag tells it whether this grid is the balance-sheet view.
                                result = Sage50AccountsWrapper.GetGLPeriodValue(settings.DbConnectionString, settings.Username, settings.Password, selectedDate, currentCode, settings.ApplicationVersion, this is BalanceSheetEntryViewModel, settings.SelectedChartOfAccounts);
                            } else {
                                // Computed for every row. For Saphana this also rebuilds the
                                // dimension clause each time.
                                string filter = GetFilter(settings);

                                if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Xero) {
                                    selectedDate = this.EnterActualsViewModel.SelectedIntegrationDateTime.ToShortDateString();
                                    // For Xero the filter becomes
                                    // "Name;RecordCode02;RecordCode03". The GL code comes from the
                                    // record instead of the row, with three BudgetDataTypes using
                                    // their own code lists, and null lists become "".
                                    filter = row["Name"].ToString() + ";" + row["RecordCode02"].ToString() + ";" + row["RecordCode03"].ToString();
                                    currentCode = record.IntegrationGlCodeId;
                                    if((NodeType)row["BudgetDataType"] == NodeType.ProfitAndLossTransfer) {
                                        currentCode = record.IntegrationPLGlCodes ?? "";
                                    }
                                    if((NodeType)row["BudgetDataType"] == NodeType.IntraGroupProfitAndLoss) {
                                        currentCode = record.IntegrationIntGlCodes ?? "";
                                    }
                                    if((NodeType)row["BudgetDataType"] == NodeType.OtherTransfer) {
                                        currentCode = record.IntegrationOtherGlCodes ?? "";
                                    }
                                }

                                if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Pronto && record is RetainedEarningsRecord && this.EnterActualsViewModel.IsOpeningChecked) {
                                    // For this case the query uses the next valid period.
                                    // IndexOf+1 throws ArgumentOutOfRangeException when the
                                    // selected period is the last one. The original period is
                                    // restored after the fetch so later rows are not affected.
                                    selectedDate = this.EnterActualsViewModel.ValidIntegrationPeriodVM[this.EnterActualsViewModel.ValidIntegrationPeriodVM.IndexOf(this.EnterActualsViewModel.SelectedIntegrationPeriod) + 1].ToString();
                                }

                                if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.TrialBalance) {
                                    // TrialBalance sends the period index instead of a period
                                    // string.
                                    selectedDate = this.EnterActualsViewModel.SelectedPeriodIndex.ToString();
                                }

                                if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Saphana) {
                                    selectedDate = this.EnterActualsViewModel.SelectedPeriodIndex.ToString();
                                    // Tells the database layer whether the connection string
                                    // carries "DSN=", the same test CreateDimensionFilter uses to
                                    // choose its syntax.
                                    this.Forecast.IntegrationSettings.IntegrationDB.IsHanaDatabase = this.Forecast.IntegrationSettings.DbConnectionString != null && this.Forecast.IntegrationSettings.DbConnectionString.Contains("DSN=");
                                    this.Forecast.IntegrationSettings.IntegrationDB.DatabaseName = this.Forecast.IntegrationSettings.DatabaseName;
                                }

                                if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.MYOB) {
                                    // "/" in a custom format is the current culture's date
                                    // separator. Example: 5 March 2024 gives "03/05/2024" under a
                                    // culture whose separator is "/".
                                    selectedDate = this.EnterActualsViewModel.SelectedIntegrationDateTime.ToString("MM/dd/yyyy");
                                    // For MYOB, the row's second and third codes are appended to
                                    // the filter with "$" separators.
                                    filter = filter + "$" + row["RecordCode02"].ToString() + "$" + row["RecordCode03"].ToString();
                                }

                                result = this.Forecast.IntegrationSettings.IntegrationDB.GetGLPeriodValue(selectedDate, currentCode, filter, this is BalanceSheetEntryViewModel, this.EnterActualsViewModel.IsOpeningChecked, row["RecordCode02"].ToString(), record.NodeType);

                                if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Pronto && record is RetainedEarningsRecord && this.EnterActualsViewModel.IsOpeningChecked) {
                                    selectedDate = this.EnterActualsViewModel.SelectedIntegrationPeriod.ModelObject.ToString();
                                }
                            }
                        } else {
                            continue;
                        }

                        if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Pronto && record is RetainedEarningsRecord) {
                            // Both budget data items must exist among the record's displayed data,
                            // otherwise StartIndex throws NullReferenceException.
                            BudgetData retainedProfit = record.DisplayedBudgetData.Where(x => x.NodeType == NodeType.RetainedProfit).FirstOrDefault();
                            BudgetData dividends = record.DisplayedBudgetData.Where(x => x.NodeType == NodeType.Dividends).FirstOrDefault();

                            decimal retainedProfitTotal = 0;
                            // Both loops run from the item's StartIndex through the selected
                            // period inclusive.
                            for(int i = retainedProfit.StartIndex; i <= this.EnterActualsViewModel.SelectedPeriodIndex; i++) {
                                retainedProfitTotal += retainedProfit[this.Forecast.LocalCurrency, this.Forecast.CurrentBudget][i];
                            }

                            decimal dividendsTotal = 0;
                            for(int i = dividends.StartIndex; i <= this.EnterActualsViewModel.SelectedPeriodIndex; i++) {
                                dividendsTotal += dividends[this.Forecast.LocalCurrency, this.Forecast.CurrentBudget][i];
                            }

                            // Subtracts the cumulative totals. Example: a fetched 500, retained
                            // profit totalling 300 and dividends totalling -50 give 500 - 300 + 50
                            // = 250.
                            result = result + retainedProfitTotal * -1 + dividendsTotal * -1;
                        }

                        // As in the AccountRight path, rounding comes before the sign rules and
                        // Mul.
                        result = Calculator.RoundOff(result, this.EnterActualsViewModel.SelectedRoundingVM.ModelObject);

                        //Check if the value can be reversed.
                        result = GetIntegrationResultValue(row, result);

                        // TrialBalance ignores Mul and the Pos rule. The balance-sheet view stores
                        // the result as is, other views store it negated, and the change test uses
                        // the un-negated result.
                        if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.TrialBalance) {
                            if(this is BalanceSheetEntryViewModel) {
                                this.SetActualFromDialog(row["BudgetDataNodeId"] as int?, true, result);
                            } else {
                                this.SetActualFromDialog(row["BudgetDataNodeId"] as int?, true, result * -1);
                            }

                            if((decimal)row["LocalCurrency"] != result) {
                                this.EnterActualsViewModel.RecordToRecalc.Add((Record)Node.GetNode(row["RecordNodeId"] as int?).Entity);
                            }
                        } else if((Boolean)row["Pos"] && (int)row["Mul"] == -1 && result <= 0) {

                        } else {
                            this.SetActualFromDialog(row["BudgetDataNodeId"] as int?
                                    , true, result * (int)row["Mul"]);

                            if((decimal)row["LocalCurrency"] != result) {
                                this.EnterActualsViewModel.RecordToRecalc.Add((Record)Node.GetNode(row["RecordNodeId"] as int?).Entity);
                            }
                        }
                    }
                }
                this.RefreshDataView();
            }
        }

        /// <summary>
        /// Keeps year and month and drops the time of day. Example: any time on 10 Feb 2024 gives
        /// 29 Feb 2024 at midnight.
        /// </summary>
        public static DateTime ConvertToLastDayOfMonth(DateTime date) {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        /// <summary>
        /// Keeps year and month and drops the day and time of day. Example: 10 Feb 2024 15:30 gives
        /// 1 Feb 2024 at midnight.
        /// </summary>
        public static DateTime ConverToFirstDayOfMonth(DateTime date) {
            return new DateTime(date.Year, date.Month, 1);
        }

        /// <summary>
        /// Returns the extra query text each integration expects, or "" for any type without a
        /// case.
        /// </summary>
        private string GetFilter(ForecastIntegrationSettings settings) {
            switch(this.Forecast.SoftwareIntegrationType) {
                case SoftwareIntegrationType.QuickBooks:
                // Integer division gives whole years past the first data year. A forecast not
                // starting in January reports the following year. Example: first data date July
                // 2022 with period index 15 gives 2023 and returns "2024"; index 11 returns
                // "2023".
                int difference = this.EnterActualsViewModel.SelectedPeriodIndex / 12;
                int firstDataYear = settings.Forecast.FirstDataDate.Year;
                int yearOfReport = firstDataYear + difference;
                if(settings.Forecast.FirstDataDate.Month != 1) {
                    return (yearOfReport + 1).ToString();
                } else {
                    return (yearOfReport).ToString();
                }

                case SoftwareIntegrationType.TrialBalance:
                return settings.FinancialYearsYear;

                case SoftwareIntegrationType.Pronto:
                return settings.DataFileLocation;
                case SoftwareIntegrationType.Xero:
                // Xero and MYOB get the default culture-dependent DateTime text of the first data
                // date.
                return this.Forecast.FirstDataDate.ToString();
                case SoftwareIntegrationType.Saphana:
                // C# evaluates the operands left to right, so CreateDimensionFilter sets
                // hasDimensionSelected before the flag is read. The bool is written as "True" or
                // "False".
                return this.Forecast.FirstDataDate.ToString() + "$" + settings.DataFileLocation + "$" + CreateDimensionFilter() + "$" + this.hasDimensionSelected.ToString();
                case SoftwareIntegrationType.MYOB:
                return this.Forecast.FirstDataDate.ToString();

            }

            return "";
        }

        /// <summary>
        /// Applies a chain of independent sign rules, each keyed on the integration type and on the
        /// record, its section or the row. Every rule that matches multiplies by -1, so two matches
        /// cancel. Example: a MYOB record whose Section.NodeType is ProfitAndLossRecord and whose
        /// NodeType is TurnoverRecord is flipped twice and keeps its sign.
        /// </summary>
        private decimal GetIntegrationResultValue(DataRow r, decimal result) {
            Record record = ((BudgetData)Node.GetNode(r["BudgetDataNodeId"] as int?).Entity).Record;

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage50 || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Pronto
            || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.QuickBooks || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.MYOB
            || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.TrialBalance || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Saphana) {
                if((int)record.Section.NodeType == (int)NodeType.ProfitAndLossRecord)
                    result *= -1;
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.QuickBooks || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.MYOB
            || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Pronto || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage50
            || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.TrialBalance || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Xero
            || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Saphana) {
                if((int)record.Section.NodeType == (int)NodeType.BalanceSheetRecord)
                    result *= -1;
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage50) {
                if((int)record.NodeType == (int)NodeType.LoanRecord)
                    result *= -1;
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage50) {
                if((int)record.NodeType == (int)NodeType.TurnoverRecord ||
                    (int)record.NodeType == (int)NodeType.CostOfSaleRecord) {
                    if((NodeType)r["BudgetDataType"] != NodeType.IntraGroupProfitAndLoss) {
                        result *= -1;
                    }
                }
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage50) {
                if((int)record.NodeType == (int)NodeType.ShareCapitalRecord) {
                    // This makes the value non-negative, and no later rule applies to Sage50 share
                    // capital records, so they always come back non-negative.
                    if(result < 0)
                        result *= -1;
                }
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage50 || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Xero
            || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Pronto || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.MYOB
            || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.QuickBooks) {
                if((int)record.NodeType == (int)NodeType.IRFSRecord) {
                    result *= -1;
                }
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Pronto) {
                if((int)record.NodeType == (int)NodeType.FixedAsset) {
                    result *= -1;
                }
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.QuickBooks) {
                if((int)record.NodeType == (int)NodeType.TurnoverRecord
                 || (int)record.NodeType == (int)NodeType.CostOfSaleRecord
                 || (int)record.NodeType == (int)NodeType.ExpenseRecord
                 || (int)record.NodeType == (int)NodeType.ProvisionRecord
                 || (int)record.NodeType == (int)NodeType.ShareCapitalRecord
                 || (int)record.NodeType == (int)NodeType.EquityRecord) {
                    result *= -1;
                }
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Saphana || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Pronto
            || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.MYOB || this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.QuickBooks) {
                if((int)record.NodeType == (int)NodeType.LoanRecord
                    || (int)record.NodeType == (int)NodeType.BankAccountRecord) {
                    result *= -1;
                }
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Saphana) {
                if((int)record.Section.NodeType == (int)NodeType.TradingSection && (int)record.NodeType != (int)NodeType.DirectExpenseRecord
                     && (int)record.NodeType != (int)NodeType.IndirectExpenseRecord
               ) {
                    result *= -1;
                }
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.MultipleOn) {
                // MultipleOn's only rule is keyed on the row's NodeType/BudgetDataType pair rather
                // than on the record.
                if((NodeType)r["NodeType"] == NodeType.CalculatedBudget && (NodeType)r["BudgetDataType"] == NodeType.Labour
                || (NodeType)r["NodeType"] == NodeType.CalculatedBudget && (NodeType)r["BudgetDataType"] == NodeType.IntraGroupCOSLabour
                || (NodeType)r["NodeType"] == NodeType.CalculatedOverride && (NodeType)r["BudgetDataType"] == NodeType.CostOfSales
                || (NodeType)r["NodeType"] == NodeType.CalculatedOverride && (NodeType)r["BudgetDataType"] == NodeType.IntraGroupCostOfSales) {
                    result *= -1;
                }
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Pronto) {
                if((int)record.NodeType == (int)NodeType.TurnoverRecord
                 || (int)record.NodeType == (int)NodeType.CostOfSaleRecord
                 || (int)record.NodeType == (int)NodeType.ExpenseRecord
                 || (int)record.NodeType == (int)NodeType.ProvisionRecord
                 || (int)record.NodeType == (int)NodeType.ShareCapitalRecord) {
                    result *= -1;
                }
            }

            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.MYOB) {
                if((int)record.NodeType == (int)NodeType.TurnoverRecord
                 || (int)record.NodeType == (int)NodeType.CostOfSaleRecord
                 || (int)record.NodeType == (int)NodeType.ExpenseRecord
                 || (int)record.NodeType == (int)NodeType.ProvisionRecord
                 || (int)record.NodeType == (int)NodeType.EquityRecord
                 || (int)record.NodeType == (int)NodeType.ShareCapitalRecord) {
                    result *= -1;
                }
            }


            if(this.Forecast.SoftwareIntegrationType == SoftwareIntegrationType.TrialBalance && this.Forecast.IntegrationSettings.IsTrialBalanceReversed) {
                // Because the conditions share one if, a record that matches both a section test
                // and a type test is still flipped only once.
                if((int)record.Section.NodeType == (int)NodeType.ProfitAndLossRecord || (int)record.Section.NodeType == (int)NodeType.BalanceSheetRecord ||
                 (int)record.NodeType == (int)NodeType.ShareCapitalRecord
                 || (int)record.NodeType == (int)NodeType.EquityRecord) {
                    result *= -1;
                }
            }

            return result;
        }

        /// <summary>
        /// Raised by UpdateChildren with the current DataView as the payload.
        /// </summary>
        public event EventHandler<NotificationEventArgs> UpdateChildrenEventHandler;

        internal virtual void UpdateChildren() {
            isRefreshDataView = true;
            // The event is invoked without a null check, so UpdateChildren throws
            // NullReferenceException when nothing has subscribed.
            UpdateChildrenEventHandler(this, new NotificationEventArgs("Update Children in Grid!", this.DataView));
            isRefreshDataView = false;
        }

        /// <summary>
        /// The base implementation does nothing.
        /// </summary>
        internal virtual void Print() {

        }

        /// <summary>
        /// Clears the actuals of the selected period after confirmation. The flag is set before the
        /// dialog whatever the answer. RefreshDataView already clears it on a confirmed reset, and
        /// the final assignment clears it in every case.
        /// </summary>
        internal virtual void Reset(int selectedPeriodIndex, Boolean isPNL) {
            isRefreshDataView = true;
            if(DialogFactory.ShowMessageBoxYesNo("Are you sure to reset all values? This cannot be undone.", "Reset")) {
                using(new WaitCursor()) {
                    foreach(DataRow row in this.DataView.Table.Rows) {
                        // Every row with a budget-data node counts, except CalculatedVariable rows
                        // whose BudgetDataType is IntraGroupInterCompanySales.
                        if((row["BudgetDataNodeId"] is DBNull == false && (NodeType)row["NodeType"] != NodeType.CalculatedVariable ||
                            row["BudgetDataNodeId"] is DBNull == false && (NodeType)row["NodeType"] == NodeType.CalculatedVariable && (NodeType)row["BudgetDataType"] != NodeType.IntraGroupInterCompanySales)) {

                            // Records are queued only where a non-zero value is about to be
                            // cleared. This must run before ResetActuals, while the rows still
                            // hold the old values.
                            if((decimal)row["LocalCurrency"] != 0) {
                                this.EnterActualsViewModel.RecordToRecalc.Add((Record)Node.GetNode(row["RecordNodeId"] as int?).Entity);
                            }
                        }
                    }
                    this.Forecast.ResetActuals(selectedPeriodIndex, isPNL);
                    this.RefreshDataView();
                }
            }
            isRefreshDataView = false;
        }


    }
}
