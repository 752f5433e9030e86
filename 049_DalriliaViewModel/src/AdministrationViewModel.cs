/*
 * Backs a maintenance dialog that holds three lists (users, groups and forecasts), each paired
 * with a selected index that starts at -1. The user and group lists are rebuilt from the model
 * collections under ForecastTreeRoot, and the forecast list from a database query for the current
 * user. Each action method checks its selected index, then finds the model object whose NodeId
 * equals the Code of the selected entry. It then either opens a follow-up dialog or removes the
 * object and rebuilds the list. Several actions raise RequestClose and reopen user maintenance at
 * a fixed tab number: 0 after a forecast update, 1 after adding a user, and 2 after group changes.
 */
using System.Windows;
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections.ObjectModel;

namespace Dalrilia.ViewModel {
    public class AdministrationViewModel : DialogViewModel, IRequestViewToClose {
        /// <summary>
        /// Set from the static MainWindowViewModel.MainWindowVM as the last step of the
        /// constructor, after all three lists are filled.
        /// </summary>
        public MainWindowViewModel parentmodel;
        public override string EnglishName {
            get { return "User Maintenance"; }
        }

        /// <summary>
        /// A value of -1 means nothing is selected, and action methods test for it before indexing.
        /// The setter only stores the value and raises no change notification.
        /// </summary>
        private int _forecastSelectedIndex = -1;
        public ObservableCollection<CodeListViewModel> ForecastListVM { get; private set; }
        public int ForecastSelectedIndex {
            get {
                return _forecastSelectedIndex;
            }
            set {
                _forecastSelectedIndex = value;
            }
        }

        private int _userSelectedIndex = -1;
        public ObservableCollection<CodeListViewModel> UserListVM { get; private set; }
        public int UserSelectedIndex {
            get {
                return _userSelectedIndex;
            }
            set {
                _userSelectedIndex = value;
            }
        }

        private int _groupSelectedIndex = -1;
        public ObservableCollection<CodeListViewModel> GroupListVM { get; private set; }
        public int GroupSelectedIndex {
            get {
                return _groupSelectedIndex;
            }
            set {
                _groupSelectedIndex = value;
            }
        }
        /// <summary>
        /// Raised with null event args by UpdateForecast, AddUser, DeleteUser and UpdateUser, but
        /// not by AddGroup, DeleteGroup or UpdateGroup.
        /// </summary>
        public event EventHandler RequestClose;

        /// <summary>
        /// tabIndex goes straight into the base field, so no SelectedTabIndex notifications fire.
        /// base(null) pushes this instance onto MainWindowViewModel.CurrentDialogsVM before any of
        /// these lines run.
        /// </summary>
        public AdministrationViewModel(int tabIndex) : base(null) {
            _selectedTabIndex = tabIndex;
            UserListVM = new ObservableCollection<CodeListViewModel>();
            UserSelectedIndex = -1;
            GroupListVM = new ObservableCollection<CodeListViewModel>();
            GroupSelectedIndex = -1;
            ForecastListVM = new ObservableCollection<CodeListViewModel>();
            ForecastSelectedIndex = -1;
            RefreshUserList();
            RefreshForecastList();
            RefreshGroupList();
            parentmodel = MainWindowViewModel.MainWindowVM;
        }

        /// <summary>
        /// With no current user the list is left empty. Otherwise each row returned for the current
        /// user's NodeId becomes one entry.
        /// </summary>
        public void RefreshForecastList() {
            ForecastListVM.Clear();
            if (UserMaintenance.CurrentUser != null) {
                DataView iDbResult = DalriliaDb.GetForecastList(UserMaintenance.CurrentUser.NodeId);

                for (int iRow = 0; iRow < iDbResult.Count; iRow++) {
                    // The row's Name becomes the display text and its NodeId becomes the Code that
                    // UpdateForecast passes to the assign dialog.
                    CodeListViewModel codeListVM = new CodeListViewModel((string)iDbResult[iRow]["Name"], (int?)iDbResult[iRow]["NodeId"]);
                    ForecastListVM.Add(codeListVM);
                }
            }
        }

        public void RefreshGroupList() {
            GroupListVM.Clear();
            // Every group in the collection is listed, whether or not it is active.
            foreach (UserGroup group in ForecastTreeRoot.UserGroupCollection) {
                CodeListViewModel codeListVM = new CodeListViewModel(group.Name, group.NodeId);
                GroupListVM.Add(codeListVM);
            }
        }

        public void RefreshUserList() {
            UserListVM.Clear();
            foreach (User user in ForecastTreeRoot.UserCollection) {
                // Upper-casing makes the match case-insensitive, so this account never appears and
                // so can never be updated or deleted from this dialog.
                if (!(user.Name.ToUpper() == "4CASTFIVE")) {
                    CodeListViewModel codeListVM = new CodeListViewModel(user.Name, user.NodeId);
                    UserListVM.Add(codeListVM);
                }
            }
        }

        /// <summary>
        /// For a valid selection the order is: request close, reopen user maintenance on tab 0,
        /// then open the assign dialog with the admin flag set for the selected forecast's node id.
        /// </summary>
        public void UpdateForecast() {
            if (_forecastSelectedIndex < 0) {
                DialogFactory.ShowMessageBoxOk("No Selected Forecast.", Name);
                return;
            }
            if (RequestClose != null) {
                RequestClose(this, null);
            }
            MainWindowViewModel.ShowUserMaintenance(0);
            DialogFactory.ShowDialog(new AssignForecastDialogViewModel("Update Access to Forecast", ForecastListVM[_forecastSelectedIndex].Code, true));
        }

