/*
 * Drives a Hayes-style modem over a serial port and moves files across the dialed link with a
 * TFTP-like exchange of framed packets. The constructor opens the port. Connect dials, can hang up
 * and redial once for AMB, and waits for carrier. Get and Put then run the read or write exchange,
 * and Hangup sends the hang-up command. Every packet on the wire (requests, data and acks) is
 * framed by BlockWrap as a big-endian total length, the body and a CRC, and BlockUnWrap checks and
 * strips that frame. The port, Status and ExtendedError are shared by all calls, so only one
 * operation should use the modem at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Threading;

namespace RallaVel
{
    internal sealed class TftpModem : ITftpTransferMedium, IDisposable
    {
        /// <summary>
        /// Raised through UpdateStatus with free-form progress text, such as byte counts while
        /// sending or receiving.
        /// </summary>
        public delegate void StatusChange(TftpModem modem, string modemStatus);

        public enum EnumStatus
        {
            None,
            Dialing,
            Connected,
            Transferring,
            Completed,
            Canceled,
            Error
        };

        /// <summary>
        /// The numeric values go on the wire as the two-byte opcode (Read 1, Write 2, Data 3, Ack
        /// 4), so the members must keep their order.
        /// </summary>
        public enum Opcodes
        {
            Unknown,
            Read,
            Write,
            Data,
            Ack,
            Error
        };

        public enum Modes
        {
            Unknown,
            NetAscii,
            Octet,
            Mail
        };

        /// <summary>
        /// Bytes of file data per data block; a block carrying fewer than this marks the end of a
        /// transfer.
        /// </summary>
        private const int MODEM_TFTP_DATA_PKT_SIZE = 200;
        /// <summary>
        /// Framing bytes around the data: 2 length, 2 opcode, 2 block number and 2 CRC. A wrapped
        /// ack is exactly 8 bytes and a full data frame is 200 + 8 = 208.
        /// </summary>
        private const int MODEM_TFTP_OVERHEAD = 8;

        private readonly SerialPort _port;

        private bool _disposedValue;

        /// <summary>
        /// Opens the port immediately, so construction throws if the port is missing or busy. DTR
        /// is kept high because Connect lowers it to drop a call.
        /// </summary>
        public TftpModem(string comPort, int baudRate)
        {
            _port = new SerialPort(comPort, baudRate)
            {
                DtrEnable = true,
                RtsEnable = true,
                Handshake = Handshake.RequestToSend,
                NewLine = "\r"
            };

            _port.Open();
            // Clears anything left in the driver buffers before the first command is sent.
            _port.DiscardInBuffer();
            _port.DiscardOutBuffer();
            // With these timeouts a ReadByte that gets no data for 10 s throws TimeoutException,
            // which the transfer methods turn into an Error status.
            _port.ReadTimeout = 10000;
            _port.WriteTimeout = 10000;
        }

        ~TftpModem()
        {
            Dispose(false);
        }

        public event StatusChange OnStatusChange;

        public bool AMBEnabled { get; set; }
        public int AMBRedialDelay { get; set; }
        public EnumStatus Status { get; set; }
        public string ExtendedError { get; set; }
        /// <summary>
        /// Always false. Connect reports success through its return value and Status instead.
        /// </summary>
        public bool IsConnected => false;

        public void Close()
        {
            if (_port != null && _port.IsOpen)
            {
                _port.Close();
            }
        }

        /// <summary>
        /// Returns the remote file as ASCII text, or an empty string if the transfer was canceled.
        /// The token must be non-null, since reading .Value on a null Nullable throws
        /// InvalidOperationException.
        /// </summary>
        public string Get(string remoteFile, CancellationToken? cancellationToken)
        {
            string rcdPayload = string.Empty;

            List<byte> transferBuffer = GetAsBuffer(remoteFile, cancellationToken.Value);
            if (transferBuffer != null)
            {
                if (!cancellationToken.Value.IsCancellationRequested)
                {
                    rcdPayload = System.Text.Encoding.ASCII.GetString(transferBuffer.ToArray());
                }
            }

            return rcdPayload;
        }

        /// <summary>
        /// Saves the remote file to localFile, replacing any existing file. Nothing is written if
        /// the transfer is canceled.
        /// </summary>
        public void Get(string remoteFile, string localFile, CancellationToken? cancellationToken)
        {
            List<byte> transferBuffer = GetAsBuffer(remoteFile, cancellationToken.Value);
            if (transferBuffer != null)
            {
                if (!cancellationToken.Value.IsCancellationRequested)
                {
                    using (BinaryWriter binWriter = new BinaryWriter(File.Open(localFile, FileMode.Create)))
                    {
                        binWriter.Write(transferBuffer.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Sends localFile with a write request, then answers each ack with the next data block. A
        /// repeated ack makes the same block go out again. If the first reply is not an ack, the
        /// request is sent again from the top.
        /// </summary>
        public void Put(string remoteFile, string localFile, CancellationToken? cancellationToken)
        {
        retry:
            try
            {
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();

                // The mode argument is not written into the frame; the request carries only the
                // opcode and the zero-terminated file name.
                List<byte> writePkt = CreateRequestPacket(Opcodes.Write, remoteFile, Modes.Octet);
                _port.Write(writePkt.ToArray(), 0, writePkt.Count);
                Thread.Sleep(1000);  // wait for ack before sending data

                using (BinaryReader binReader = new BinaryReader(new FileStream(localFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    List<byte> packetPayload = new List<byte>((int)binReader.BaseStream.Length);
                    // The whole file is read into memory up front and later sliced into 200-byte
                    // blocks.
                    packetPayload.AddRange(binReader.ReadBytes((int)binReader.BaseStream.Length));

                    bool transferDone = false;
                    List<byte> workBuffer = new List<byte>();
                    List<byte> dataBuffer = new List<byte>();
                    short blockNumber = 0;
                    while (!transferDone)
                    {
                        if (cancellationToken.Value.IsCancellationRequested)
                        {
                            return;
                        }

                        workBuffer.Clear();
                        // Every frame starts with its two-byte big-endian total length, which
                        // tells how many more bytes to read.
                        workBuffer.Add((byte)_port.ReadByte());  // length msb
                        workBuffer.Add((byte)_port.ReadByte());  // length lsb

                        short readLength = FromBigEndianInt16(workBuffer.GetRange(0, 2).ToArray());
                        short opCode = 0;
                        short ackBlock = 0;
                        // Only an 8-byte frame is unwrapped as an ack. Any other length, or a CRC
                        // or length failure, leaves opCode at 0 and so counts as "not an ack".
                        if (readLength == MODEM_TFTP_OVERHEAD)
                        {
                            int btr = _port.BytesToRead;
                            for (int i = 0; i < readLength - 2; i++)
                            {
                                workBuffer.Add((byte)_port.ReadByte());
                            }

                            try
                            {
                                workBuffer = BlockUnWrap(workBuffer);
                                opCode = FromBigEndianInt16(workBuffer.GetRange(0, 2).ToArray());
                                ackBlock = FromBigEndianInt16(workBuffer.GetRange(2, 2).ToArray());
                            }
                            catch (Exception e)
                            {
                                // Framing errors are tolerated here so that the current block is
                                // simply resent. Any other exception escapes to the outer handler.
                                if (e.Message != "length error" && e.Message != "crc error")
                                {
                                    throw e;
                                }
                            }
                        }

                        if (opCode == (short)Opcodes.Ack)
                        {
                            // An ack for block n advances to block n + 1. The ack for the write
                            // request is block 0, so the first data block sent is 1.
                            if (ackBlock == blockNumber)
                            {
                                blockNumber++;
                            }
                        }
                        else
                        {
                            // While still waiting on the write request, a non-ack reply restarts
                            // the whole request. Later, a non-ack just resends the current block.
                            if (opCode != (short)Opcodes.Ack && blockNumber == 0)
                            {
                                // something went wrong - start over - send original write request
                                goto retry;
                            }
                        }

                        dataBuffer.Clear();

                        dataBuffer.AddRange(BitConverter.GetBytes(ToBigEndianInt16((int)Opcodes.Data)));
                        dataBuffer.AddRange(BitConverter.GetBytes(ToBigEndianInt16(blockNumber)));
                        // Block n carries file bytes from (n - 1) * 200. Block 0 is clamped to
                        // index 0 so the slice stays in range.
                        int blockIndex = (blockNumber - 1) >= 0 ? (blockNumber - 1) : 0;
                        // Bytes left from this block's start. For a 450-byte file, blocks 1, 2 and
                        // 3 see 450, 250 and 50, and send 200, 200 and 50.
                        int dataIdx = packetPayload.Count - (blockIndex * MODEM_TFTP_DATA_PKT_SIZE);
                        int dataLen = (dataIdx > MODEM_TFTP_DATA_PKT_SIZE) ? MODEM_TFTP_DATA_PKT_SIZE : dataIdx;
                        dataBuffer.AddRange(packetPayload.GetRange(blockIndex * MODEM_TFTP_DATA_PKT_SIZE, dataLen)); // append payload

                        dataBuffer = BlockWrap(dataBuffer);
                        UpdateStatus($"Sending ({blockIndex * MODEM_TFTP_DATA_PKT_SIZE} of {packetPayload.Count} bytes)");
                        _port.Write(dataBuffer.ToArray(), 0, dataBuffer.Count);

                        // Subtracting what was just sent tells whether this was the last block. In
                        // the 450-byte example, block 3 leaves 0 and ends the loop without waiting
                        // for its ack.
                        dataIdx -= dataLen;
                        if (dataIdx <= 0)
                        {
                            transferDone = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure sets the error state and is rethrown as a plain Exception that
                // carries only the message.
                Status = EnumStatus.Error;
                ExtendedError = e.Message;
                throw new Exception(e.Message);
            }

            // Pauses after a normal finish only; a cancel returns from inside the loop and skips
            // this.
            Thread.Sleep(3000);
        }

        /// <summary>
        /// Sends the optional init string, dials with ATDT and polls carrier detect every 100 ms
        /// for up to 600 polls (about 60 s). Returns true only once carrier holds through a further
        /// 5 s wait. Errors are recorded in Status and ExtendedError rather than thrown.
        /// </summary>
        public bool Connect(CancellationToken cancellationToken, string phoneNumber, string initString = null)
        {
            try
            {
                if (!string.IsNullOrEmpty(initString))
                {
                    _port.Write(initString);
                    _port.Write("\r");
                    Thread.Sleep(1000);
                }

                // 9999 is the "no AMB wait" marker; an AMBRedialDelay of exactly 9999 therefore
                // behaves as if AMB were off.
                int ambSecs = 9999;  // some large number
                if (AMBEnabled)
                {
                    ambSecs = AMBRedialDelay;
                }

                UpdateStatus("Dialing");

            dial:
                Status = EnumStatus.Dialing;
                _port.Write("ATDT " + phoneNumber + "\r");
                // Reset on every dial, so a redial gets a fresh 60 s window.
                int attempts = 0;
                do
                {
                    Thread.Sleep(100);
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return false;
                    }

                    if (++attempts > 600)
                    {
                        break;  // timeout - try another number in the list
                    }

                    if (AMBEnabled && ambSecs != 9999)
                    {
                        // 100 ms polls mean every tenth poll marks one elapsed second for the
                        // progress text.
                        if (((attempts * 100) % 1000) == 0)  // every 10 times (1000ms)
                        {
                            UpdateStatus($"Dialing AMB secs({(attempts / 10)})");
                        }

                        // Integer seconds must exceed the delay. With AMBRedialDelay 20, poll 210
                        // gives 21 > 20, so the redial starts after about 21 s.
                        if ((attempts / 10) > ambSecs)
                        {
                            // this dialer doesn't work - try the next (AMB will indicate no carrier and continue)
                            _port.DtrEnable = false;
                            
                            // hangup
                            for (int i = 5; i > 0; i--)
                            {
                                // Dropping DTR for 5 s hangs up the line before the number is
                                // dialed again.
                                UpdateStatus($"AMB Hangup secs({i})");
                                SleepAndCheckCancellationToken(1000, cancellationToken);
                            }

                            if (cancellationToken.IsCancellationRequested)
                            {
                                return false;
                            }

                            UpdateStatus("Dialing AMB");
                            // Clearing the AMB delay makes the second dial wait the full 60 s
                            // without another hang-up.
                            ambSecs = 9999;  // we only need to wait once
                            _port.DtrEnable = true;
                            goto dial;
                        }
                    }
                }
                while (!_port.CDHolding);

                // The loop also ends on the 600-poll break, so carrier is checked again to tell a
                // connect from a timeout.
                if (!_port.CDHolding)
                {
                    // a timeout - move to next phone in list
                    Status = EnumStatus.Error;
                    ExtendedError = "Timed out waiting for connection";
                    return false;
                }

                Status = EnumStatus.Connected;
                // Returns early on cancel without throwing, so the token is checked again right
                // after.
                SleepAndCheckCancellationToken(5000, cancellationToken);
                
                if (cancellationToken.IsCancellationRequested)
                {
                    return false;
                }

                // Drains any pending received text so later transfers do not read it as a frame
                // length.
                _port.ReadExisting();
            }
            catch (Exception e)
            {
                Status = EnumStatus.Error;
                ExtendedError = e.Message;
                return false;
            }

            return true;
        }

        public void Hangup()
        {
            // Sent as a plain command string; it is written to the same port that carries transfer
            // frames.
            _port.Write("ATH0\r");
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Updates a 16-bit CCITT-style CRC with one byte, without a table. BlockWrap and
        /// BlockUnWrap both start from 0 and feed the length field and body, so the two ends agree.
        /// </summary>
        private static short CrcCcitt(short crc, byte data)
        {
            short temp = (short) ((crc >> 8) & 0xFF);
            temp |= (short) (crc << 8);
            temp ^= (short) (data & 0xFF);
            temp ^= (short) (((byte)temp >> 4) & 0xFF);
            temp ^= (short) (temp << 12);
            temp ^= (short) (((byte)temp & 0xFF) << 5);
            return temp;
        }

        /// <summary>
        /// Swaps to network order, so BitConverter.GetBytes on the result yields the high byte
        /// first on a little-endian host.
        /// </summary>
        private static short ToBigEndianInt16(short inShort)
        {
            return IPAddress.HostToNetworkOrder(inShort);
        }

        /// <summary>
        /// Reads the first two bytes as a big-endian value, e.g. {0x00, 0xD0} gives 208. The array
        /// needs at least two bytes.
        /// </summary>
        private static short FromBigEndianInt16(byte[] inBytes)
        {
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt16(inBytes, 0));
        }

        /// <summary>
        /// Sleeps in 100 ms slices and stops early on cancel without throwing. The remainder is
        /// dropped, so 250 ms sleeps 200 ms.
        /// </summary>
        private static void SleepAndCheckCancellationToken(int milliSeconds, CancellationToken cancellationToken)
        {
            // sleep in small blocks and check if cancel has been requested
            int SLEEP_INTERVAL = 100;
            int MAX_INDEX = milliSeconds / SLEEP_INTERVAL;
            for (int index = 0; index < MAX_INDEX; index++)
            {
                Thread.Sleep(SLEEP_INTERVAL);
                if (cancellationToken.IsCancellationRequested)
                {
                    break; // cancel requested
                }
            }
        }

        /// <summary>
        /// The port is disposed only on an explicit Dispose. The finalizer path only sets the flag,
        /// and the flag makes repeat calls no-ops.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _port.Dispose();
                }

                _disposedValue = true;
            }
        }

        private void UpdateStatus(string status)
        {
            // Raised on the calling thread; with no subscriber the update is skipped.
            OnStatusChange?.Invoke(this, status);
        }

        /// <summary>
        /// Sends a read request and collects data blocks starting at block 1, acking each one. It
        /// returns null on cancel, and otherwise the received bytes or an exception. Only the block
        /// number decides acceptance; the opcode bytes are not examined.
        /// </summary>
        private List<byte> GetAsBuffer(string remoteFile, CancellationToken cancellationToken)
        {
            List<byte> rcdPayload = new List<byte>();

            try
            {
                UpdateStatus("Transferring");
                List<byte> writePkt = CreateRequestPacket(Opcodes.Read, remoteFile, Modes.Octet);
                // These fixed pauses add about 14 s before the first frame is read, and
                // cancellation is not checked during them.
                Thread.Sleep(10000);
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
                Thread.Sleep(2000); // give some time to the other end to recieve the dialed call
                _port.Write(writePkt.ToArray(), 0, writePkt.Count);
                Thread.Sleep(2000); // wait for ack before sending data

                if (cancellationToken.IsCancellationRequested)
                {
                    return null;
                }

                List<byte> packetBuffer = new List<byte>();
                bool transferDone = false;
                short ackBlock = 1;     // initial TFTP block number
                short recdBlock = 1;    // initial TFTP block number
                while (!transferDone)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return null;
                    }

                    packetBuffer.Clear();
                    packetBuffer.Add((byte)_port.ReadByte());  // length msb
                    packetBuffer.Add((byte)_port.ReadByte());  // length lsb

                    short readLength = FromBigEndianInt16(packetBuffer.GetRange(0, 2).ToArray());
                    // Frames longer than 208 are skipped without reading their body, so the next
                    // two bytes are taken as a new length.
                    if (readLength <= (MODEM_TFTP_DATA_PKT_SIZE + MODEM_TFTP_OVERHEAD))
                    {
                        int btr = _port.BytesToRead;
                        for (int i = 0; i < readLength - 2; i++)
                        {
                            packetBuffer.Add((byte)_port.ReadByte());
                        }

                        try
                        {
                            packetBuffer = BlockUnWrap(packetBuffer);
                            short rcdBlock = FromBigEndianInt16(packetBuffer.GetRange(2, 2).ToArray());
                            // A duplicate or skipped block is not stored. The decrement makes the
                            // ack below repeat the last good block.
                            if (rcdBlock == recdBlock)
                            {
                                // The body after unwrapping is opcode (2), block (2), then data,
                                // so the file bytes start at index 4.
                                rcdPayload.AddRange(packetBuffer.GetRange(4, packetBuffer.Count - 4));
                                recdBlock++;
                                UpdateStatus($"Receiving ({rcdPayload.Count} bytes)");
                            }
                            else
                            {
                                // out of order given the block - ack old block
                                ackBlock--;
                            }
                        }
                        catch (Exception e)
                        {
                            if (e.Message == "length error" || e.Message == "crc error")
                            {
                                // out of order given the block - ack old block
                                ackBlock--;
                            }
                            else
                            {
                                throw e;
                            }
                        }

                        // acknowledge the block
                        List<byte> ackPkt = CreateAckPacket(ackBlock);
                        _port.Write(ackPkt.ToArray(), 0, ackPkt.Count);
                        ackBlock++;

                        // A frame shorter than a full 208-byte data frame is the last one. Its
                        // size ends the transfer even if its body was rejected above.
                        if (readLength < (MODEM_TFTP_DATA_PKT_SIZE + MODEM_TFTP_OVERHEAD))
                        {
                            transferDone = true;
                        }
                    }
                }

                if (transferDone)
                {
                    Thread.Sleep(3000); // wait for final ack to be acknowledged then we can transfer data again
                }

                // A finished exchange with no data counts as a failure. The outer handler then
                // records it and rethrows.
                if (rcdPayload.Count == 0)
                {
                    Status = EnumStatus.Error;
                    throw new Exception("No valid file received from panel");
                }
            }
            catch (Exception e)
            {
                Status = EnumStatus.Error;
                ExtendedError = e.Message;
                throw new Exception(e.Message);
            }

            return rcdPayload;
        }

        /// <summary>
        /// Prepends the total frame length (2 + body + 2) and appends the CRC of the length and
        /// body, high byte first. A 4-byte ack body becomes an 8-byte frame.
        /// </summary>
        private List<byte> BlockWrap(List<byte> inList)
        {
            List<byte> outList = BitConverter.GetBytes(ToBigEndianInt16((short)(2 + inList.Count + 2))).ToList();
            outList.AddRange(inList);
            short crc = 0;
            outList.ForEach(x => crc = CrcCcitt(crc, x));
            outList.AddRange(BitConverter.GetBytes(ToBigEndianInt16(crc)));
            return outList;
        }

        /// <summary>
        /// Checks the CRC first, then that the length field equals the bytes received. Either
        /// failure throws with the exact message "crc error" or "length error", which the callers
        /// match on. Returns the body without length and CRC.
        /// </summary>
        private List<byte> BlockUnWrap(List<byte> inList)
        {
            if (inList.Count < 4)
            {
                throw new Exception("length error");
            }

            // first do crc check
            short crc = 0;
            inList.Take(inList.Count - 2).ToList().ForEach(x => crc = CrcCcitt(crc, x));
            // Rebuilds the CRC with the first of the two trailing bytes as the high byte, matching
            // the order BlockWrap writes.
            short crcIn = (short)((inList[inList.Count - 2] << 8) | inList.Last());
            if (crc != crcIn)
            {
                throw new Exception("crc error");
            }

            // now length check
            if (FromBigEndianInt16(inList.Take(2).ToArray()) != inList.Count)
            {
                throw new Exception("length error");
            }

            // all good return the payload
            List<byte> outList = new List<byte>();
            outList.AddRange(inList.GetRange(2, inList.Count - 4));

            return outList;
        }

        /// <summary>
        /// The ack body is the Ack opcode then the block number, both big-endian, wrapped like any
        /// other frame.
        /// </summary>
        private List<byte> CreateAckPacket(short blockNumber)
        {
            List<byte> ackPkt = new List<byte>();
            ackPkt.AddRange(BitConverter.GetBytes(ToBigEndianInt16((int)Opcodes.Ack)));
            ackPkt.AddRange(BitConverter.GetBytes(ToBigEndianInt16(blockNumber)));
            ackPkt = BlockWrap(ackPkt);
            return ackPkt;
        }

        private List<byte> CreateRequestPacket(Opcodes opCode, string remoteFile, Modes tftpMode)
        {
            // The leading 0 and the opcode byte form the two-byte big-endian opcode for values
            // below 256.
            List<byte> packet = new List<byte> { 0, (byte)opCode };
            packet.AddRange(System.Text.Encoding.ASCII.GetBytes(remoteFile));
            packet.Add(0);
            return BlockWrap(packet);
        }
    }

}
