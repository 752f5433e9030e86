/*
 * Dialog for emails whose sender address matches more than one client: it builds one checkable
 * grid row for each (email, client) pair. A header object shares the same row list and works out
 * tri-state "all checked" and "any checked" values for the grid header and the OK button. On OK,
 * each email that has checked rows is replaced in the caller's list by one new item per checked
 * client. On Close, every listed email's first association is marked for manual entity selection.
 * Each row's change event prompts the header to re-notify, so bindings stay current.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MELRILIX.Pfx.TPI.SDK.Client;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using Melrilix.Pfx.OfficeAddin.Tracker;
using Melrilix.Document.Ui.Resources;
using Melrilix.Pfx.OfficeAddin.Document.Outlook.Common;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui
{
    /// <summary>
    /// Interaction logic for EntitySelectionMultipleMatch.xaml
    /// </summary>
    internal partial class EntitySelectionMultipleMatch : Window
    {
        #region Private attributes
        /// <summary>
        /// The caller's own list, not a copy; btnOk_Click removes items from it and appends new
        /// ones in place.
        /// </summary>
        private List<ExtendedMailItem> _selectedItems;
        /// <summary>
        /// Keyed by email address. An address produces rows only when its list holds more than one
        /// client.
        /// </summary>
        private Dictionary<string, List<ClientBase>> _multipleMatchedClients;
        private List<MultipleMatchedEmailEntity> _multipleMatchedEmailEntities;
        /// <summary>
        /// Wraps the same list instance as _multipleMatchedEmailEntities, so its computed
        /// properties always reflect the current rows.
        /// </summary>
        private MultipleMatchedEmailEntityAll _headerCheckBoxData;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor of EntitySelectionMultipleMatch
        /// </summary>
        /// <param name="selectedItems"></param>
        /// <param name="multipleMatchedClients"></param>
        public EntitySelectionMultipleMatch(List<ExtendedMailItem> selectedItems, Dictionary<string, List<ClientBase>> multipleMatchedClients)
        {
            _selectedItems = selectedItems;
            _multipleMatchedClients = multipleMatchedClients;

            InitializeComponent();
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionMultipleMatch Loaded");
            }
        }
        #endregion

        #region Window Loaded Event
        /// <summary>
        /// Window Loaded Event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if(UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionMultipleMatch.Window_Loaded Enter");
            }
            try
            {
                // The header is created while the list is still empty. It keeps the reference, so
                // rows added below are visible to it.
                _multipleMatchedEmailEntities = new List<MultipleMatchedEmailEntity>();
                _headerCheckBoxData = new MultipleMatchedEmailEntityAll(_multipleMatchedEmailEntities);
                foreach (ExtendedMailItem selectedItem in _selectedItems)
                {
                    List<ClientBase> multipleMatchedClient;
                    // Only the first association's address is looked up. If it is missing from the
                    // dictionary or has one or zero clients, the email gets no rows. For example,
                    // an address with three clients yields three rows that share the same subject.
                    if (_multipleMatchedClients.TryGetValue(selectedItem.EmailAssociations[0].EmailAddress, out multipleMatchedClient) && multipleMatchedClient.Count > 1)
                    {
                        foreach (ClientBase client in multipleMatchedClient)
                        {
                            MultipleMatchedEmailEntity newEntity = new MultipleMatchedEmailEntity()
                            {
                                Email = selectedItem.MailItem.Subject,
                                EmailAddress = selectedItem.EmailAssociations[0].EmailAddress
                            };
                            if (client is CommonClient)
                            {
                                EmailList emailList = ((CommonClient)client).ClientEmail.EmailList;
                                // Finds the first entry in the client's email list whose address
                                // equals the row's, ignoring case under the current culture. If
                                // there is no match, or the client is not a CommonClient,
                                // EmailAddressType stays null.
                                Email matchedEmail = emailList.FirstOrDefault(c => String.Compare(c.EmailAddress, newEntity.EmailAddress, StringComparison.CurrentCultureIgnoreCase) == 0);
                                if (matchedEmail != null)
                                {
                                    newEntity.EmailAddressType = matchedEmail.EmailType.Description;
                                }
                            }
                            newEntity.EntityType = Melrilix.Document.Ui.Resources.Common.Const_Entity_Client;
                            newEntity.SourceClient = client;
                            newEntity.SourceMailItem = selectedItem;
                            // Any row change makes the header re-raise both of its computed
                            // properties, so the header checkbox and the bindings that use
                            // AtleastOneChecked refresh.
                            newEntity.PropertyChanged += new PropertyChangedEventHandler((obj, args) =>
                            {
                                _headerCheckBoxData.OnPropertyChanged("AllItemAreChecked");
                                _headerCheckBoxData.OnPropertyChanged("AtleastOneChecked");
                            });
                            _multipleMatchedEmailEntities.Add(newEntity);
                        }
                    }
                }

                // The grid and the OK button share the header object as their DataContext, so both
                // bind to its aggregate properties.
                gridEmails.DataSource = _multipleMatchedEmailEntities;
                gridEmails.DataContext = _headerCheckBoxData;

                btnOk.DataContext = _headerCheckBoxData;
                if(UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionMultipleMatch.Window_Loaded Exit");
                }
            }
            catch (Exception ex)
            {
                // An exception is logged when tracking is on and passed to the UI service. If it
                // is thrown before the assignments above, the grid gets no data.
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingException(ex);
                }
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(ex);

            }
        }
        #endregion

        #region OK Button Event

        /// <summary>
        /// OK Button Click Event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionMultipleMatch.btnOk_Click Enter");
            }
            // Setting DialogResult here does not stop the handler, so the edits to the list below
            // still run before the window closes.
            DialogResult = true;
            // Only checked rows are grouped, by their original mail item. Emails with no checked
            // row stay in _selectedItems unchanged.
            var groupedItems = from c in _multipleMatchedEmailEntities
                               where c.IsSelected == true
                               group c by c.SourceMailItem;
            foreach (var groupedItem in groupedItems)
            {
                // The original item is removed and one new item is appended for each checked
                // client. For example, mail A with rows for X, Y and Z where X and Z are checked:
                // A is removed, and two items are added at the end of the list, one linked to X
                // and one to Z.
                _selectedItems.Remove(groupedItem.Key);
                foreach (var item in groupedItem)
                {
                    // Each new item wraps the same MailItem and first address, then copies the
                    // attachment data and the from-address match flag from the original.
                    ExtendedMailItem newItemToAdd = new ExtendedMailItem(groupedItem.Key.MailItem, groupedItem.Key.EmailAssociations[0].EmailAddress);
                    newItemToAdd.AttachmentPaths = groupedItem.Key.AttachmentPaths;
                    newItemToAdd.IsAttachment = groupedItem.Key.IsAttachment;
                    newItemToAdd.IsEntityMatchedByFromAddress = groupedItem.Key.IsEntityMatchedByFromAddress;
                    newItemToAdd.EmailAssociations[0].Action = EmailAction.AssociateEntity;
                    // Guards the dictionary Add, which would throw if the client's Guid were
                    // already a key.
                    if (!newItemToAdd.Entities.ContainsKey(item.SourceClient.Guid))
                    {
                        newItemToAdd.Entities.Add(item.SourceClient.Guid,MELRILIX.Pfx.Document.Services.AdminService.EntityType.Client);
                    }
                    _selectedItems.Add(newItemToAdd);
                }
            }
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionMultipleMatch.btnOk_Click End");
            }
        }
        #endregion

        #region Close Button Event
        /// <summary>
        /// Close Button Click Event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if(UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionMultipleMatch.btnClose_Click Enter");
            }
            // Marks the first association of each row's mail item for manual selection. An email
            // with several rows gets the same value written more than once. DialogResult is not
            // set here.
            foreach (var emailEntity in _multipleMatchedEmailEntities)
            {
                emailEntity.SourceMailItem.EmailAssociations[0].Action = EmailAction.ManualSelectEntity;
            }
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionMultipleMatch.btnClose_Click End");
            }
        }
        #endregion

        #region Nested Classes
        /// <summary>
        /// One grid row pairing an email with one candidate client. Only IsSelected raises change
        /// notifications; the other properties are set once while loading.
        /// </summary>
        private class MultipleMatchedEmailEntity : INotifyPropertyChanged
        {
            #region Public Properties
            private bool _isSelected;
            public bool IsSelected
            {
                get
                {
                    return _isSelected;
                }
                set
                {
                    // Notifies only on a real change, so setting the same value does not trigger a
                    // header refresh.
                    if (value != _isSelected)
                    {
                        _isSelected = value;
                        OnPropertyChanged("IsSelected");
                    }
                }
            }
            public ExtendedMailItem SourceMailItem { get; set; }
            public ClientBase SourceClient { get; set; }
            public string Email { get; set; }
            public string EntityType { get; set; }
            public string EmailAddressType { get; set; }
            public string EmailAddress { get; set; }
            #endregion

            #region Public Event
            public event PropertyChangedEventHandler PropertyChanged;
            #endregion

            #region Private Methods
            private void OnPropertyChanged(String prop)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(prop));
                }
            }
            #endregion
        }

        private class MultipleMatchedEmailEntityAll : INotifyPropertyChanged
        {
            #region Private attributes
            private List<MultipleMatchedEmailEntity> _source;
            #endregion

            #region Constructor
            public MultipleMatchedEmailEntityAll(List<MultipleMatchedEmailEntity> source)
            {
                _source = source;
            }
            #endregion

            #region Properties
            /// <summary>
            /// Returns true when every row is checked, false when none are, and null when rows are
            /// mixed or there are none. For example, rows [true, true, false]: row 0 sets true, row
            /// 2 differs, so the result is null.
            /// </summary>
            public bool? AllItemAreChecked
            {
                get
                {
                    bool? AllAreChecked = null;
                    for (int i = 0; i < _source.Count; i++)
                    {
                        if (i == 0)
                        {
                            AllAreChecked = _source[0].IsSelected;
                        }
                        else if (AllAreChecked != _source[i].IsSelected)
                        {
                            AllAreChecked = null;
                            break;
                        }
                    }
                    return AllAreChecked;
                }
                set
                {
                    // A null value from an indeterminate checkbox is ignored. Otherwise every row
                    // is set, and each row that changes fires its own event and the header's
                    // re-notifications.
                    if (value == null) return;
                    foreach (var item in _source)
                    {
                        item.IsSelected = value.Value;
                    }
                }
            }

            /// <summary>
            /// True when at least one row is checked. The setter discards its value, since the
            /// state comes only from the rows.
            /// </summary>
            public bool AtleastOneChecked
            {
                get
                {
                    return _source.Any(c => c.IsSelected);
                }
                set
                {
                }
            }
            #endregion
            #region INotifyPropertyChanged Members

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Public so the row handlers attached in Window_Loaded can raise header notifications
            /// from outside this class.
            /// </summary>
            public void OnPropertyChanged(string prop)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(prop));
                }
            }

            #endregion
        }
        #endregion
    }
}
