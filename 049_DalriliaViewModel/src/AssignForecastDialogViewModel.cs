/*
 * Lets the user set which user owns a forecast and which group it belongs to. The constructor
 * loads the forecast entity by node id and fills the user list, skipping the hidden account and
 * pre-selecting the user whose Guid equals the forecast's Owner. It then fills the group list from
 * that user's memberships, pre-selecting the forecast's group. _isLoaded is set last, so only
 * later user selections make the UserSelectedIndex setter rebuild the group list. On OK the chosen
 * user's and group's Guids are written back to the forecast and ValidOK is set.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using Dalrilia.DataAccessLayer;
using System;
using System.Collections.ObjectModel;

namespace Dalrilia.ViewModel {
    public class AssignForecastDialogViewModel : DialogViewModel {
        /// <summary>
        /// The title passed in by the caller; the base class localizes it into Name.
        /// </summary>
        private string _f5WindowName = string.Empty;

        /// <summary>
        /// Stays false during construction, so the setter does not rebuild groups while UserListVM
        /// is still being filled.
        /// </summary>
        private bool _isLoaded = false;
        private bool _adminUser = false;
        private bool _lockedforecast = false;
        public override string EnglishName {
            get {
                return _f5WindowName;
            }
        }
        public int? ForecastNodeId { get; private set; }

        private int _userSelectedIndex = -1;
        public ObservableCollection<CodeListViewModel> UserListVM { get; private set; }

        public bool AdminUser {
            get { return _adminUser; }
            set {
                if (_adminUser == value)
                    return;
                _adminUser = value;
                OnPropertyChanged("AdminUser");
            }
        }
        public int UserSelectedIndex {
            get {
                return _userSelectedIndex;
            }
            set {
                _userSelectedIndex = value;
                // After loading, picking a user clears the group selection and lists one entry per
                // membership, each resolved to its UserGroup entity through Node.GetNode. Example:
                // a user with two memberships gives two entries and GroupSelectedIndex -1, so OK
                // asks for a group again.
                if (_userSelectedIndex > -1 && _isLoaded) {
                    GroupSelectedIndex = -1;
                    GroupListVM.Clear();
                    foreach (UserMembership membership in ((User)(Node.GetNode(UserListVM[_userSelectedIndex].Code).Entity)).Membership) {
                        UserGroup group = (UserGroup)Node.GetNode(membership.UserGroupNodeId).Entity;
                        CodeListViewModel codeListVM = new CodeListViewModel(group.Name, group.NodeId);
                        GroupListVM.Add(codeListVM);
                    }
                }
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

        public bool LockedForecast {
            get { return _lockedforecast; }
            set {
                if (_lockedforecast == value)
                    return;
                _lockedforecast = value;
                OnPropertyChanged("LockedForecast");
            }
        }


        /// <summary>
        /// ValidOK starts false and only OnClosingOk sets it true. adminFlag is stored in the field
        /// directly, so no AdminUser notification fires.
        /// </summary>
        public AssignForecastDialogViewModel(string sWindowName, int? iForecastNodeId, bool adminFlag = true) : base(null) {
            ValidOK = false;
            _f5WindowName = sWindowName;
            ForecastNodeId = iForecastNodeId;
            _adminUser = adminFlag;
            UserListVM = new ObservableCollection<CodeListViewModel>();
            GroupListVM = new ObservableCollection<CodeListViewModel>();
            // The setter's rebuild is skipped here, because the index is -1 and _isLoaded is still
            // false.
            UserSelectedIndex = -1;
            GroupSelectedIndex = -1;

            Model.Forecast forecastData = (Model.Forecast)Node.GetNode(iForecastNodeId).Entity;
            int indexCount = -1;
            // Usercount counts only listed users, so it matches positions in UserListVM. Example:
            // users [hidden account, X, Y] with Y as owner give X index 0 and Y index 1, so
            // UserSelectedIndex becomes 1.
            int Usercount = -1;

            foreach (User user in ForecastTreeRoot.UserCollection)
            {
                if(!(user.Name.ToUpper() == "4CASTFIVE"))
                { 
                    Usercount++;
                    // There is no break, so if several users match the owner Guid, the last one
                    // stays selected.
                    if (forecastData.Owner.Equals(user.Guid)) {
                        UserSelectedIndex = Usercount;
                    }
                    CodeListViewModel codeListVM = new CodeListViewModel(user.Name, user.NodeId);
                    UserListVM.Add(codeListVM);
                }
            }
            GroupListVM.Clear();
            // If the owner is hidden or missing, _userSelectedIndex stays -1 and the group
            // list stays empty until an owner is chosen.
            if (_userSelectedIndex > -1)
            foreach (UserMembership membership in ((User)(Node.GetNode(UserListVM[_userSelectedIndex].Code).Entity)).Membership) {
                UserGroup group = (UserGroup)Node.GetNode(membership.UserGroupNodeId).Entity;
                // indexCount tracks the position the group is about to take in GroupListVM, so the
                // match selects the right entry.
                indexCount++;
                if (forecastData.UserGroup.Equals(group.Guid)) {
                    GroupSelectedIndex = indexCount;
                }
                CodeListViewModel codeListVM = new CodeListViewModel(group.Name, group.NodeId);
                GroupListVM.Add(codeListVM);
            }
            _isLoaded = true;
        }

        protected override void OnClosingOk() {
            // display message to user if no group has been previously selected - prevents exception
            //when the user tries to save the forecast with user but no group selected
            if (GroupSelectedIndex == -1)
            {
                DialogFactory.ShowMessageBoxOk("Please select a group.", Name);
                return;
            }

            // The selected entries' Codes are resolved back to entities, and their Guids replace
            // Owner and UserGroup. When the group check above returns early, ValidOK stays false
            // and nothing is written, while the base Ok still pops the dialog stack.
            Model.Forecast forecastData = (Model.Forecast)Node.GetNode(ForecastNodeId).Entity;
            forecastData.Owner = ((User)(Node.GetNode(UserListVM[_userSelectedIndex].Code).Entity)).Guid;
            forecastData.UserGroup = ((UserGroup)(Node.GetNode(GroupListVM[_groupSelectedIndex].Code).Entity)).Guid;
            ValidOK = true;
        }

        /// <summary>
        /// Cancelling writes nothing back to the forecast.
        /// </summary>
        protected override void OnClosingCancel() {
          
        }
        protected override void OnNext() {
        }
    }
}
