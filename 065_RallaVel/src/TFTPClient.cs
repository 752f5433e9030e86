/*
 * Carries out TFTP downloads and uploads to a panel through the Fenrevel.Networking.Tftp client.
 * Each transfer builds an operation, gives it fixed timeout and retry counts, and passes it to
 * ExecuteOperation. That method drives the operation by calling Service in a loop until it
 * completes or the token is cancelled, reporting progress along the way. The Get overloads all
 * route through the MemoryStream version, which copies the received content; the Put overloads end
 * in the Stream version, which loads the whole source into a byte array. A failed operation is
 * raised as a generic Exception rather than returned.
 */
using Fenrevel.Networking.Tftp;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace RallaVel
{
    class TFTPClient : ITftpTransferMedium
    {
        /// <summary>
        /// InterpacketDelay goes only to CreatePut; Timeout and Retries are set on every operation,
        /// whether get or put.
        /// </summary>
        const int InterpacketDelay = 5;
        const int Timeout = 500;
        const int Retries = 3;

        readonly string _server = string.Empty;

        public TFTPClient(string server)
        {
            _server = server;
        }

        public TFTPClient(string server, int port)
        {
            // The port is folded into a "host:port" string, which is the same field the
            // Client.Create calls receive.
            _server = $"{server}:{port}";
        }

        /// <summary>
        /// Raised for every transfer. The UpdateProgress delegate below is a separate, per-call
        /// callback that only the Put overloads accept.
        /// </summary>
        public delegate void ProgressUpdate(long position, long totalBytes);
        public event ProgressUpdate OnProgressUpdate;

        public delegate void UpdateProgress(long position, long totalBytes);

        public void Get(string remoteFile, string localFile, CancellationToken? cancellationToken = null)
        {
            using (var ms = new MemoryStream())
            {
                Get(remoteFile, ms, cancellationToken);
                ms.Position = 0;

                var bytes = ms.ToArray();
                File.WriteAllBytes(localFile, bytes);
            }
        }

        public string Get(string remoteFile, CancellationToken? cancellationToken = null)
        {
            var line = string.Empty;
            using (var ms = new MemoryStream())
            {
                Get(remoteFile, ms, cancellationToken);

                ms.Position = 0;
                // Decodes the downloaded bytes as text using StreamReader's default encoding,
                // which honours a byte order mark if one is present.
                line = new StreamReader(ms).ReadToEnd();
            }
            return line;
        }

        public void Get(string remoteFile, MemoryStream ms, CancellationToken? cancellationToken = null)
        {
            var operation = Client.CreateGet(_server, remoteFile);
            operation.Timeout = Timeout;
            operation.Retries = Retries;

            var success = ExecuteOperation(operation, cancellationToken);

            if (success)
            {
                ms.Write(operation.Content, 0, operation.Content.Length);
                // The stream is left rewound, so a caller can read the content from the start.
                ms.Position = 0;
            }
            else
            {
                throw new Exception("Unable to communicate with panel. Please check network connection.");
            }
        }

        public void Put(string remoteFile, string localFile, CancellationToken? cancellationToken)
        {
            // The cast picks the UpdateProgress overload; a bare null would match both this
            // overload and the delegate one, and the call would not compile.
            Put(remoteFile, localFile, (UpdateProgress)null);
        }

        public void Put(string remoteFile, string localFile, UpdateProgress progressDelegate = null)
        {
            // FileShare.ReadWrite lets the file be read even while another process has it open for
            // writing. The stream is closed when the BinaryReader in the Stream overload is
            // disposed.
            Put(remoteFile, new FileStream(localFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), progressDelegate);
        }

        public void Put(string remoteFile, Stream stream, UpdateProgress progressDelegate = null)
        {
            byte[] bytes;
            using (var br = new BinaryReader(stream))
            {
                // Reads Length bytes from the stream's current position in a single call, so the
                // whole payload is held in memory. The (int) cast caps the size at int range.
                bytes = br.ReadBytes((int)stream.Length);
            }

            var operation = Client.CreatePut(_server, remoteFile, bytes, InterpacketDelay);
            operation.Timeout = Timeout;
            operation.Retries = Retries;

            var success = ExecuteOperation(operation, null, progressDelegate);

            if (!success)
            {
                throw new Exception("Unable to communicate with panel. Please check network connection.");
            }
        }

        private bool IsCancelled(CancellationToken? cancellationToken)
        {
            // A null token counts as never cancelled.
            return cancellationToken.HasValue && cancellationToken.Value.IsCancellationRequested;
        }

        private bool ExecuteOperation(IOperation operation, CancellationToken? cancellationToken = null, UpdateProgress progressDelegate = null)
        {
            // Both callbacks first receive (0, 0), so listeners can reset before any data moves.
            if (progressDelegate != null)
                progressDelegate(0, 0 );

            OnProgressUpdate?.Invoke(0, 0);

            var lastBytes = operation.BytesTransferred;

            while (!operation.Complete && !IsCancelled(cancellationToken))
            {
                operation.Service();

                // Reports only after more than 4096 bytes have moved since the last report, and
                // the position sent is the previous mark. Example: lastBytes 0, now 4608, gives a
                // report of (0, total), then lastBytes becomes 4608. When Content is null, the
                // total sent equals the position.
                if (Math.Abs(operation.BytesTransferred - lastBytes) > 4096)
                {
                    if (progressDelegate != null)
                        progressDelegate(lastBytes, operation.Content?.Length ?? lastBytes);

                    OnProgressUpdate?.Invoke(lastBytes, operation.Content?.Length ?? lastBytes);
                    lastBytes = operation.BytesTransferred;
                }
            }

            // A cancelled token ends the loop early, and the result is then whatever Success holds
            // at that point.
            return operation.Success;
        }
    }
}
