/*
 * Runs a loopback UDP server on its own thread that answers TFTP requests from the Files
 * dictionary. Serve waits for a request, reads the name that follows the two-byte opcode, and
 * hands a read request to Send or a write request to Receive. Both step through the transfer block
 * by block with Exchange, which sends a packet and waits for the matching reply. Files is shared
 * with the test thread: tests fill it before a read and inspect it after a write. Dispose stops
 * the loop, waits for the thread, then closes the socket.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RallaVel.Tests
{
    /// <summary>
    /// A stand-in of the panel's TFTP side on 127.0.0.1 (RFC 1350, octet mode, 512-byte blocks):
    /// a read request is answered with the file of that name, a write request is stored under
    /// its name. One transfer at a time, from the listening port.
    /// </summary>
    internal sealed class TftpPanel : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; Address reads the chosen port back, so parallel
        /// instances do not collide.
        /// </summary>
        readonly UdpClient _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        readonly Thread _thread;
        volatile bool _stopped;

        public ConcurrentDictionary<string, byte[]> Files { get; } = new ConcurrentDictionary<string, byte[]>();

        public string Address => "127.0.0.1:" + ((IPEndPoint)_udp.Client.LocalEndPoint).Port;

        public TftpPanel()
        {
            // A 200 ms receive timeout makes blocked receives throw now and then, so the serving
            // and retry loops get to see _stopped.
            _udp.Client.ReceiveTimeout = 200;
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        void Serve()
        {
            while (!_stopped)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] request;
                try
                {
                    request = _udp.Receive(ref from);
                }
                catch (SocketException)
                {
                    // A timeout lands here and simply re-checks _stopped.
                    continue;
                }
                // The name runs from offset 2 up to the first zero byte after it; the mode string
                // that follows is not read.
                var name = Encoding.ASCII.GetString(request, 2, Array.IndexOf(request, (byte)0, 2) - 2);
                // Only the low opcode byte is checked: 1 is a read request, 2 a write request, and
                // anything else is dropped.
                if (request[1] == 1)
                    Send(from, name);
                else if (request[1] == 2)
                    Receive(from, name);
            }
        }

        /// <summary>
        /// A missing name gets an error packet with opcode 5 and code 1, and no data is sent.
        /// </summary>
        void Send(IPEndPoint to, string name)
        {
            if (!Files.TryGetValue(name, out var content))
            {
                var error = new byte[] { 0, 5, 0, 1 }.Concat(Encoding.ASCII.GetBytes("File not found\0")).ToArray();
                _udp.Send(error, error.Length, to);
                return;
            }
            // Blocks count from 1. A 1024-byte file goes out as blocks 1 and 2 of 512 bytes, then
            // block 3 with offset 1024 and count 0, an empty packet that ends the transfer.
            for (int block = 1; ; block++)
            {
                // Math.Max keeps count at 0 rather than negative for that final empty block.
                int offset = (block - 1) * 512, count = Math.Max(0, Math.Min(512, content.Length - offset));
                var data = new byte[] { 0, 3, (byte)(block >> 8), (byte)block }.Concat(content.Skip(offset).Take(count)).ToArray();
                // The reply must be an ack, opcode 4, for this block; masking with 0xFFFF compares
                // only the low 16 bits that fit the two-byte field.
                if (!Exchange(data, to, ack => ack[1] == 4 && ((ack[2] << 8) | ack[3]) == (block & 0xFFFF), out _))
                    return;
                // A block shorter than 512 bytes, including an empty one, is the last.
                if (count < 512)
                    return;
            }
        }

        void Receive(IPEndPoint from, string name)
        {
            var content = new MemoryStream();
            // The first ack carries block 0, which accepts the write request and asks for block 1.
            var ack = new byte[] { 0, 4, 0, 0 };
            for (int block = 1; ; block++)
            {
                int expected = block;
                if (!Exchange(ack, from, d => d[1] == 3 && ((d[2] << 8) | d[3]) == (expected & 0xFFFF), out var data))
                    return;
                // Data starts after the 4-byte header.
                content.Write(data, 4, data.Length - 4);
                ack = new byte[] { 0, 4, (byte)(block >> 8), (byte)block };
                if (data.Length - 4 < 512)
                {
                    // The final ack is sent once without waiting for a reply. The file is stored
                    // only after the short block arrives, so a transfer that gives up leaves Files
                    // unchanged.
                    _udp.Send(ack, ack.Length, from);
                    Files[name] = content.ToArray();
                    return;
                }
            }
        }

        /// <summary>Sends a packet, resending on silence, until the peer answers as expected.</summary>
        bool Exchange(byte[] packet, IPEndPoint peer, Func<byte[], bool> expected, out byte[] answer)
        {
            // Up to five sends; a reply that does not match, or a timeout, uses up a try. Replies
            // are accepted from any endpoint.
            for (int tries = 0; tries < 5 && !_stopped; tries++)
            {
                _udp.Send(packet, packet.Length, peer);
                var from = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    answer = _udp.Receive(ref from);
                    if (answer.Length >= 4 && expected(answer))
                        return true;
                }
                catch (SocketException)
                {
                }
            }
            answer = null;
            return false;
        }

        public void Dispose()
        {
            // Setting the flag first lets Join return once the current receive times out; the
            // socket is closed only after the thread has stopped using it.
            _stopped = true;
            _thread.Join();
            _udp.Close();
        }
    }
}
