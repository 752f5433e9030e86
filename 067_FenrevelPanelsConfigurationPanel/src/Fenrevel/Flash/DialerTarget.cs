using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// One phone reporting target of a dialer table entry: the number to dial (41-byte slot), the
    /// primary report account id (11-byte slot) and the target flags (report type and format).
    /// </summary>
    public sealed class DialerTarget : IFlashSerializable
    {
        public const int PhoneNumberLength = 41;
        public const int AccountIdLength = 11;

        public string PhoneNumber { get; set; }
        public string PrimaryReportAccountId { get; set; }
        public DialerTargetFlags Flags { get; set; }

        public void Serialize(Stream stream)
        {
            stream.SerializeString(PhoneNumber, PhoneNumberLength);
            stream.SerializeString(PrimaryReportAccountId, AccountIdLength);
            stream.SerializeInt(Flags, typeof(byte));
        }

        public void Deserialize(Stream stream)
        {
            PhoneNumber = stream.DeserializeString(PhoneNumberLength);
            PrimaryReportAccountId = stream.DeserializeString(AccountIdLength);
            Flags = stream.DeserializeInt<DialerTargetFlags>(typeof(byte));
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
