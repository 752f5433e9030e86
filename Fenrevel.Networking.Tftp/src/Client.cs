/*
 * Runs one TFTP read or write over UDP as a step machine that the caller pumps. CreateGet and
 * CreatePut build a private Operation; its first Service call opens the socket and sends the
 * request, and each later call waits up to Timeout for one packet and answers it. Between calls
 * the operation keeps the current block number, the last packet sent (for resending) and the
 * endpoint of the first reply. Finish records the outcome and closes the socket, and Service does
 * nothing after that.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Fenrevel.Networking.Tftp
{
    /// <summary>
    /// One TFTP transfer (RFC 1350, octet mode, 512-byte blocks) that the caller drives by calling
    /// Service until Complete; Success tells whether the whole file went through.
    /// </summary>
    public interface IOperation
    {
        /// <summary>Milliseconds to wait for each answer before the last packet is sent again.</summary>
        int Timeout { get; set; }
        /// <summary>How often a packet is sent again before the transfer fails.</summary>
        int Retries { get; set; }
        /// <summary>The file: given for a put; for a get, set once the last block has arrived.</summary>
        byte[] Content { get; }
        long BytesTransferred { get; }
        bool Complete { get; }
        bool Success { get; }
        /// <summary>Takes the next step: sends the request or waits for one answer and replies to it.</summary>
        void Service();
    }

    public static class Client
    {
        public const int DefaultPort = 69;

        /// <summary>Reads remoteFile from server ("host" or "host:port").</summary>
        public static IOperation CreateGet(string server, string remoteFile)
        {
            // A null content is what marks the operation as a get.
            return new Operation(server, remoteFile, null, 0);
        }

        /// <summary>Writes content to remoteFile on server, waiting interpacketDelay ms before each data block.</summary>
        public static IOperation CreatePut(string server, string remoteFile, byte[] content, int interpacketDelay)
        {
            // A null content becomes an empty array so that the operation stays a put; it then
            // sends one empty data block.
            return new Operation(server, remoteFile, content ?? new byte[0], interpacketDelay);
        }

        private sealed class Operation : IOperation
        {
            private const int BlockSize = 512;
            private const byte OpRead = 1, OpWrite = 2, OpData = 3, OpAck = 4, OpError = 5;

            private readonly IPEndPoint _server;
            private readonly string _file;
            private readonly bool _isPut;
            private readonly int _delay;
            private readonly System.IO.MemoryStream _received = new System.IO.MemoryStream();
            private UdpClient _udp;
            /// <summary>
            /// The endpoint the server first answered from. Once it is set, packets from any other
            /// endpoint are ignored, and resends go there instead of to the request's address.
            /// </summary>
            private IPEndPoint _peer;
            /// <summary>
            /// Kept so that a timeout can send it again unchanged; Send replaces it and resets the
            /// try count.
            /// </summary>
            private byte[] _lastSent;
            /// <summary>
            /// Starts at 0. In a put it is the block whose ack is awaited (the server acks the
            /// write request as block 0); in a get it is the last block accepted.
            /// </summary>
            private ushort _block;
            private int _tries;
            private bool _lastBlockSent;

            public Operation(string server, string file, byte[] content, int delay)
            {
                _server = ParseServer(server);
                _file = file;
                _isPut = content != null;
                Content = content;
                _delay = delay;
                Timeout = 1000;
                Retries = 3;
            }

            public int Timeout { get; set; }
            public int Retries { get; set; }
            public byte[] Content { get; private set; }
            public long BytesTransferred { get; private set; }
            public bool Complete { get; private set; }
            public bool Success { get; private set; }

            public void Service()
            {
                if (Complete)
                {
                    return;
                }
                try
                {
                    if (_udp == null)
                    {
                        // Binds an ephemeral local port of the server's address family, then
                        // returns without waiting, so the first answer is read on the next call.
                        _udp = new UdpClient(new IPEndPoint(_server.Address.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0));
                        Send(Request(_isPut ? OpWrite : OpRead), _server);
                        return;
                    }
                    // Set before each receive, so a change to Timeout takes effect on the next
                    // wait.
                    _udp.Client.ReceiveTimeout = Timeout;
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] packet;
                    try
                    {
                        packet = _udp.Receive(ref from);
                    }
                    catch (SocketException ex) when (ex.SocketErrorCode == SocketError.TimedOut || ex.SocketErrorCode == SocketError.WouldBlock)
                    {
                        // With Retries 3, the fourth timeout in a row ends the transfer as failed.
                        if (++_tries > Retries)
                        {
                            Finish(false);
                        }
                        else
                        {
                            _udp.Send(_lastSent, _lastSent.Length, _peer ?? _server);
                        }
                        return;
                    }
                    // Packets too short to hold an opcode and block number are dropped.
                    if (packet.Length < 4 || (_peer != null && !_peer.Equals(from)))
                    {
                        return;
                    }
                    ushort op = (ushort)((packet[0] << 8) | packet[1]);
                    ushort block = (ushort)((packet[2] << 8) | packet[3]);
                    if (op == OpError)
                    {
                        Finish(false);
                        return;
                    }
                    _peer = from;
                    if (_isPut && op == OpAck && block == _block)
                    {
                        if (_lastBlockSent)
                        {
                            Finish(true);
                            return;
                        }
                        _block++;
                        // Example for 1024 bytes: block 1 covers 0–511 and block 2 covers
                        // 512–1023. Block 3 has count 0, so it is sent empty and marked last, and
                        // its ack finishes the put.
                        int offset = (_block - 1) * BlockSize;
                        int count = Math.Min(BlockSize, Content.Length - offset);
                        _lastBlockSent = count < BlockSize;
                        byte[] data = new byte[4 + count];
                        data[1] = OpData;
                        data[2] = (byte)(_block >> 8);
                        data[3] = (byte)_block;
                        Buffer.BlockCopy(Content, offset, data, 4, count);
                        if (_delay > 0)
                        {
                            Thread.Sleep(_delay);
                        }
                        Send(data, _peer);
                        BytesTransferred = offset + count;
                    }
                    else if (!_isPut && op == OpData)
                    {
                        // Only the next block in order is stored. A repeated block is acked again
                        // but not written twice.
                        if (block == (ushort)(_block + 1))
                        {
                            _block = block;
                            _received.Write(packet, 4, packet.Length - 4);
                            BytesTransferred = _received.Length;
                        }
                        Send(new byte[] { 0, OpAck, (byte)(block >> 8), (byte)block }, _peer);
                        // A block shorter than 512 bytes ends the file; the ack for it has already
                        // been sent.
                        if (block == _block && packet.Length - 4 < BlockSize)
                        {
                            Content = _received.ToArray();
                            Finish(true);
                        }
                    }
                }
                catch (SocketException)
                {
                    Finish(false);
                }
            }

            private void Send(byte[] packet, IPEndPoint to)
            {
                _lastSent = packet;
                _tries = 0;
                _udp.Send(packet, packet.Length, to);
            }

            private byte[] Request(byte op)
            {
                byte[] name = Encoding.ASCII.GetBytes(_file);
                byte[] mode = Encoding.ASCII.GetBytes("octet");
                // The new array is zero-filled, so the zero bytes after the name and after the
                // mode are already in place.
                byte[] packet = new byte[2 + name.Length + 1 + mode.Length + 1];
                packet[1] = op;
                Buffer.BlockCopy(name, 0, packet, 2, name.Length);
                Buffer.BlockCopy(mode, 0, packet, 3 + name.Length, mode.Length);
                return packet;
            }

            private void Finish(bool success)
            {
                Success = success;
                Complete = true;
                _udp?.Close();
            }

            private static IPEndPoint ParseServer(string server)
            {
                int port = DefaultPort;
                string host = server;
                int colon = server.LastIndexOf(':');
                if (colon > 0 && server.IndexOf(':') == colon)
                {
                    host = server.Substring(0, colon);
                    port = int.Parse(server.Substring(colon + 1));
                }
                IPAddress address;
                if (!IPAddress.TryParse(host, out address))
                {
                    // Uses the first address that name resolution returns.
                    address = Dns.GetHostAddresses(host)[0];
                }
                return new IPEndPoint(address, port);
            }
        }
    }
}
