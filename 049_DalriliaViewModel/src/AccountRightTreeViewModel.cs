/*
 * Loads the general-ledger accounts and their monthly register activity from an AccountRight
 * company file through the MYOB SDK, then builds a tree of sections and account nodes from them.
 * The constructor starts an asynchronous account fetch. Its completion callback moves onto the WPF
 * dispatcher, where the accounts are copied, register rows are pulled page by page with blocking
 * calls, and one IntegrationRecordInfo holding twelve monthly balances is built per account. When
 * all records exist, the section tree is rebuilt from the database's section ranges, the
 * completion flag is set, the callback fires and each section is expanded. The raw accounts, the
 * record infos and the page counter are state shared by these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using Dalrilia.Common;
using Dalrilia.Model;
using MYOB.AccountRight.SDK;
using MYOB.AccountRight.SDK.Contracts;
using MYOB.AccountRight.SDK.Contracts.Version2;
using MYOB.AccountRight.SDK.Contracts.Version2.GeneralLedger;
using MYOB.AccountRight.SDK.Services.GeneralLedger;
using Account = MYOB.AccountRight.SDK.Contracts.Version2.GeneralLedger.Account;
using AccountType = MYOB.AccountRight.SDK.Contracts.Version2.GeneralLedger.AccountType;

namespace Dalrilia.ViewModel
{
    public class AccountRightTreeViewModel : IntegrationActualsTreeViewModel
    {
        /// <summary>
        /// Typed delegate so that ProcessGLAccounts can be handed to Dispatcher.Invoke together
        /// with the page of accounts as its single argument.
        /// </summary>
        public delegate void ProcessGLAccountData(PagedCollection<Account> accounts);

        public delegate void ProcessGLAccountRegisterData(
            PagedCollection<AccountRegister> accounts);

        /// <summary>
        /// Set to true only at the end of PopulateAccountInfos, after the tree has been rebuilt and
        /// before the completion callback is invoked.
        /// </summary>
        public bool PopulationComplete { get; set; }

        /// <summary>
        /// Exposes the live list of built records, not a copy, so callers see records as they are
        /// added and any in-place balance changes.
        /// </summary>
        public List<IntegrationRecordInfo> GlAccounRecordInfos
        {
            get { return _glAccounRecordInfos; }
        }

        private readonly List<IntegrationRecordInfo> _glAccounRecordInfos = new List<IntegrationRecordInfo>();

        /// <summary>
        /// Holds the SDK accounts from the last fetched page; later lookups use it to read IsHeader
        /// and Type for each record by UID.
        /// </summary>
        private readonly List<Account> _rawAccounts = new List<Account>();

        private TaskCompletedCallBack _callBack;

        /// <summary>
        /// One-based page index used to compute $skip; it is shared by the account fetch and the
        /// register paging loop, and only the loop advances it.
        /// </summary>
        private int _currentPage = 1;

        private ForecastIntegrationSettings _settings;

        private IIntegrationDatabase _db;
        private CompanyFile _company;
        private readonly ICompanyFileCredentials _credentials;
        private readonly IOAuthKeyService _oAuthKeyService;
        private readonly IApiConfiguration _configuration;
        /// <summary>
        /// Formatted into the query string, so a value of 1000 gives "$top=1000" and, on page 1,
        /// "$skip=0".
        /// </summary>
        private const double PageSize = 1000;
        private decimal count = -1;
        private int _totalPages;

        private Splash splash = null;
        /// <summary>
        /// Requires a non-null company file, or GetGLAccounts throws. The optional callback
        /// receives "population complete" once the tree is built.
        /// </summary>
        public AccountRightTreeViewModel(ForecastIntegrationSettings settings,
            IIntegrationDatabase db,
            IApiConfiguration configuration,
            CompanyFile companyFile,
            ICompanyFileCredentials credentials,
            IOAuthKeyService oAuthKeyService,
            TaskCompletedCallBack callback = null)
        {
            this._db = db;
            this._configuration = configuration;
            this._company = companyFile;
            this._credentials = credentials;
            this._oAuthKeyService = oAuthKeyService;
            this._settings = settings;
            this._callBack = callback;
            // Clears any inherited children before the fetch, so the tree holds only nodes built
            // from this company file's data.
            base.Children.Clear();
            GetGLAccounts();

            // Expands whatever section nodes exist at this point. The tree is rebuilt and expanded
            // again in PopulateAccountInfos once the data has arrived.
            foreach (IntegrationTreeViewItemViewModel integrationTreeViewItemViewModel in Children)
            {
                IntegrationActualsTreeViewModel iTree = (IntegrationActualsTreeViewModel)integrationTreeViewItemViewModel;
                iTree.ExpandAllCommand.Execute(null);
            }
        }

        /// <summary>
        ///     GL Accounts from Integration API
        /// </summary>
        private void GetGLAccounts()
        {
            // Checked before any request is issued, so a missing company file fails here rather
            // than inside the SDK call.
            if (_company == null)
            {
                throw new NullReferenceException("Company File");
            }

            // Only one page of accounts is requested: with _currentPage at 1 this asks for the
            // first 1000 accounts and no later page is fetched.
            var filter = string.Format("$top={0}&$skip={1}", PageSize,
                PageSize*(_currentPage - 1));

            // Uses the callback form of GetRange, so this returns at once and the results arrive
            // through GLAccountsComplete or OnGLAccountsError.
            new AccountService(_configuration, null, _oAuthKeyService)
                .GetRange(_company, filter, _credentials,
                    GLAccountsComplete, OnGLAccountsError);
        }

        private void GLAccountsComplete(HttpStatusCode statusCode,
            PagedCollection<Account> accounts)
        {
            ProcessGLAccountData testGLAccounts = ProcessGLAccounts;
            // Dispatcher.Invoke runs ProcessGLAccounts synchronously on the UI thread, because the
            // tree's collections and the message boxes it may show belong to that thread.
            Application.Current.Dispatcher.Invoke(testGLAccounts, accounts);
        }

        private void ProcessGLAccounts(PagedCollection<Account> accounts)
        {
            // Replaces the previous raw account list with the items of this page.
            _rawAccounts.Clear();
            foreach (Account tItem in accounts.Items)
            {
                _rawAccounts.Add(tItem);
            }

            // Register rows must be loaded before the record infos are built, because
            // PopulateAccountInfos reads accountsRegister for every account.
            PopulateAccountRegister();

            // An empty register result is treated as a failed load, and no records or tree nodes
            // are built.
            if (accountsRegister.Count > 0)
            {
                PopulateAccountInfos();
            }
            else
            {
                MessageBox.Show("Technical glitch encountered. PLease contact Dalrilia Support or try again  in sometime.");
            }
        }

        private void PopulateAccountRegister()
        {
            // The year of the forecast's first data date sets the lower bound of the register
            // query, so rows from earlier years are never fetched.
            var firstDate = _settings.Forecast.FirstDataDate;
            accountsRegister = new List<AccountRegister>();
            long? totalItems = 1;
            var service = new AccountRegisterService(_configuration, null, _oAuthKeyService);
            // Pages are fetched with the blocking GetRange overload on the calling thread until
            // the rows gathered reach the total Count the service reports for the filter, or a
            // page comes back empty.
            do
            {
                // For a first data year Y the filter keeps rows with Year greater than or equal to
                // Y. Paging continues from the current _currentPage value.
                string filter = string.Format(
                    "$top={0}&$skip={1}&$filter=Year gt {2} or Year eq {2}",
                    PageSize, PageSize * (_currentPage - 1), firstDate.Year);

                PagedCollection<AccountRegister> result = service.GetRange(_company, filter,
                    _credentials);

                foreach (AccountRegister tcustomer in result.Items)
                {
                    accountsRegister.Add(tcustomer);
                }

                totalItems = result.Count;
                _currentPage++;
                // A missing Count or an empty page stops the loop, so it cannot spin when the
                // reported total is never reached.
                if (totalItems == null || !result.Items.Any())
                {
                    break;
                }
            } while (accountsRegister.Count < totalItems);
        }


        private List<AccountRegister> accountsRegister { get; set; }

        private void PopulateAccountInfos()
        {
            // Records the number of accounts on the page just processed.
            count = _rawAccounts.Count();

            foreach (Account glAccount in _rawAccounts)
            {
                // Each account starts with twelve zero balances, one per month from the forecast's
                // first data date. The type name doubles as its section name, and activity is
                // filled in next.
                var info = new IntegrationRecordInfo
                {
                    IntegrationGlCodeId = glAccount.UID.ToString(),
                    Code = glAccount.DisplayID,
                    Name = glAccount.Name,
                    AccountType = glAccount.Type,
                    SectionName = glAccount.Type.ToString(),
                    Active = glAccount.IsActive.ToString(),
                    Balance = new[]
                    {
                        Convert.ToDecimal(0),
                        Convert.ToDecimal(0),
                        Convert.ToDecimal(0),
                        Convert.ToDecimal(0),
                        Convert.ToDecimal(0),
                        Convert.ToDecimal(0),
                        Convert.ToDecimal(0),
                        Convert.ToDecimal(0),
                        Convert.ToDecimal(0),
                        Convert.ToDecimal(0),
                        Convert.ToDecimal(0),
                        Convert.ToDecimal(0)
                    }
                };
                _glAccounRecordInfos.Add(info);

                // Register rows are matched to the account by DisplayID, the same code stored in
                // the record's Code.
                List<AccountRegister> accountRegisters = accountsRegister.Where(x => x.Account.DisplayID == glAccount.DisplayID).ToList();

                ProcessGLAccountRegister(accountRegisters);
            }

            // The tree is built only after every account has its record and balances, since the
            // section builders read _glAccounRecordInfos.
            PopulateParentFolder();
            PopulationComplete = true;
            _callBack?.Invoke("population complete");
            foreach (IntegrationTreeViewItemViewModel integrationTreeViewItemViewModel in Children)
            {
                IntegrationActualsTreeViewModel iTree = (IntegrationActualsTreeViewModel)integrationTreeViewItemViewModel;
                iTree.ExpandAllCommand.Execute(null);
            }
        }

        private void AccountRegisterComplete(HttpStatusCode statusCode, PagedCollection<AccountRegister> accountsRegister)
        {

        }

        /// <summary>
        /// Fills the record's twelve balance slots with monthly Activity. For example, if
        /// FirstDataDate is in March of year Y, slot 0 is March Y and slot 11 is February Y+1.
        /// </summary>
        private void ProcessGLAccountRegister(List<AccountRegister> accountRegisters)
        {
            List<AccountRegister> accounts = accountRegisters;
            DateTime date = _settings.Forecast.FirstDataDate;
            // Accounts with no register rows keep the zero balances they were created with.
            if (accounts.Count() == 0)
            {
                return;
            }

            string glCode = accounts[0].Account.DisplayID;
            // The record is found by code among all records built so far, so the first record
            // carrying that code receives the balances.
            IntegrationRecordInfo glAccount = _glAccounRecordInfos.Where(r => r.Code == glCode).FirstOrDefault();
            if (glAccount == null)
            {
                return;
            }

            for (int i = 0; i < glAccount.Balance.Count(); i++)
            {
                // When several rows share the same year and month, only the first is used. A month
                // with no row is set to 0.
                AccountRegister account =
                    accounts.Where(
                        item =>
                            item.Year == date.Year && item.Month == date.Month)
                        .FirstOrDefault();
                if (account == null)
                {
                    glAccount.Balance[i] = 0;
                }
                else
                {
                    glAccount.Balance[i] = account.Activity;
                }
                date = date.AddMonths(1);
            }
        }

        /// <summary>
        /// Chooses the message by the exception's type name, so subclasses with other names fall
        /// through to the default branch and show the plain Message.
        /// </summary>
        protected void OnGLAccountsError(Uri uri, Exception ex)
        {
            switch (ex.GetType().Name)
            {
                case "WebException":
                    MessageBox.Show(FormatMessage((WebException)ex));
                    break;
                case "ApiCommunicationException":
                    // The inner exception is cast to WebException so that its response body can be
                    // shown.
                    MessageBox.Show(FormatMessage((WebException)ex.InnerException));
                    break;
                case "ApiOperationException":
                    MessageBox.Show(ex.Message);
                    break;
                default:
                    MessageBox.Show(ex.Message);
                    break;
            }
        }

        /// <summary>
        /// Builds the exception message and a blank line. When a response exists, it adds an
        /// "HTML..." marker followed by the full response body decoded as UTF-8.
        /// </summary>
        private string FormatMessage(WebException webEx)
        {
            var sb = new System.Text.StringBuilder();

            sb.AppendLine(webEx.Message);
            sb.AppendLine();

            var response = webEx.Response;
            // With no response there is no body to read, so only the message is returned.
            if (response == null)
            {
                return sb.ToString();
            }
            var stream = response.GetResponseStream();
            var encoding = System.Text.Encoding.GetEncoding("utf-8");
            var streamReader = new System.IO.StreamReader(stream, encoding);

            var buff = new Char[256 + 1];
            // Reads the body in chunks of at most 256 characters. A Read result of 0 marks the end
            // of the stream and ends the loop below.
            var bytes = streamReader.Read(buff, 0, 256);

            sb.AppendLine("HTML...");

            while (bytes > 0)
            {
                var chunk = new String(buff, 0, bytes);
                sb.Append(chunk);
                bytes = streamReader.Read(buff, 0, 256);
            }

            sb.Append("");

            // Closing the reader and the response releases the connection held by the
            // WebException's response.
            streamReader.Close();
            response.Close();

            return sb.ToString();
        }


        /// <summary>
        /// Rebuilds the whole tree: one node per section range from the database. Bank, Forecast
        /// and every other section type each get their own child layout.
        /// </summary>
        private void PopulateParentFolder()
        {
            try
            {
                base.Children.Clear();
                // Any exception while building is shown in a dialog. Sections already added to
                // Children before the failure stay in the tree.
                foreach (Range<int> ftype in _db.GetSections(true))
                {
                    var sectionNode = new IntegrationActualsTreeViewModel(this, ftype.Name, ftype,
                        ftype.NodeType);
                    var sectionVM =
                        ViewModelFactory
                            .GetViewModel<ObjectViewModel<NodeType>, NodeType>(ftype.NodeType);
                    sectionNode.ValidSectionFolderTypeVM.Add(sectionVM);
                    sectionNode.SelectedSectionFolderType = sectionVM;

                    // The bank section gets one node for the forecast's main bank account, which
                    // offers every bank GL account as a selectable record. It then gets one
                    // BankAccount node per bank GL account.
                    if (ftype.NodeType == NodeType.Bank)
                    {
                        var mainBankAccountRecord = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.MainBankAccount;
                        var sectionDepre = new IntegrationActualsTreeViewModel(sectionNode,
                            mainBankAccountRecord.Name, mainBankAccountRecord, mainBankAccountRecord.NodeType);
                        var sectionDVM =
                            ViewModelFactory
                                .GetViewModel<ObjectViewModel<NodeType>, NodeType>(mainBankAccountRecord.NodeType);
                        sectionDepre.ValidSectionFolderTypeVM.Add(sectionDVM);
                        sectionDepre.SelectedSectionFolderType = sectionDVM;
                        // Only bank accounts that also have a built record are offered. Matching
                        // is by UID string.
                        foreach (var account in GetBankAccounts())
                        {
                            var accountList = _glAccounRecordInfos.Where(info => info.IntegrationGlCodeId == account).FirstOrDefault();
                            if (accountList != null)
                            {
                                var record = new IntegrationRecordInfoViewModel(accountList);
                                record.Name = accountList.Name;
                                sectionDepre.ValidDepreciationRecordVM.Add(record);
                            }
                        }
                        sectionNode.Children.Add(sectionDepre);

                        foreach (var account in GetBankAccounts())
                        {
                            var accountList = _glAccounRecordInfos.Where(info => info.IntegrationGlCodeId == account).FirstOrDefault();
                            if (accountList != null)
                            {
                                var bankAccount = new IntegrationActualsTreeViewModel(sectionNode,
                        accountList.Name, accountList, NodeType.BankAccount);
                                var bankVM =
                                    ViewModelFactory
                                        .GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.BankAccount);
                                bankAccount.ValidSectionFolderTypeVM.Add(bankVM);
                                bankAccount.SelectedSectionFolderType = bankVM;


                                // Bank account nodes also offer NodeType.None, while BankAccount
                                // stays the selected type.
                                bankAccount.ValidSectionFolderTypeVM.Add(
                            ViewModelFactory
                                .GetViewModel<ObjectViewModel<NodeType>, NodeType>(
                                    NodeType.None));
                                sectionNode.Children.Add(bankAccount);
                            }
                        }
                    }
                    else if (ftype.NodeType == NodeType.Forecast)
                    {
                        // Each system record of the selected forecast gets a node offering every
                        // GL record as a selectable source.
                        foreach (var f in MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.SystemRecords)
                        {
                            var forecast = new IntegrationActualsTreeViewModel(sectionNode, f.Name, f, f.NodeType);
                            var forecastVM =
                                ViewModelFactory
                                    .GetViewModel<ObjectViewModel<NodeType>, NodeType>(f.NodeType);
                            forecast.ValidSectionFolderTypeVM.Add(forecastVM);
                            forecast.SelectedSectionFolderType = forecastVM;
                            foreach (var info in _glAccounRecordInfos)
                            {
                                var record1 = new IntegrationRecordInfoViewModel(info);
                                record1.Name = info.Name;
                                forecast.ValidDepreciationRecordVM.Add(record1);
                            }
                            sectionNode.Children.Add(forecast);
                        }

                    }
                    else
                    {
                        // For all other sections, the account nodes are attached directly under
                        // the section node, which is also passed as the parent.
                        PopulateChildAccounts(sectionNode, null, sectionNode);
                    }
                    Children.Add(sectionNode);
                }
            }
            catch (Exception ex)
            {
                DialogFactory.ShowMessageBoxOk(ex.Message, "Integration for Xero");
            }
        }

        /// <summary>
        /// Adds one node per record that is not a header, not a bank account, and whose account
        /// type is in the parent range's AccountRightAccountTypes.
        /// </summary>
        private void PopulateChildAccounts(IntegrationActualsTreeViewModel sectionNode, Range<int> sage50Folder, IntegrationActualsTreeViewModel parentNode)
        {
            foreach (IntegrationRecordInfo account in _glAccounRecordInfos)
            {

                var actId = account.IntegrationGlCodeId;
                // The raw SDK account is looked up by UID to read IsHeader, which the record info
                // does not carry.
                var at = _rawAccounts.Where(a => a.UID.ToString() == actId).FirstOrDefault();

                if (at.IsHeader)
                    continue;

                if (GetBankAccounts().Contains(account.IntegrationGlCodeId))
                {
                    continue;
                }

                if (!((Range<int>)parentNode.details).AccountRightAccountTypes.Contains(account.AccountType))
                {
                    continue;
                }

                // The record's own balance array is negated in place for expense sections, so
                // [100, -20] becomes [-100, 20]. Every holder of that record sees the change.
                if (sectionNode.NodeType == NodeType.Expense)
                {
                    for (int i = 0; i < account.Balance.Length; i++)
                    {
                        account.Balance[i] = account.Balance[i] * -1;
                    }
                }

                // The node's record type is the first valid type for the section. All valid types
                // are added as choices, and that first one is selected.
                var accountRecord = new IntegrationActualsTreeViewModel(parentNode, account.Name,
                    account, ValidRecordTypes(sectionNode.NodeType).FirstOrDefault());
                foreach (NodeType nodeType in ValidRecordTypes(sectionNode.NodeType))
                {
                    var accountVM = ViewModelFactory
                        .GetViewModel<ObjectViewModel<NodeType>, NodeType>(nodeType);
                    accountRecord.ValidSectionFolderTypeVM.Add(accountVM);
                    if (nodeType == ValidRecordTypes(sectionNode.NodeType).FirstOrDefault())
                    {
                        accountRecord.SelectedSectionFolderType = accountVM;
                    }
                }

                // Fixed-asset, balance-sheet and profit-and-loss sections offer every fixed-asset
                // record as a depreciation source for each account node.
                if (sectionNode.NodeType == NodeType.FixedAssets)
                {
                    foreach (var intRec in _glAccounRecordInfos)
                    {
                        if (FixedAssets().Contains(intRec.IntegrationGlCodeId))
                        {
                            var record = new IntegrationRecordInfoViewModel(intRec);
                            record.Name = intRec.Name;
                            accountRecord.ValidDepreciationRecordVM.Add(record);
                        }
                    }
                }
                if (sectionNode.NodeType == NodeType.BalanceSheet || sectionNode.NodeType == NodeType.ProfitLoss)
                {
                    foreach (var intRec in _glAccounRecordInfos)
                    {
                        if (FixedAssets().Contains(intRec.IntegrationGlCodeId))
                        {
                            var record = new IntegrationRecordInfoViewModel(intRec);
                            record.Name = intRec.Name;
                            accountRecord.ValidDepreciationRecordVM.Add(record);
                        }
                    }
                }
                parentNode.Children.Add(accountRecord);
            }
        }

        /// <summary>
        /// Returns the UID strings of Bank-type accounts from the current raw list. It is
        /// recomputed on every call.
        /// </summary>
        private List<string> GetBankAccounts()
        {
            return _rawAccounts
                .Where(a => a.Type == AccountType.Bank)
                .Select(a => a.UID.ToString()).ToList();
        }

        /// <summary>
        /// Lazily yields the UID strings of records whose type is FixedAssets. Each Contains call
        /// above enumerates the records again.
        /// </summary>
        private IEnumerable<string> FixedAssets()
        {
            var accouns = _glAccounRecordInfos.Where(intInfor => intInfor.AccountType == AccountType.FixedAssets);
            foreach (var a in accouns)
            {
                yield return a.IntegrationGlCodeId;
            }
        }
    }
}
