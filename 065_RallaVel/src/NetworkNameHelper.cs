namespace RallaVel
{
    static class NetworkNameHelper
    {
        /// <summary>
        /// Make a name for a network file
        /// </summary>
        public static string MakeNetworkName(int networkId, int panelId)
        {
            // Both ids are zero-padded to three digits: network 1 and panel 23 give
            // "PENETWORK001023". Values over 999 make the name longer.
            return string.Format("PENETWORK{0:000}{1:000}", networkId, panelId);
        }
    }
}
