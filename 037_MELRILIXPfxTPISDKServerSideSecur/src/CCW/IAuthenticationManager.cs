namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security.CCW
{
    using System.Runtime.InteropServices;
    using MELRILIX.Pfx.TPI.SDK.ServerSide.Common;
    using MELRILIX.Pfx.TPI.SDK.ServerSide.Common.CCW;

    /// <summary>
    /// The COM interface of the CCW AuthenticationManager. It stands in the CCW's own namespace, since the CCW
    /// imports both ServerSide.Common, whose IAuthenticationManager the plain manager implements, and Common.CCW.
    /// </summary>
    [ComVisible(true)]
    [Guid("5C0E9A7B-2D4F-4E61-9B8A-7D3C1E5F2A90")]
    public interface IAuthenticationManager
    {
        IAuthenticationTicket AuthenticationTicket { get; }
        void Login(INamePasswordCredential credential);
        void LogOff();
        void SetAuthenticationManager(string internetProtocolAddress, InstallationType installationType);
    }
}
