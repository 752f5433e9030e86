/*
 * Sends length-prefixed byte messages over local named pipes. The server's background thread
 * accepts one client at a time, reads messages until that client closes, then opens a fresh pipe
 * for the next. The client connects with a one-second timeout and writes each message as a 4-byte
 * length followed by its bytes. MessageReceived handlers run on the listener thread. CleanUp sets
 * the stop flag, wakes a listener waiting for a client and waits up to a second.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe
{
    /// <summary>
    /// Names of the pipes the update service talks to the IU manager and the launcher on.
    /// </summary>
    public static class NamedPipeHelper
    {
        public const string IUMANAGER_PIPE_NAME = "IUMANAGER";
        public const string DLM_IUMANAGER_PIPE_NAME = "DLM_IUMANAGER";
        public const string LAUNCHER_MANAGER_PIPE_NAME = "LAUNCHER_MANAGER";
        public const string DLM_LAUNCHER_MANAGER_PIPE_NAME = "DLM_LAUNCHER_MANAGER";

        /// <summary>Each message goes as its length (4 bytes) and then its bytes.</summary>
        internal static byte[] ReadMessage(Stream stream)
        {
            // Returns null when the stream ends before a full prefix, i.e. the client closed. The
            // length uses this machine's byte order, as SendMessage writes it: a 5-byte message
            // arrives as 05 00 00 00 and then five bytes.
            byte[] length = ReadBytes(stream, 4);
            return length == null ? null : ReadBytes(stream, BitConverter.ToInt32(length, 0));
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            var buffer = new byte[count];
            int read = 0;
            // Loops because Read may return fewer bytes than asked. A return of 0 means end of
            // stream, so a partial message yields null rather than a short buffer.
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return null;
                read += n;
            }
            return buffer;
        }
    }

    /// <summary>
    /// Listens on a named pipe and raises MessageReceived for each message a client sends; clients
    /// connect one after another.
    /// </summary>
    public class NamedPipeServerService
    {
        public delegate void MessageReceivedHandler(byte[] message);

        public event MessageReceivedHandler MessageReceived;

        private string pipeName;
        private Thread listenThread;
        private NamedPipeServerStream pipe;
        /// <summary>
        /// Volatile so that the listener thread sees CleanUp's write without a lock.
        /// </summary>
        private volatile bool stopping;

        public bool Running { get; private set; }

        public void Start(string name)
        {
            pipeName = name;
            stopping = false;
            Running = true;
            listenThread = new Thread(Listen) { IsBackground = true };
            listenThread.Start();
        }

        private void Listen()
        {
            try
            {
                while (!stopping)
                {
                    // With one instance allowed, another client waits until this pipe is disposed
                    // and the loop creates the next.
                    using (pipe = new NamedPipeServerStream(pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte))
                    {
                        pipe.WaitForConnection();
                        byte[] message;
                        // stopping is checked between messages, so a stop takes effect after the
                        // current handler returns.
                        while (!stopping && (message = NamedPipeHelper.ReadMessage(pipe)) != null)
                        {
                            var handler = MessageReceived;
                            if (handler != null) handler(message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors that come from CleanUp disposing the pipe are expected and not logged.
                if (!stopping) LogHelper.LogHelperInstance.WriteErrorLog("NamedPipeServerService.Listen", ex);
            }
            finally
            {
                Running = false;
            }
        }

        /// <summary>Stops listening and closes the pipe.</summary>
        public void CleanUp()
        {
            stopping = true;
            var current = pipe;
            if (current != null)
            {
                // Only a listener blocked in WaitForConnection needs the wake-up connection. Any
                // failure of that connection is ignored because the pipe is disposed next anyway.
                if (!current.IsConnected)
                {
                    // A listener waiting for a client is released by a connection of our own.
                    try
                    {
                        using (var wake = new NamedPipeClientStream(".", pipeName, PipeDirection.Out)) wake.Connect(500);
                    }
                    catch (Exception)
                    {
                    }
                }
                current.Dispose();
            }
            // Waits at most one second, and Running is cleared even if the thread is still alive.
            if (listenThread != null) listenThread.Join(1000);
            Running = false;
        }
    }

    /// <summary>
    /// Connects to a NamedPipeServerService and sends it messages.
    /// </summary>
    public class NamedPipeClientService
    {
        private const int ConnectTimeoutMilliseconds = 1000;
        private NamedPipeClientStream pipe;

        public bool Connected
        {
            get { return pipe != null && pipe.IsConnected; }
        }

        /// <summary>Connects when a server listens on the pipe; otherwise Connected stays false.</summary>
        public void Connect(string pipeName)
        {
            // Drops any earlier connection first, so calling Connect on a connected client
            // reconnects.
            Disconnect();
            var client = new NamedPipeClientStream(".", pipeName, PipeDirection.Out);
            try
            {
                // Throws TimeoutException after one second when no server instance is free. The
                // catch logs it and leaves pipe null.
                client.Connect(ConnectTimeoutMilliseconds);
                pipe = client;
            }
            catch (Exception ex)
            {
                client.Dispose();
                LogHelper.LogHelperInstance.WriteErrorLog("NamedPipeClientService.Connect", ex.Message);
            }
        }

        public void SendMessage(byte[] message)
        {
            // The length goes first in the layout ReadMessage expects, and Flush pushes both
            // writes out before returning.
            pipe.Write(BitConverter.GetBytes(message.Length), 0, 4);
            pipe.Write(message, 0, message.Length);
            pipe.Flush();
        }

        public void Disconnect()
        {
            if (pipe != null)
            {
                pipe.Dispose();
                pipe = null;
            }
        }
    }
}
