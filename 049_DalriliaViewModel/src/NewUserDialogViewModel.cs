/*
 * Backs a dialog that creates a user or edits an existing one. The constructor sorts every group
 * of ForecastTreeRoot.UserGroupCollection into a member list and a non-member list. AddGroup and
 * RemoveGroup move the selected entry from one list to the other. OnClosingOk then writes the name
 * and the member list back to the user and saves it through UserMaintenance. The two
 * selected-index properties must point into their lists, because the move methods index the lists
 * with them.
 */
using System.Collections.ObjectModel;

namespace Dalrilia.ViewModel
{
    using Model;

    /// <summary>
    /// View model of the New/Edit User dialog: the user's name and the groups the user belongs to,
    /// moved between the available and the member lists as NewUserGroupDialogViewModel moves users.
    /// </summary>
    public class NewUserDialogViewModel : DialogViewModel
    {
        private readonly User _user;
        /// <summary>
        /// Exposed only through CanEditGroups; AddGroup and RemoveGroup do not read it themselves.
        /// </summary>
        private readonly bool _adminEdit;

        /// <summary>
        /// Opens the dialog for a new user, with group editing allowed.
        /// </summary>
        public NewUserDialogViewModel()
            : this(null, true)
        {
        }

        /// <summary>Edits the user; adminEdit is false when users edit their own details.</summary>
        public NewUserDialogViewModel(User user, bool adminEdit)
            : base(null)
        {
            // Stays false until OnClosingOk has saved the user, so a cancelled close, or one
            // stopped by the name check, leaves it false.
            ValidOK = false;
            _user = user;
            _adminEdit = adminEdit;
            UserName = user == null ? string.Empty : user.Name;
            ValidGroups = new ObservableCollection<CodeListViewModel>();
            AvailableGroups = new ObservableCollection<CodeListViewModel>();
            foreach (UserGroup group in ForecastTreeRoot.UserGroupCollection)
            {
                bool member = false;
                if (user != null)
                {
                    foreach (UserMembership membership in user.Membership)
                    {
                        // The |= keeps member true once any membership matches, so several
                        // memberships in the same group still produce a single entry.
                        member |= membership.UserGroupNodeId == group.NodeId;
                    }
                }

                (member ? ValidGroups : AvailableGroups).Add(new CodeListViewModel(group.Name, group.NodeId));
            }
        }

        public override string EnglishName
        {
            get { return _user == null ? "Add User" : "Update User"; }
        }

        public bool CanEditGroups
        {
            get { return _adminEdit; }
        }

        public string UserName { get; set; }

        public ObservableCollection<CodeListViewModel> ValidGroups { get; private set; }

        public ObservableCollection<CodeListViewModel> AvailableGroups { get; private set; }

        /// <summary>
        /// -1 means nothing is selected; AddGroup and RemoveGroup show a message instead of moving
        /// anything while the index is below zero.
        /// </summary>
        public int ValidSelectedIndex { get; set; } = -1;

        public int AvailableSelectedIndex { get; set; } = -1;

        public void AddGroup()
        {
            if (AvailableSelectedIndex < 0)
            {
                DialogFactory.ShowMessageBoxOk("No Selected Group.", this.Name);
                return;
            }

            // Adds before removing so the item is read while it is still at the selected index;
            // only a negative index is caught above, so the index must also be below
            // AvailableGroups.Count.
            ValidGroups.Add(AvailableGroups[AvailableSelectedIndex]);
            AvailableGroups.RemoveAt(AvailableSelectedIndex);
            OnPropertyChanged("ValidGroups");
            OnPropertyChanged("AvailableGroups");
        }

        public void RemoveGroup()
        {
            if (ValidSelectedIndex < 0)
            {
                DialogFactory.ShowMessageBoxOk("No Selected Group.", this.Name);
                return;
            }

            // Mirrors AddGroup: copies the item at ValidSelectedIndex to AvailableGroups, then
            // removes it from ValidGroups, which must have an item at that index.
            AvailableGroups.Add(ValidGroups[ValidSelectedIndex]);
            ValidGroups.RemoveAt(ValidSelectedIndex);
            OnPropertyChanged("ValidGroups");
            OnPropertyChanged("AvailableGroups");
        }

        protected override void OnClosingOk()
        {
            // An empty or null name returns without saving and without setting ValidOK.
            if (string.IsNullOrEmpty(UserName))
            {
                DialogFactory.ShowMessageBoxOk("Please enter a user name.", this.Name);
                return;
            }

            // A new user is created as a standard user, while an existing user is changed in
            // place. Its memberships are replaced by the current ValidGroups, so a group moved
            // back to the available list loses that membership on save.
            User user = _user ?? new User { UserType = Common.UserType.Standard };
            user.Name = UserName;
            user.Membership.Clear();
            foreach (CodeListViewModel group in ValidGroups)
            {
                user.Membership.Add(new UserMembership { UserGroupNodeId = group.Code });
            }

            UserMaintenance.SaveUser(user);
            ValidOK = true;
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
    }
}
