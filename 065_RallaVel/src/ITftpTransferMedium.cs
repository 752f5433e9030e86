using System.Threading;

namespace RallaVel
{
    /// <summary>
    /// How PDOTransfer moves files to and from a panel: TFTP over IP (TFTPClient) or over a modem
    /// (TftpModem). A failed transfer throws.
    /// </summary>
    interface ITftpTransferMedium
    {
        string Get(string remoteFile, CancellationToken? cancellationToken);
        void Get(string remoteFile, string localFile, CancellationToken? cancellationToken);
        void Put(string remoteFile, string localFile, CancellationToken? cancellationToken);
    }
}
