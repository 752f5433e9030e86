namespace DataExplorer
{
    /// <summary>
    /// A container for the information in a metadata header
    /// </summary>
    internal class El_3rd_Header
    {
        /// <summary>
        /// Filled either from clear sections or from a decrypted header; fields not found in the
        /// file stay null.
        /// </summary>
        internal uint index;
        internal string BoxType;
        internal string StartDate;  // Start of record date
        internal string EndDate;    // End of record date
        internal string Firmware;   // Firmware installed on the board

        internal string[] Channels;
        /// <summary>
        /// The raw encrypted section bytes, including the leading scheme index.
        /// </summary>
        internal byte[] Data;
    }

}
