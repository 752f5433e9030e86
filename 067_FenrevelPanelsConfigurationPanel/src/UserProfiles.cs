/*
 * Stores the user profile record: a flash header followed by ten UserProfile entries, each
 * serializing its own name, code and flags. Deserialize builds a new header before reading. Init
 * sizes the table to ten with Structure.NewArray.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class UserProfiles : IFlashRecord
    {
        /// <summary>
        /// Fixed count used on write, on read and in Init; it sets the size of the profile table in
        /// the layout.
        /// </summary>
        public const int MaximumUserProfiles = 10;

        private FlashHeader _header;
        private UserProfile[] _profiles;

        public FlashHeader Header
        {
            get => _header;
            set => _header = value;
        }

        public UserProfile[] Profiles
        {
            get => _profiles;
            set => _profiles = value;
        }

        public void Serialize(Stream stream)
        {
            _header.Serialize(stream);
            Structure.SerializeArray(stream, _profiles, MaximumUserProfiles);
        }

        public void Deserialize(Stream stream)
        {
            _header = new FlashHeader();
            _header.Deserialize(stream);
            _profiles = Structure.DeserializeArray<UserProfile>(stream, MaximumUserProfiles);
        }

        public void Init()
        {
            Structure.InitFields(this);
            Profiles = Structure.NewArray<UserProfile>(MaximumUserProfiles);
        }
    }
}
