/*
 * Runs a modal pass over every email association, across the given mail items, whose action is
 * still None, and lets the user choose for each one whether to skip it, leave it for manual entity
 * selection, map its address to an existing client, or take the single client found by searching
 * on that address. EntitySelectionData flattens the associations into one list and holds the
 * enumerator that the handlers share; its MoveNext steps past associations that already have an
 * action and raises change notifications so the bound title and labels follow the current item.
 * Each handler sets Action on the current association, and sometimes on later ones too, then
 * either advances and resets the controls through SetDefaultUiOptions or closes the window by
 * setting DialogResult. ClientsProvider feeds the autocomplete box with the firm's clients,
 * filtered by the typed text; its list is loaded when the existing-client option is first checked
 * and reloaded by the refresh button.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MELRILIX.CommonUIFramework.Controls;
using MELRILIX.CommonUIFramework.Infrastructure.Library.PfxCursors;
using MELRILIX.Document.UI.Common.UIClasses;
using MELRILIX.Pfx.Document.Services.AdminService;
using Melrilix.Pfx.OfficeAddin.Document.Outlook.Common;
using Melrilix.Pfx.OfficeAddin.Document.Outlook.Controls;
using MELRILIX.Pfx.TPI.SDK.Client;
using MELRILIX.Pfx.TPI.SDK.Client.Exception;
using MELRILIX.Pfx.TPI.SDK.Exceptions;
using Expression = MELRILIX.Pfx.TPI.SDK.Client.Expression;
using Melrilix.Pfx.OfficeAddin;
using Melrilix.Pfx.OfficeAddin.Document;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using Melrilix.Pfx.OfficeAddin.Tracker;
using MELRILIX.Document.UI.Common;
using System.Diagnostics.CodeAnalysis;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui
{
    /// <summary>
    /// Interaction logic for EntitySelection.xaml
    /// </summary>
    internal partial class EntitySelection
    {
        /// <summary>
        /// Window Title template
        /// </summary>
        private static string WindowTitleTemplate = Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.EntitySelection_WindowTitle;

        /// <summary>
        /// conflict caption template
        /// </summary>
        private static string ConflictCaptionTemplate = Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.EntitySelection_ConflictTitle;

        /// <summary>
        /// Data for this window
        /// </summary>
        private EntitySelectionData _selectionData;

        /// <summary>
        /// Source mail items
        /// </summary> 
        private List<ExtendedMailItem> _sourceEmailItems;

        /// <summary>
        /// AutoComplete Manager for clients list
        /// </summary>
        private AutoCompleteManager<Entity> _acmClients;

        /// <summary>
        /// PFX Client Instance
        /// </summary>
        private PfxClient _pfxClientInstance;

        /// <summary>
        /// Firm Email Types
        /// </summary>
        private List<FirmEmailType> _firmEmailType;

        /// <summary>
        /// Client Data Provider
        /// </summary>
        private ClientsProvider _clientDataProvider;

        /// <summary>
        /// Clients detected using email
        /// </summary>
        private List<ClientBase> _matchedClientsForDetection;

        /// <summary>
        /// Initializes a new instance of the EntitySelection class.
        /// </summary>        
        public EntitySelection(List<ExtendedMailItem> selectedEmailItems)
        {
            // Must run before txtClientId is used below, because the named controls are assigned
            // during InitializeComponent.
            InitializeComponent();

            _sourceEmailItems = selectedEmailItems;
            // Builds the filtered list of pending associations at once; the enumerator still sits
            // before the first item until Window_Loaded calls MoveNext.
            _selectionData = new EntitySelectionData(selectedEmailItems);
            
            // Set the data context for the window
            DataContext = _selectionData;

            /* Initialize autocompletemanager here */
            _acmClients = new AutoCompleteManager<Entity>(txtClientId);

            // Created empty here; it gets data only through UpdateProvider, so it is not handed to
            // the autocomplete manager until radioMapwithExisitingClient_Checked has filled it.
            _clientDataProvider = new ClientsProvider();

            // instance of PFX Client.
            _pfxClientInstance = new PfxClient(LoginInfo.Instance.SessionGuid);
        }

        /// <summary>
        /// Loads the window for first case
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                    "Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection Screen Start Loading");
            }
            // Moves to the first pending association and raises PropertyChanged, so the bound
            // title, address and remaining-count text show that item. If nothing is pending,
            // Current stays null and those properties return empty strings.
            _selectionData.MoveNext();

            // Needs the enumerator positioned first, because IsLastItem compares the current
            // item's index with the list size.
            SetDefaultUiOptions();
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                    "Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection Screen End Loading");
            }

        }

        /// <summary>
        /// Updates the UI with default options
        /// </summary>
        private void SetDefaultUiOptions()
        {
            // Called for each new item, so every association starts in manual mode with the
            // apply-to-remaining box cleared, whatever was chosen for the one before.
            radioAllowManual.IsChecked = true;
            chkDoItForRemaining.IsChecked = false;
            // On the last pending item there is nothing left for the option to apply to, so it is
            // disabled here and hidden below. Items are only ever moved forward, so once hidden it
            // stays correct for the rest of the pass.
            chkDoItForRemaining.IsEnabled = !_selectionData.IsLastItem;
            // Clears the text left by an earlier detection, which belonged to a different address.
            lblDetectedClient.Text = string.Empty;

            if (_selectionData.IsLastItem)
            {
                // if last item, remove the checkbox for DoItForRemaining.
                chkDoItForRemaining.Visibility = Visibility.Collapsed;
            }
        }

        #region Event Handlers        

        /// <summary>
        /// Load new data from server
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">RoutedEventArgs</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo 
                        ("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection.btnRefresh_Click Enter");
                }
                long firmIntGuid;

                // The cursor manager is disposed when the block ends, including when one of the
                // calls throws, so the block's scope is what it covers.
                using (new PfxCursorManager())
                {
                    // Syncs the firm's clients first and only then reads them, so the list given
                    // to the provider includes whatever the sync brought in.
                    firmIntGuid = DocumentHelper.GetFirmIntID();
                    EntityHelper.DoIncrementalSync(firmIntGuid);
                    // Replaces the provider's list in place; if the autocomplete manager already
                    // holds this provider, it now filters the new data.
                    _clientDataProvider.UpdateProvider(EntityHelper.GetClients(firmIntGuid));
                }
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                        "Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection.btnRefresh_Click Exit");
                }
            }
            catch (Exception ex)
            {
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(ex);
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingException(ex);
                }

            }
        }

        /// <summary>
        /// Create a new client with the email address
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">RoutedEventArgs</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void hyperlinkCreateClient_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unchecks the detection option before a new client is created, so a detection
                // result computed for this address before that client existed is no longer the
                // selected choice.
                radioDetectClient.IsChecked = false;
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo
                        ("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection.hyperlinkCreateClient_Click Enter");
                }
                // Opens client creation with the current association's address. No action is set
                // on the association here, so it stays pending and the user still has to pick an
                // option and continue.
                _pfxClientInstance.AddClientUsingClientManager(_selectionData.EmailItemEnumerator.Current.EmailAddress);

                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                        "Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection.hyperlinkCreateClient_Click Exit");
                }
            }
            catch (PSISDKException psiex)
            {
                Logger.Write(psiex);
                // The SDK error is logged in full, and the user sees only the text that
                // GetPSIErrorMessage derives from its inner exception.
                string errorMessage = GetPSIErrorMessage(psiex);

                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingException(psiex);
                }
                DocumentOutlookPfxOfficeModule.Instance.UiService.DisplayErrorMessage(
                    Melrilix.Document.Ui.Resources.Branding.Common_MessageBoxTitle, errorMessage);

            }

            catch (Exception ex)
            {
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(ex);
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingException(ex);
                }            
            }
        }
        
        /// <summary>
        /// Popultes the clients and the entity types
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">RoutedEventArgs</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void radioMapwithExisitingClient_Checked(object sender, RoutedEventArgs e)
        {
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo
                    ("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection.radioMapwithExisitingClient_Checked Enter");
            }
            // Email types and the client list are loaded only on the first check; checking the
            // option again keeps the loaded data and the user's current selections.
            if (_firmEmailType != null)
                return;

            try
            {
                using (new PfxCursorManager())
                {
                    // SingleOrDefault below throws if more than one type is named "system email"
                    // (compared case-insensitively), and that exception is handled by the catch at
                    // the end of this method.
                    _firmEmailType = _pfxClientInstance.GetFirmEmailTypes();
                    FirmEmailType systemEmailType = _firmEmailType.Where(
                        a => a.Name.Equals("system email", StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();

                    // Remove system email from the list if user has manually added it.
                    if (systemEmailType != null)
                        _firmEmailType.Remove(systemEmailType);

                    // The provider must be filled before it is assigned to the autocomplete
                    // manager, because GetItems reads the list with no null check.
                    _clientDataProvider.UpdateProvider(EntityHelper.GetClients(DocumentHelper.GetFirmIntID()));
                    _acmClients.DataProvider = _clientDataProvider;                   

                    // The combo shows each type's Description, while SelectedValue would give its
                    // Name; btnContinue_Click reads SelectedItem, so it gets the whole
                    // FirmEmailType object.
                    cmbEntityTypes.DisplayMemberPath = "Description";
                    cmbEntityTypes.SelectedValuePath = "Name";

                    cmbEntityTypes.ItemsSource = _firmEmailType;
                    // Preselects the first type left after "system email" was removed, so the
                    // mapping branch in btnContinue_Click has an email type without the user
                    // having to choose one.
                    cmbEntityTypes.SelectedIndex = 0;
                }
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                        "Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection.radioMapwithExisitingClient_Checked Exit");
                }
            }
            catch (Exception ex)
            {
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(ex);
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingException(ex);
                }            
            }
        }

        /// <summary>
        /// Windows is being cancelled by the user, do the needful.
        /// </summary>
        /// <param name="sender">Sender object</param>        
        /// <param name="e">RoutedEvent</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo
                    ("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection.btnCancel_Click Enter");
            }
            // On the last pending item there is nothing else to ask about: it is marked Skip and
            // the window closes with a false result.
            if (_selectionData.IsLastItem)
            {
                _selectionData.EmailItemEnumerator.Current.Action = EmailAction.Skip;
            }            
            else
            {
                // check if need to ignore remaining
                EntitySelectionCancelDialog dialog = new EntitySelectionCancelDialog();
                // The cancel dialog lets the user choose between skipping only the current
                // association and skipping all of the rest.
                bool? dialogResult = dialog.ShowDialog();

                // If the dialog is dismissed or returns false, no association is marked and
                // execution falls through to the end, which still closes this window with false.
                if (dialogResult.HasValue && dialogResult.Value)
                {
                    if (dialog.CancelUploadForCurrent)
                    {
                        _selectionData.EmailItemEnumerator.Current.Action = EmailAction.Skip;
                        // Resets the result to null before moving on, so that this window keeps
                        // showing when another pending association follows.
                        this.DialogResult = null;

                        // If there is another pending item, the window stays open on it; if not,
                        // execution falls through and the window closes with false.
                        if (_selectionData.MoveNext())
                        {
                            SetDefaultUiOptions();
                            return;
                        }
                    }
                    else
                    {
                        // Sets Skip on the current association and on every later one in the list,
                        // including later ones already given an action through the same-address
                        // step in btnContinue_Click.
                        do
                        {
                            _selectionData.EmailItemEnumerator.Current.Action = EmailAction.Skip;
                        }
                        while (_selectionData.EmailItemEnumerator.MoveNext());
                    }
                }
            }
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                    "Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection.btnCancel_Click Exit");
            }

            // Closes with false on every path that reaches here: last item skipped, all remaining
            // skipped, the dialog declined, or no pending item left after a single skip.
            DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Take action to associate Entity with the mail.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">RoutedEvent</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo
                    ("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection.btnContinue_Click Enter");
            }
            try
            {
                // closeWindow becomes true only when no pending association is left;
                // isClientSelected tells the single-item path to give the chosen client to every
                // other association with the same address.
                bool closeWindow = false;
                bool isClientSelected = false;
                // Each option branch builds a delegate that marks one association, so the same
                // rule can be applied to the current item, to all remaining items, or to items
                // sharing its address.
                Action<EmailAssociation> applyActionFunc=null;

                // Check skip condition
                if (radioSkipEmail.IsChecked.HasValue && radioSkipEmail.IsChecked.Value)
                {
                    applyActionFunc = (mailAssociation) =>
                        {
                            mailAssociation.Action = EmailAction.Skip;
                        };
                }
                // Check the manual entry condition
                else if (radioAllowManual.IsChecked.HasValue && radioAllowManual.IsChecked.Value)
                {
                    // Manual mode records a Guid.Empty key of type Client in the mail's entity
                    // map; ContainsKey guards the Add, so running the delegate twice on
                    // associations of the same mail does not throw a duplicate-key error.
                    applyActionFunc = (mailAssociation) =>
                        {
                            mailAssociation.Action = EmailAction.ManualSelectEntity;
                            if (!mailAssociation.Mail.Entities.ContainsKey(Guid.Empty))
                                mailAssociation.Mail.Entities.Add(Guid.Empty, EntityType.Client);
                        };
                }
                // Check for mapping with an existing client
                else if (radioMapwithExisitingClient.IsChecked.HasValue 
                    && radioMapwithExisitingClient.IsChecked.Value)
                {
                    // Without a client chosen in the autocomplete list, the user is told and sent
                    // back to the text box, and nothing is changed for the current association.
                    if (_acmClients._listBox.SelectedItem == null)
                    {
                        PFXMessageBox.Show(PFXMessageBoxType.Information,
                            Melrilix.Document.Ui.Resources.OfficeAddin.Common_ProductShortName,
                            Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.EntitySelection_Msg_ClientMissing,
                            Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.EntitySelection_Msg_ClientMissingAction,
                            PFXMessageBoxImage.Alert);

                        txtClientId.Focus();
                        return;
                    }
                    // The closure below captures this client, so every association the delegate is
                    // applied to later gets the same EntityGuid.
                    Entity selectedClient = (Entity) _acmClients._listBox.SelectedItem;
                    
                    // Call service to update the email.
                    UpdateClient(selectedClient.EntityGuid, _selectionData.EmailItemEnumerator.Current.EmailAddress, 
                        (FirmEmailType)cmbEntityTypes.SelectedItem);
                    applyActionFunc = (mailAssociation) =>
                        {
                            mailAssociation.Action = EmailAction.AssociateEntity;
                            if (!mailAssociation.Mail.Entities.ContainsKey(selectedClient.EntityGuid))
                                mailAssociation.Mail.Entities.Add(selectedClient.EntityGuid, EntityType.Client);
                        };
                    isClientSelected = true;
                }
                // Check for client selection using email
                else if (radioDetectClient.IsChecked.HasValue
                    && radioDetectClient.IsChecked.Value)
                {
                    // Detection counts only when exactly one client matched. With zero or several
                    // matches, or none computed yet, the method returns and the user stays on the
                    // same item.
                    if (_matchedClientsForDetection == null || _matchedClientsForDetection.Count != 1)
                        return;                    
                    
                    if (applyActionFunc == null)
                    {
                        applyActionFunc = (mailAssociation) =>
                        {
                            mailAssociation.Action = EmailAction.AssociateEntity;
                            // Reads the field each time the delegate runs rather than a captured
                            // copy; every run happens inside this same click, while the field
                            // still holds the single match checked above.
                            if (!mailAssociation.Mail.Entities.ContainsKey(_matchedClientsForDetection[0].Guid))
                                mailAssociation.Mail.Entities.Add(_matchedClientsForDetection[0].Guid,
                                                                  EntityType.Client);
                        };
                    }
                    isClientSelected = true;
                }
                
                // Check if the action has to be applied for remaining.
                if (chkDoItForRemaining.IsChecked.HasValue && chkDoItForRemaining.IsChecked.Value)
                {
                    // Applies the choice to the current association and to every later one that is
                    // still None, then closes. Later associations already marked by an earlier
                    // same-address step keep their action.
                    do
                    {
                        if (_selectionData.EmailItemEnumerator.Current.Action == EmailAction.None)
                            applyActionFunc(_selectionData.EmailItemEnumerator.Current);
                    }
                    while (_selectionData.EmailItemEnumerator.MoveNext());

                    closeWindow = true;
                }
                else
                {
                    // Only the current association is marked on this path; whether the window
                    // stays open depends on whether MoveNext finds another pending item.
                    applyActionFunc(_selectionData.EmailItemEnumerator.Current);
                    if (isClientSelected)
                    {
                        // apply action to other items with the same email.
                        foreach (ExtendedMailItem mailItem in _sourceEmailItems)
                        {
                            foreach (EmailAssociation emailAssociation in mailItem.EmailAssociations)
                            {
                                if (emailAssociation.Action == EmailAction.None
                                    && string.Compare(emailAssociation.EmailAddress,
                                        _selectionData.EmailItemEnumerator.Current.EmailAddress,
                                                        StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    applyActionFunc(emailAssociation);
                                }
                            }
                        }
                    }
                    // MoveNext passes over associations already handled above and returns false
                    // only when the end of the list is reached.
                    if (!_selectionData.MoveNext())
                    {
                        closeWindow = true;
                    }
                    else
                    {
                        SetDefaultUiOptions();
                    }
                }
                // Setting DialogResult on a window shown with ShowDialog closes it as accepted;
                // when another item remains, the window stays open and has already been reset for
                // that item.
                if (closeWindow)
                    DialogResult = true;
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                        "Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelection.btnContinue_Click Exit");
                }
            }
            catch (PSISDKException psiex)
            {
                Logger.Write(psiex);
                string errorMessage = GetPSIErrorMessage(psiex);

                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingException(psiex);
                }
                DocumentOutlookPfxOfficeModule.Instance.UiService.DisplayErrorMessage(
                    Melrilix.Document.Ui.Resources.Branding.Common_MessageBoxTitle, errorMessage);

            }
            catch (Exception ex)
            {
                // Exceptions other than SDK errors, for example the one UpdateClient throws for
                // employee-plan clients, are turned into a localized exception before being shown.
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(DocumentExceptionHandler.GetLocalizedException(ex));
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingException(ex);
                }
            }
        }

        /// <summary>
        /// Returns the message back to user
        /// </summary>
        /// <param name="sdkexception">PSISDKexception object</param>
        /// <returns>Error string</returns>
        private string GetPSIErrorMessage(PSISDKException sdkexception)
        {
            // If there is no inner exception, the SDK exception's own message is returned
            // unchanged.
            string errorMessage = sdkexception.Message;
            if (sdkexception.InnerException != null && sdkexception.InnerException.Message != null)
            {
                Logger.Write(sdkexception.InnerException);

                // Keeps only the text after the first colon. For example, an inner message "E100:
                // Address already in use" becomes " Address already in use", with its leading
                // space kept; a message that has no colon is used whole.
                int colonposition = sdkexception.InnerException.Message.IndexOf(':');
                if (colonposition != -1)
                {
                    errorMessage = sdkexception.InnerException.Message.Substring(colonposition + 1);
                }
                else
                {
                    errorMessage = sdkexception.InnerException.Message;
                }
            }
            return errorMessage;
        }

        /// <summary>
        /// Update Client
        /// </summary>
        /// <param name="clientGuid">Client Guid</param>
        /// <param name="emailToUpdate">Email Address to Update</param>
        /// <param name="emailType">Email type to update to</param>
        private void UpdateClient(Guid clientGuid, string emailToUpdate, FirmEmailType emailType)
        {
            // The update carries one email entry: the given address with the chosen type.
            Email email = new Email ();
            email.EmailType = emailType;
            email.EmailAddress = emailToUpdate;
            EmailList emailList = new EmailList();
            emailList.Add(email);

            BaseEmail baseemail = new BaseEmail();
            baseemail.EmailList = emailList;

            MELRILIX.Pfx.MDS.Service.Client.ClientDetails clientDetails;

            // The service client is disposed when this block ends, so only the fetched details are
            // used by the branches below.
            using (MELRILIX.Pfx.MDS.Service.Client.ClientServiceClient serviceClient = new MELRILIX.Pfx.MDS.Service.Client.ClientServiceClient())
            {
                clientDetails = serviceClient.GetClientDetails(clientGuid);
            }

            // The branches are tested in this order and only the first client kind that is
            // non-null is updated. If none is set, nothing is sent and no error is raised, so the
            // caller goes on to associate the mail.
            if (clientDetails.ClientCorp != null)
            {
                ClientCorp clientCorp = new ClientCorp();
                // Only the identifying fields are copied into a new record, so the update sends
                // the client's ids and the new email list and nothing else.
                clientCorp.ClientId = clientDetails.ClientCorp.ClientId;
                clientCorp.ClientSubordinateID = clientDetails.ClientCorp.ClientSubordinateID;

                clientCorp.ClientEmail = baseemail;

                ClientCorpList clientCorpList = new ClientCorpList();
                clientCorpList.Add(clientCorp);

                // Sends a one-item list; both trailing arguments are passed as the string form of
                // Guid.Empty, and every branch below calls the method the same way.
                _pfxClientInstance.UpdateClients<ClientCorpList>(clientCorpList, Guid.Empty.ToString(),
                                                                 Guid.Empty.ToString());
            }
            else if (clientDetails.ClientEmployeePlan != null)
            {
                // Employee-plan clients are not updated: the thrown exception reaches
                // btnContinue_Click's general catch, so the current association is left unmarked.
                throw new PfxOfficeAddinException(Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.EX_Msg_EmployeePlanClientNS);
            }
            else if (clientDetails.ClientExemptOrganization != null)
            {
                // Built the same way as the corporation branch: copy ClientId and
                // ClientSubordinateID, attach the email list, and send a one-item list.
                ClientExemptOrganization clientExemptOrganization = new ClientExemptOrganization();
                clientExemptOrganization.ClientId = clientDetails.ClientExemptOrganization.ClientId;
                clientExemptOrganization.ClientSubordinateID = clientDetails.ClientExemptOrganization.ClientSubordinateID;

                clientExemptOrganization.ClientEmail = baseemail;

                ClientExemptOrganizationList clientExemptOrganizationList = new ClientExemptOrganizationList();
                clientExemptOrganizationList.Add(clientExemptOrganization);

                _pfxClientInstance.UpdateClients<ClientExemptOrganizationList>(clientExemptOrganizationList,
                                                                               Guid.Empty.ToString(),
                                                                               Guid.Empty.ToString());
            }
            else if (clientDetails.ClientFiduciary != null)
            {
                // Same pattern for fiduciary clients: only the two id fields and the new email
                // list are sent.
                ClientFiduciary clientFiduciary = new ClientFiduciary();
                clientFiduciary.ClientId = clientDetails.ClientFiduciary.ClientId;
                clientFiduciary.ClientSubordinateID = clientDetails.ClientFiduciary.ClientSubordinateID;

                clientFiduciary.ClientEmail = baseemail;

                ClientFiduciaryList clientFiduciaryList = new ClientFiduciaryList();
                clientFiduciaryList.Add(clientFiduciary);

                _pfxClientInstance.UpdateClients<ClientFiduciaryList>(clientFiduciaryList,
                                                                      Guid.Empty.ToString(),
                                                                      Guid.Empty.ToString());
            }
            else if (clientDetails.ClientIndividual != null)
            {
                // Same pattern for individual clients.
                ClientIndividual clientIndividual = new ClientIndividual();
                clientIndividual.ClientId = clientDetails.ClientIndividual.ClientId;
                clientIndividual.ClientSubordinateID = clientDetails.ClientIndividual.ClientSubordinateID;

                clientIndividual.ClientEmail = baseemail;

                ClientIndividualList clientIndividualList = new ClientIndividualList();
                clientIndividualList.Add(clientIndividual);

                _pfxClientInstance.UpdateClients<ClientIndividualList>(clientIndividualList,
                                                                       Guid.Empty.ToString(),
                                                                       Guid.Empty.ToString());
            }
            else if (clientDetails.ClientPartnership != null)
            {
                // Same pattern for partnership clients.
                ClientPartnership clientPartnership = new ClientPartnership();
                clientPartnership.ClientId = clientDetails.ClientPartnership.ClientId;
                clientPartnership.ClientSubordinateID = clientDetails.ClientPartnership.ClientSubordinateID;

                clientPartnership.ClientEmail = baseemail;

                ClientPartnershipList clientPartnershipList = new ClientPartnershipList();
                clientPartnershipList.Add(clientPartnership);

                _pfxClientInstance.UpdateClients<ClientPartnershipList>(clientPartnershipList,
                                                                        Guid.Empty.ToString(),
                                                                        Guid.Empty.ToString());
            }
            else if (clientDetails.ClientSoleProprietorship != null)
            {
                // Same pattern for sole proprietorship clients, the last kind checked.
                ClientSoleProprietorship clientSoleProprietorship = new ClientSoleProprietorship();
                clientSoleProprietorship.ClientId = clientDetails.ClientSoleProprietorship.ClientId;
                clientSoleProprietorship.ClientSubordinateID = clientDetails.ClientSoleProprietorship.ClientSubordinateID;

                clientSoleProprietorship.ClientEmail = baseemail;

                ClientSoleProprietorshipList clientSoleProprietorshipList = new ClientSoleProprietorshipList();
                clientSoleProprietorshipList.Add(clientSoleProprietorship);

                _pfxClientInstance.UpdateClients<ClientSoleProprietorshipList>(clientSoleProprietorshipList,
                                                                               Guid.Empty.ToString(),
                                                                               Guid.Empty.ToString());
            }
        }

        /// <summary>
        /// Detect the clients using email
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">RoutedEventArgs</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void radioDetectClient_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                List<Expression> expressions = new List<Expression>();
                // This lookup uses its own client instance built from the current session, not the
                // window's shared one.
                PfxClient pfxClientInstance = new PfxClient(LoginInfo.Instance.SessionGuid);

                // One filter on the email column with the Contains operator, so the server may
                // return more than one client for a single address; the code below handles zero,
                // one and several matches.
                expressions.Add(new Expression
                                    {
                                        AndOr = LogicalOperator.And,
                                        Field = ColumnNames.EMAIL_ADDRESS,
                                        Operator = Operator.Contains,
                                        Value = _selectionData.EmailItemEnumerator.Current.EmailAddress
                                    });

                using (new PfxCursorManager())
                {
                    // The export runs inside the cursor manager's scope, which ends when the block
                    // ends, whether the export succeeds or throws.
                    List<ClientBase> clients = pfxClientInstance.ExportClients(ExportType.Clients, expressions);
                    
                    if (clients.Count > 0)
                    {
                        // The whole list is stored even when it has several entries;
                        // btnContinue_Click still refuses anything other than exactly one.
                        _matchedClientsForDetection = clients;
                        if (clients.Count > 1)
                        {
                            // With several matches the label shows the "multiple" text in red and
                            // names no client.
                            lblDetectedClient.Text = Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.EntitySelection_DetectedClient_Multiple;
                            lblDetectedClient.Foreground = Brushes.Red;
                        }
                        else
                        {
                            // A single match is named by its display name in black, to show it is
                            // the client that Continue will use.
                            lblDetectedClient.Text = string.Format(CultureInfo.CurrentCulture,
                                                                   Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.EntitySelection_DetectedClient_Single,
                                                                   // We have made sure atleast one item exists.
                                                                   clients[0].GetDisplayName());
                            lblDetectedClient.Foreground = Brushes.Black;
                        }
                    }
                    else
                    {
                        // With no match, the label shows the "none" text in red and the field is
                        // not assigned here.
                        lblDetectedClient.Text = Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.EntitySelection_DetectedClient_None;
                        lblDetectedClient.Foreground = Brushes.Red;
                    }
                }
            }
            catch (Exception ex)
            {
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(ex);
            }
        }

        /// <summary>
        /// Unchecked the clients detection
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">RoutedEventArgs object </param>
        private void radioDetectClient_Unchecked(object sender, RoutedEventArgs e)
        {
            // Dropping the matches here means a later Continue, with another option checked,
            // cannot reuse clients detected for this address.
            _matchedClientsForDetection = null;
            lblDetectedClient.Text = string.Empty;
        }

        #endregion
        
        /// <summary>
        /// Private class to manage binding to current mail message
        /// </summary>
        private class EntitySelectionData : INotifyPropertyChanged
        {
            /// <summary>
            /// Exposed to control the enumeration
            /// </summary>
            public List<EmailAssociation>.Enumerator EmailItemEnumerator;

            private List<EmailAssociation> _allAssociations;

            public EntitySelectionData(List<ExtendedMailItem> emailItems)
            {
                // Flattens associations in mail order and then in each mail's association order,
                // and keeps only those still None. The list is not changed afterwards, which the
                // enumerator needs, since a List enumerator fails once its list is modified.
                _allAssociations = emailItems.SelectMany(e => e.EmailAssociations, (emailMessage, emailAssocication) =>
                                 new { emailMessage, emailAssocication }
                                 ).Where(a => a.emailAssocication.Action == EmailAction.None).Select(a => a.emailAssocication
                                                                                                           ).ToList();
                EmailItemEnumerator = _allAssociations.GetEnumerator();
            }

            /// <summary>
            /// Gets a boolean value indicating if the last item is current
            /// </summary>
            public bool IsLastItem
            {
                get
                {
                    // For example, with 4 pending items and the current one at index 3, 4 - 3 = 1
                    // gives true. Before the first MoveNext, Current is null and IndexOf returns
                    // -1, so with 4 items the result is 5, which gives false.
                    return (_allAssociations.Count - _allAssociations.IndexOf(EmailItemEnumerator.Current)) == 1;
                }
            }

            /// <summary>
            /// Gets the window title
            /// </summary>
            public string Title
            {
                get
                {
                    // Fills the template with the one-based position and the total. For example,
                    // index 1 in a list of 5 supplies 2 and 5, followed by the mail's subject.
                    if (EmailItemEnumerator.Current != null)
                        return string.Format(CultureInfo.CurrentCulture, EntitySelection.WindowTitleTemplate,
                                          _allAssociations.IndexOf(EmailItemEnumerator.Current) + 1, _allAssociations.Count,
                                          EmailItemEnumerator.Current.Mail.MailItem.Subject);
                    return string.Empty;
                }                
            }

            /// <summary>
            /// Gets the email 
            /// </summary>
            public string Email
            {
                get
                {
                    // Fills the template with the product short name and the current association's
                    // address.
                    if (EmailItemEnumerator.Current != null)
                        return string.Format(CultureInfo.CurrentCulture, Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.EntitySelection_EmailNameTemplate,
                             Melrilix.Document.Ui.Resources.OfficeAddin.Common_ProductShortName,
                            EmailItemEnumerator.Current.EmailAddress);
                    return string.Empty;
                }
            }

            /// <summary>
            /// Gets the message for Do this to all remaining
            /// </summary>
            public string DoAllMessage
            {
                get
                {
                    // Counts every item after the current one, whether or not it already has an
                    // action. For example, index 1 in a list of 5 gives 5 - 1 - 1 = 3.
                    if (EmailItemEnumerator.Current != null)
                        return string.Format(CultureInfo.CurrentCulture, EntitySelection.ConflictCaptionTemplate,
                                         (_allAssociations.Count - _allAssociations.IndexOf(EmailItemEnumerator.Current) - 1));
                    return string.Empty;
                }
            }

            /// <summary>
            /// Moves the enumerator to next item
            /// </summary>
            /// <returns>true if moved, false otherwise</returns>
            public bool MoveNext()
            {
                // Advances, then keeps advancing while the current item already has an action,
                // such as one set by the same-address step in btnContinue_Click, so the window
                // stops only on a pending association.
                if (EmailItemEnumerator.MoveNext())
                {
                    while (EmailItemEnumerator.Current.Action != EmailAction.None)
                    {
                        // Reaching the end while skipping returns false without raising
                        // PropertyChanged, so the bindings keep showing the last item shown.
                        if (!EmailItemEnumerator.MoveNext())
                            return false;
                    }
                    if (PropertyChanged != null)
                    {
                        // Notifies the three bound properties that depend on the current item, so
                        // the title, address text and remaining count refresh together after each
                        // move.
                        PropertyChanged(this, new PropertyChangedEventArgs("DoAllMessage"));
                        PropertyChanged(this, new PropertyChangedEventArgs("Email"));
                        PropertyChanged(this, new PropertyChangedEventArgs("Title"));
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Occurs when property changed
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>
        /// Private class to provide suggestions for Auto Completion text box
        /// </summary>
        private class ClientsProvider : IAutoCompleteDataProvider<Entity>
        {
            /// <summary>
            /// Clients collection
            /// </summary>
            private Collection<Entity> _clients;

            /// <summary>
            /// Initializes a new instance of the ClientsProvider class
            /// </summary>            
            public ClientsProvider()
            {
            }

            /// <summary>
            /// Update the data for provider
            /// </summary>
            /// <param name="clients">Collection of clients</param>
            public void UpdateProvider(IList<Entity> clients)
            {
                // Replaces the whole list on each call, so a refresh never merges with data loaded
                // earlier.
                _clients = new Collection<Entity>(clients);
            }

            /// <summary>
            /// Gets the filtered items from the data provider
            /// </summary>
            /// <param name="textPattern">Text to filter</param>
            /// <returns>Entity</returns>
            public IEnumerable<Entity> GetItems(string textPattern)
            {
                // An empty pattern returns every client; a null pattern is not caught here and
                // goes on to the filter below.
                if (textPattern == string.Empty)
                {
                    // empty string so nothing to filter, return all the clients
                    return _clients;
                }
                // Matches any part of DisplayNameWithID, ignoring case under the current culture.
                // For example, "smi" matches both "Smith" and "Goldsmith" entries.
                return _clients.Where(c => (c.DisplayNameWithID.IndexOf(textPattern, StringComparison.CurrentCultureIgnoreCase) != -1));
            }

            /// <summary>
            /// Gets the display text
            /// </summary>
            /// <param name="item">Entity item</param>
            /// <returns>Display text</returns>
            public string GetDisplayText(Entity item)
            {
                // Uses the same text that GetItems searches, so what the user types is compared
                // against what the list shows.
                return item.DisplayNameWithID;                
            }
        }
    }
}
