using System.Runtime.InteropServices;
using System.Text;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService
{
    /// <summary>
    /// Provides wrappers for unmanaged API methods.
    /// </summary>
    internal class NativeMethods
    {
        /// <summary>
        /// Accepts a security identifier (SID) as input. 
        /// It retrieves the name of the account for this SID and the name of the first domain on which this SID is found.
        /// </summary>
        /// <param name="lpSystemName">A string that specifies the target computer.</param>
        /// <param name="Sid">A pointer to the SID to look up.</param>
        /// <param name="lpName">
        /// A pointer to a buffer that receives a null -terminated string containing the account name 
        /// that corresponds to the lpSid parameter.
        /// </param>
        /// <param name="melrilixName">
        /// A pointer to a variable.
        /// On input, the variable specifies the size, in TCHARs, of the name buffer.
        /// On output, this variable receives the number of TCHARs copied to the buffer, not including the terminating null character.
        /// If the function fails because the buffer is too small or incorrectly set to NULL, the variable receives 
        /// the number of TCHARs necessary to hold the account name.
        /// </param>
        /// <param name="ReferencedDomainName">
        /// A pointer to a buffer that receives a null-terminated string that contains the name of the domain in which the account is found.
        /// The domain name is in the format determined by the IdentifierAuthority member of the SID_IDENTIFIER_AUTHORITY structure passed in the lpSid parameter.
        /// </param>
        /// <param name="melrilixReferencedDomainName">
        /// A pointer to a variable.
        /// On input, the variable specifies the size, in TCHARs, of the ReferencedDomainName buffer.
        /// On output, this variable receives the number of TCHARs copied to the buffer, not including the terminating null character.
        /// If the function fails because the buffer is too small or incorrectly set to NULL, the variable receives the number of TCHARs 
        /// necessary to hold the domain name.
        /// </param>
        /// <param name="peUse">A pointer to a variable that receives a SID_NAME_USE value that indicates the type of the account.</param>
        /// <returns>True if on success; otherwise, false.</returns>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool LookupAccountSid(
            string lpSystemName,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Sid,
            StringBuilder lpName,
            ref uint melrilixName,
            StringBuilder ReferencedDomainName,
            ref uint melrilixReferencedDomainName,
            out SID_NAME_USE peUse);
    }
}
