/*
 * Backs two dialogs: one that creates or edits a user group and its membership, and one that takes
 * a new password twice. The group dialog keeps two lists of CodeListViewModel entries, members and
 * non-members. The constructors fill these lists from ForecastTreeRoot.UserCollection, and AddUser
 * and RemoveUser move entries between them using the selected indexes set by the view. Nothing
 * reaches the model until OnClosingOk passes its name and active-group checks; it then creates the
 * group if needed, adds or removes memberships to match the lists, saves through
 * UserMaintenance.SaveUserGroup and sets ValidOK. The password dialog stores a computed password
 * only when both entries match.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Dalrilia.ViewModel
{
    using Model;

    /// <summary>
    /// View Model for NewUserGroupDialog.
    /// </summary>
    public class NewUserGroupDialogViewModel : DialogViewModel
    {
        /// <summary>
        /// BIndable property
        /// </summary>
        public UserGroup CurrentForecastGroup { get; set; }
        private int? _groupId = 0;      // O indicates Add New Group
        private string _groupName = string.Empty;
        private bool _activeGroup;
        /// <summary>
        /// Both indexes use -1 for no selection, which RemoveUser and AddUser test before indexing.
        /// Their setters raise no change notification, so changes made here are not announced to
        /// the view.
        /// </summary>
        private int _validSelectedIndex = -1;
        private int _availableSelectedIndex= -1;

        /// <summary>
        /// Bindable Property
        /// </summary>
        public override string EnglishName
        {
            get
            {
                // A nullable int is compared with 0 here, so a null GroupId yields false and the
                // title reads Update Group. Setting GroupId raises only GroupId's notification,
                // not EnglishName's.
                if (_groupId == 0)
                    return "Add Group";
                else
                    return "Update Group";
            }
        }

        public int? GroupId
        {
            get { return _groupId; }
            set
            {
                if (_groupId == value)
                    return;
                _groupId = value;
                OnPropertyChanged("GroupId");
            }
        }

        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (_groupName == value)
                    return;
                _groupName = value;
                OnPropertyChanged("GroupName");
            }
        }

        /// <summary>
        /// This returns the same collection object as ValidUserListCollection, so edits through
        /// either name are seen by both. RemoveUser and AddUser raise notifications under these
        /// alias names.
        /// </summary>
        public ObservableCollection<CodeListViewModel> ValidUsersVM => this.ValidUserListCollection;

        public ObservableCollection<CodeListViewModel> ValidUserListCollection { get; set; }

        public int ValidSelectedIndex
        {
            get { return _validSelectedIndex; }
            set { _validSelectedIndex = value; }
        }

        public ObservableCollection<CodeListViewModel> AvailableUsersVM => this.AvailableUserListCollection;

        public ObservableCollection<CodeListViewModel> AvailableUserListCollection { get; set; }

        public int AvailableSelectedIndex
        {
            get { return _availableSelectedIndex; }
            set { _availableSelectedIndex = value; }
        }

        public bool ActiveGroup
        {
            get { return _activeGroup; }
            set
            {
                if (_activeGroup == value)
                    return;
                _activeGroup = value;
                OnPropertyChanged("ActiveGroup");
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public NewUserGroupDialogViewModel()
            : base(null)
        {
            // ValidOK starts false, and only OnClosingOk sets it true, after every check passes
            // and the group is saved.
            ValidOK = false;
            _activeGroup = true;
            this.ValidUserListCollection = new ObservableCollection<CodeListViewModel>();
            this.AvailableUserListCollection = new ObservableCollection<CodeListViewModel>();

            // In add mode no one is a member yet, so users start in the available list unless
            // their UserType converts to an integer below 2. Each entry keeps the user's NodeId as
            // Code, which later code resolves back through Node.GetNode.
            foreach (User user in ForecastTreeRoot.UserCollection)
            {
                if ((int)user.UserType < 2)
                    continue;
                var avm = new CodeListViewModel(user.Name, user.NodeId);
                this.AvailableUserListCollection.Add(avm);
            }
        }
        public NewUserGroupDialogViewModel(UserGroup selectedGroup)
            : base(null)
        {
            ValidOK = false;
            // The group's values go into the backing fields rather than through the setters, so no
            // change notifications fire during construction.
            _groupId = selectedGroup.NodeId;
            _groupName = selectedGroup.Name;
            _activeGroup = selectedGroup.IsActive;
            this.ValidUserListCollection = new ObservableCollection<CodeListViewModel>();
            this.AvailableUserListCollection = new ObservableCollection<CodeListViewModel>();

            // Populate user lists with users who are or not members of this group
            foreach (User user in ForecastTreeRoot.UserCollection)
            {
                // A user with no membership row for this group's NodeId goes to the available
                // list, and any other user to the member list. Unlike the default constructor,
                // UserType is not checked here.
                if (user.Membership.Where(x => x.UserGroupNodeId == selectedGroup.NodeId).Count() == 0)
                {
                    if (user.Name.ToUpper() == "4CASTFIVE")     // This account cannot belong to any group
                        continue;
                    var avm = new CodeListViewModel(user.Name, user.NodeId);
                    this.AvailableUserListCollection.Add(avm);
                }
                else
                {
                    if (user.Name.ToUpper() == "4CASTFIVE")     // This account cannot belong to any group
                        continue;
                    var vvm = new CodeListViewModel(user.Name, user.NodeId);
                    this.ValidUserListCollection.Add(vvm);
                }
            }

            this.CurrentForecastGroup = selectedGroup;
        }


        public void RemoveUser ()
        {
            if (_validSelectedIndex < 0)
            {
                DialogFactory.ShowMessageBoxOk("No Selected User.", this.Name);
                return;
            }
            // This method reads CurrentForecastGroup, which only the edit constructor sets. Called
            // from a dialog opened for a new group, it is null and the group check is skipped.
            var node = ValidUsersVM[_validSelectedIndex].Code;
            // Code holds the NodeId stored by the constructors, so GetNode returns that user's
            // node, and its entity is cast to User.
            var user = (User)Node.GetNode(node).Entity;
            // If User is owner of Forecasts, you cannot delete them.
            var userForecasts = DataAccessLayer.DalriliaDb.GetForecastList(user.NodeId);
            String s = "";
            // Column 0 of each row is read as a forecast node id and column 1 as its name. A name
            // is collected only when the forecast's Owner matches the user's Guid and its
            // UserGroup matches the edited group's Guid, one name per line; any collected name
            // blocks the move.
            foreach (System.Data.DataRow dr in userForecasts.Table.Rows)
            {
                var f = (Dalrilia.Model.Forecast)Node.GetNode((int)dr.ItemArray[0]).Entity;
                if (user.Guid.Equals(f.Owner))
                {
                    if (CurrentForecastGroup != null && CurrentForecastGroup.Guid.Equals(f.UserGroup))
                    {
                        s = s + (String)dr.ItemArray[1] + "\r\n";
                    }
                }
            }
            if (s != "")
            {
                DialogFactory.ShowMessageBoxOk(s, "User is an owner of Forecast(s) in this Group.");
                return;
            };
            // The name and code are read into a new entry before RemoveAt, since the index no
            // longer refers to that entry afterwards.
            var avm = new CodeListViewModel(ValidUsersVM[_validSelectedIndex].Name,
                            ValidUsersVM[_validSelectedIndex].Code);
            this.ValidUserListCollection.RemoveAt(_validSelectedIndex);
            this.AvailableUserListCollection.Add(avm);
            OnPropertyChanged("AvailableUsersVM");
            OnPropertyChanged("ValidUsersVM");
        }

        public void AddUser()
        {
            if (_availableSelectedIndex < 0)
            {
                DialogFactory.ShowMessageBoxOk("No Selected Group.", null);
                return;
            }
            // This mirrors RemoveUser without the ownership check. The selected available entry is
            // copied, removed by index and appended, so moved users go to the end of the member
            // list.
            var avm = new CodeListViewModel(AvailableUsersVM[_availableSelectedIndex].Name,
                            AvailableUsersVM[_availableSelectedIndex].Code);
            this.AvailableUserListCollection.RemoveAt(_availableSelectedIndex);
            this.ValidUserListCollection.Add(avm);
            OnPropertyChanged("AvailableUsersVM");
            OnPropertyChanged("ValidUsersVM");
        }

        protected override void OnClosingOk()
        {
            // Each validation failure returns before ValidOK is set, leaving it false.
            if (_groupName == "")
            {
                DialogFactory.ShowMessageBoxOk("Please enter a group name.", this.Name);
                return;
            }
            // Names are compared with ordinal, case-sensitive equality, so Sales and sales count
            // as different. When editing, a match on the group being edited is skipped so keeping
            // the current name passes; in add mode any match is refused.
            foreach (UserGroup group in ForecastTreeRoot.UserGroupCollection)
            {
                if (group.Name == _groupName)
                {
                    if (CurrentForecastGroup != null)
                    {
                        if (group.NodeId == CurrentForecastGroup.NodeId)
                            continue;
                        DialogFactory.ShowMessageBoxOk("This name is already in use. Please enter another name.", this.Name);
                        return;
                    }
                    else
                    {
                        DialogFactory.ShowMessageBoxOk("This name is already in use. Please enter another name.", this.Name);
                        return;
                    }
                }
            }

            if (CurrentForecastGroup == null)
            {
                UserGroupCollection c = ForecastTreeRoot.UserGroupCollection;
                // In add mode the group object is created only now, after the name check, with the
                // shared UserGroupCollection passed to its constructor.
                this.CurrentForecastGroup = new UserGroup(c);
            }
            else if (CurrentForecastGroup.IsActive == true && _activeGroup == false)
            {
                // Active groups are counted only when an active group is being switched off.
                // Example: with A active and B inactive, editing A to inactive gives i = 1 and is
                // refused; with B also active, i = 2 and it proceeds.
                int i = 0;
                foreach (UserGroup group in ForecastTreeRoot.UserGroupCollection)
                {
                    if (group.IsActive)
                        i = i + 1;
                }
                if (i == 1)
                {
                    DialogFactory.ShowMessageBoxOk("Last group, cannot be inactive", this.Name);
                    return;
                }
            }
            CurrentForecastGroup.Name = _groupName;
            CurrentForecastGroup.IsActive = _activeGroup;
            // This brings memberships in line with the member list. Each member without a row for
            // this group gets a new UserMembership built on the user's Membership collection, with
            // its user and group node ids set; existing rows are left alone.
            foreach (CodeListViewModel cm in ValidUsersVM)
            {
                var user = (User)Node.GetNode(cm.Code).Entity;
                if (user.Membership.Where(x => x.UserGroupNodeId == CurrentForecastGroup.NodeId).Count() == 0)
                {
                    var membership = new UserMembership(user.Membership);
                    membership.UserNodeId = user.NodeId;
                    membership.UserGroupNodeId = CurrentForecastGroup.NodeId;
                }
            }
            // Each user left in the available list loses the first membership row that points at
            // this group, if there is one.
            foreach (CodeListViewModel cm in AvailableUserListCollection)
            {
                var user = (User)Node.GetNode(cm.Code).Entity;
                var du = user.Membership.Where(x => x.UserGroupNodeId == CurrentForecastGroup.NodeId);
                if (du.Count() > 0)
                {
                    user.Membership.Remove(du.FirstOrDefault());
                }
            }
            // Saving comes after the membership changes above, and ValidOK is set only once the
            // save call returns.
            UserMaintenance.SaveUserGroup(CurrentForecastGroup);
            this.ValidOK = true;
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
    }

    /// <summary>
    /// View Model for ChangePasswordDialog.
    /// </summary>
    public class ChangePasswordDialogViewModel : TextInputDialogViewModel
    {
        /// <summary>
        /// Holds the second entry, which OnClosingOk compares with Input.
        /// </summary>
        private string _confirm;

        /// <summary>
        /// Bindable Property
        /// </summary>
        public override string EnglishName
        {
            get { return "Enter Password"; }
        }

        /// <summary>
        /// Labels are looked up by their English text through the localization layer each time they
        /// are read.
        /// </summary>
        public override string InputLabel =>
            DataAccessLayer.Localization.GetLocalizedLabel("Password", null);

        public string ConfirmLabel =>
            DataAccessLayer.Localization.GetLocalizedLabel("Confirm Password", null);

        public override string DefaultValue
        {
            // Returns an empty string as the starting value.
            get { return ""; }
        }

        public string Confirm
        {
            get
            {
                return _confirm;
            }

            set
            {
                if (_confirm == value)
                    return;

                _confirm = value;
                // This uses the expression overload of OnPropertyChanged, so the property name
                // comes from the lambda rather than a string.
                OnPropertyChanged(() => Confirm);
            }
        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ChangePasswordDialogViewModel() : base(null, null, null)
        {
        }

        protected override void OnClosingOk()
        {
            // String equality here is ordinal and case-sensitive, and two null values compare
            // equal and pass. On a mismatch the method returns before anything is stored.
            if (Input != Confirm)
            {
                DialogFactory.ShowMessageBoxOk("Passwords do not match.", null);
                return;
            }
            // Only the value returned by ComputePassword is stored, not the typed text.
            Forecast.Password = Dalrilia.Model.UserMaintenance.ComputePassword(Input);
        }

        #region Protected Methods

        /// <summary>
        /// <see cref="DialogViewModel.OnClosingCancel()"/>
        /// </summary>
        protected override void OnClosingCancel()
        {
        }
        #endregion
    }
}
