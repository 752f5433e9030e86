namespace Melrilix.Pfx.OfficeAddin.Types
{
    using System;

    /// <summary>
    /// This class holds event data that will need to be passed from Authentication controller to Client controllers
    /// </summary>
    public class AuthenticationEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the logon type.
        /// </summary>
        /// <value>
        /// The logon type.
        /// </value>
        public LogonType LogonType { get; set; }        
    }
}
