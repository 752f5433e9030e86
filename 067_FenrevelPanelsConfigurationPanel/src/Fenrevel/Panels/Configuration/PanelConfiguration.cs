using System.Collections.Generic;
using System.Linq;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace Fenrevel.Panels.Configuration
{
    /// <summary>
    /// One panel's configuration: its flash records in file order.
    /// </summary>
    public sealed class PanelConfiguration : List<IFlashRecord>
    {
        /// <summary>
        /// The first record of type T, or null when the panel has none.
        /// </summary>
        public T GetStruct<T>() where T : class, IFlashRecord
        {
            return this.OfType<T>().FirstOrDefault();
        }

        public IEnumerable<T> GetStructList<T>() where T : class, IFlashRecord
        {
            return this.OfType<T>();
        }

        /// <summary>
        /// The user profiles in use, that is those with a user code.
        /// </summary>
        public IEnumerable<UserProfile> AllowedUsers
        {
            get
            {
                var profiles = GetStruct<UserProfiles>();
                return profiles?.Profiles?.Where(p => p != null && !string.IsNullOrEmpty(p.UserCode)) ?? Enumerable.Empty<UserProfile>();
            }
        }
    }
}
