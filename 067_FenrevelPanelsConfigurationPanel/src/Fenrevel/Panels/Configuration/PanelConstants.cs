/*
 * Panel device limits built by halving: a large panel allows 128 PLink devices, a small one 64 and
 * a restricted one 32. Each external device allows 31, and that value also sets the highest PLink
 * address and the Nce1000 and Ncf1000 limits.
 */
namespace Fenrevel.Panels.Configuration
{
    internal static class PanelConstants
    {
        public const int LargePanelPLinkDeviceMax = 128;
        public const int SmallPanelPLinkDeviceMax = LargePanelPLinkDeviceMax / 2;
        public const int RestrictedPanelPLinkDeviceMax = SmallPanelPLinkDeviceMax / 2;
        public const int IndividualExternalPLinkDeviceMax = RestrictedPanelPLinkDeviceMax - 1;

        /// <summary>
        /// The int constant can be assigned to a byte only because 31 fits; if the chain above
        /// produced a value over 255, this line would not compile.
        /// </summary>
        public const byte HighestAllowedPLinkAddress = IndividualExternalPLinkDeviceMax;
        public const int DialerLimit = 1;
        public const int Nce1000Limit = IndividualExternalPLinkDeviceMax;
        public const int Ncf1000Limit = IndividualExternalPLinkDeviceMax;
    }
}