        public void AddUser() {
            // The licence check gates the new-user dialog. After it returns, user maintenance is
            // reopened on tab 1 and only then is RequestClose raised.
            if (SoftwareMaintenance.CanAddUser()) {
                DialogFactory.ShowDialog(new NewUserDialogViewModel());
                MainWindowViewModel.ShowUserMaintenance(1);
                if (RequestClose != null) {
                    RequestClose(this, null);
                }
            }
            else {
                DialogFactory.ShowMessageBoxOk("You have the max number of users allowed on your licence.\r\n Please contact sales to upgrade your licence if you need more",
                "User Maintenance");
            }
        }

        /// <summary>
        /// Unlike AddUser, this raises no RequestClose and has no licence check.
        /// </summary>
        public void AddGroup() {
            DialogFactory.ShowDialog(new NewUserGroupDialogViewModel());
            MainWindowViewModel.ShowUserMaintenance(2);
        }

        public void DeleteGroup() {
            if (_groupSelectedIndex < 0) {
                DialogFactory.ShowMessageBoxOk("No Selected Group.", Name);
                return;
            }
            if (DialogFactory.ShowMessageBoxYesNo("Are you sure you want to delete this group?", Name)) {
                // Active groups are counted across the whole collection, whichever group is
                // selected. Example: groups A (active), B (inactive) and C (active) give a count
                // of 2, so deletion goes ahead. With only A active the count is 1 and deletion is
                // refused, even if B is the one selected.
                int iActiveCount = 0;
                UserGroupCollection groupCollection = ForecastTreeRoot.UserGroupCollection;
                foreach (UserGroup userGroup in groupCollection) {
                    if (userGroup.IsActive) {
                        iActiveCount++;
                    }
                }
                if (iActiveCount == 1) {
                    DialogFactory.ShowMessageBoxOk("Last group, cannot be deleted", Name);
                    return;
                }
                UserGroup Group = null;
                // There is no break, so if several groups share the selected node id, the last one
                // found is removed.
                foreach (UserGroup userGroup in groupCollection) {
                    if (userGroup.NodeId == GroupListVM[_groupSelectedIndex].Code) {
                        Group = userGroup;
                    }
                }
                // Removing from the model collection and then rebuilding GroupListVM keeps list
                // positions in step with the model. The selected index itself is not reset.
                groupCollection.Remove(Group);
                RefreshGroupList();
            }
        }

        public void UpdateGroup() {
            if (_groupSelectedIndex < 0) {
                DialogFactory.ShowMessageBoxOk("No Selected Group.", Name);
                return;
}
            // The first group matching the selected Code is edited and tab 2 is reopened. If
            // nothing matches, the method returns without any message.
            foreach (UserGroup userGroup in ForecastTreeRoot.UserGroupCollection) {
                if (userGroup.NodeId == GroupListVM[_groupSelectedIndex].Code) {
                    DialogFactory.ShowDialog(new NewUserGroupDialogViewModel(userGroup));
                    MainWindowViewModel.ShowUserMaintenance(2);
                    return;
                }
            }
        }

        public void DeleteUser() {
            if (_userSelectedIndex < 0) {
                DialogFactory.ShowMessageBoxOk("No Selected User.", Name);
                return;
            }
            // Close is requested before the confirmation prompt, so it happens even when the
            // answer is No.
            if (RequestClose != null) {
                RequestClose(this, null);
            }
            if (DialogFactory.ShowMessageBoxYesNo("Are you sure you want to delete this user?", Name)) {
                UserCollection userCollection = ForecastTreeRoot.UserCollection;
                User user = null;
                foreach (User User in userCollection) {
                    if (User.NodeId == UserListVM[_userSelectedIndex].Code) {
                        user = User;
                        break;
                    }
                }
                // Admin users and users currently marked in use are refused with a message and
                // left in the collection.
                if (user.UserType == UserType.Admin) {
                    DialogFactory.ShowMessageBoxOk("Admin user cannot be deleted.", Name);
                    return;
                }
                if (user.IsInUse) {
                    DialogFactory.ShowMessageBoxOk("User is currently logged-in, cannot be deleted", Name);
                    return;
                }
                userCollection.Remove(user);
                RefreshUserList();
            }
        }

        public void UpdateUser() {
            if (_userSelectedIndex < 0) {
                DialogFactory.ShowMessageBoxOk("No Selected User.", Name);
                return;
            }
            if (RequestClose != null) {
                RequestClose(this, null);
            }
            // Opens the edit dialog for the first user whose NodeId matches the selected Code. No
            // maintenance tab is reopened afterwards.
            foreach (User user in ForecastTreeRoot.UserCollection) {
                if (user.NodeId == UserListVM[_userSelectedIndex].Code) {
                    DialogFactory.ShowDialog(new NewUserDialogViewModel(user, true));
                    return;
                }
            }
        }

        /// <summary>
        /// All three hooks do nothing, so the base Ok and Cancel only pop the dialog stack and
        /// refresh.
        /// </summary>
        protected override void OnClosingOk() {
        }

        protected override void OnClosingCancel() {

        }
        protected override void OnNext() {
        }
    }
}
