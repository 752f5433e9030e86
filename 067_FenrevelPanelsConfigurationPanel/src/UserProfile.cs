/*
 * Holds one user profile as a username, a user code and an access flag set, written and read in
 * that order with fixed string lengths.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class UserProfile : IFlashSerializable
    {
        /// <summary>
        /// The username uses this length and the user code uses UserCodeLength; both values are
        /// applied on write and on read.
        /// </summary>
        public const int StandardTextLength = 21;
        public const int UserCodeLength = 9;

        private string _username;
        private string _userCode;
        private UserProfileAccessFlags _accessFlags;

        public string Username
        {
            get => _username;
            set => _username = value;
        }

        public string UserCode
        {
            get => _userCode;
            set => _userCode = value;
        }

        public UserProfileAccessFlags AccessFlags
        {
            get => _accessFlags;
            set => _accessFlags = value;
        }

        public void Serialize(Stream stream)
        {
            Structure.SerializeString(stream, _username, StandardTextLength);
            Structure.SerializeString(stream, _userCode, UserCodeLength);
            // Access flags are stored at ulong width, the widest integer width used in these
            // records.
            Structure.SerializeInt(stream, _accessFlags, typeof(ulong));
        }

        public void Deserialize(Stream stream)
        {
            _username = Structure.DeserializeString(stream, StandardTextLength);
            _userCode = Structure.DeserializeString(stream, UserCodeLength);
            _accessFlags = Structure.DeserializeInt<UserProfileAccessFlags>(stream, typeof(ulong));
        }

        public void Init()
        {
            // There are no arrays to size, so only the shared field setup runs.
            Structure.InitFields(this);
        }
    }
}
