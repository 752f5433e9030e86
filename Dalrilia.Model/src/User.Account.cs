namespace Dalrilia.Model
{
    using System.Collections.Generic;

    /// <summary>A user's sign-in: the stored password hash and the groups the user belongs to.</summary>
    public partial class User
    {
        private List<UserMembership> membership = new List<UserMembership>();

        /// <summary>The hash of the password (UserMaintenance.ComputePassword), never the password.</summary>
        public string Password { get; set; }

        public List<UserMembership> Membership
        {
            get { return membership; }
            set { membership = value ?? new List<UserMembership>(); }
        }
    }
}
