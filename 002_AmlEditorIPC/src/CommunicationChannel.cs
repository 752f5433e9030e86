namespace Aml.Editor.IPC
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Pipes;
    using System.Threading;
    using Microsoft.Win32;

    /// <summary>
    /// Establishes a communication channel between AutomationML Editor and an external program.
    /// The external program starts AMLEditor with two (up to five) parameters. 
    /// The connect option, a rendom defined name for the pipe, the handles for both pipes for the client program.
    /// </summary>
    /// Example: "&lt;path to Editor and AMLEditor.exe&gt; A6C0F0DE5B0C4F04A3B92BC156BA3E3C 606f2099-5f9c-4dc8-8e62-6d14d32365fa 456:::123",
    /// where the last parametr is "&lt;Client handle for outGoingServer pipe&gt;:::&lt;Client handle for inComingServerPipe&gt;".
    public class CommunicationChannel
    {
        /// <summary>The defintion of the callback signature.</summary>
        /// <param name="message">Response from AML Editor.</param>
        public delegate void CommandResponseDelegate(ResponseMessage message);

        /// <summary>The defintion of the callback signature.</summary>
        /// <param name="message">Send message to AML Editor.</param>
        internal delegate void CommandSendDelegate(SendMessage message);

        /// <summary>Callback function to indicate that the communication has been ended.</summary>
        public delegate void DisconnectDelegate();

        /// <summary>The unique identifier to establish the connection to the Editor.</summary>
        internal static string ConnectionID = "A6C0F0DE5B0C4F04A3B92BC156BA3E3C";

        /// <summary>Path to the AMLEditor.exe, which is determined by the registry.</summary>
        private readonly string editorPath;

        /// <summary>The stream for outgoing messages in server mode.</summary>
        private AnonymousPipeServerStream outGoingServerPipe;

        /// <summary>The stream for incoming messages in server mode.</summary>
        private AnonymousPipeServerStream inComingServerPipe;

        /// <summary>The stream for incoming messages in client mode.</summary>
        private PipeStream clientIn;

        /// <summary>The stream for outgoing messages in client mode.</summary>
        private PipeStream clientOut;

        /// <summary>The process handle in server mode for AMLEditor.</summary>
        private readonly Process pipeClient;

        /// <summary>The incoming client handle.</summary>
        private string incomingHandle;

        /// <summary>The outgoing client handle.</summary>
        private string outgoingHandle;

        /// <summary>The StreamWriter in server mode.</summary>
        private readonly StreamWriter ssw;

        /// <summary>The StreamWriter in client mode.</summary>
        private StreamWriter csw;

        /// <summary>A flag that determines whether the channel is in server mode or client mode.</summary>
        private bool serverMode;

        /// <summary>Store the result from the last call, if it was wrong.</summary>
        private string msgError;

        /// <summary>Until the command is submitted, no new commands should be submitted to AMLEditor.</summary>
        private SendMessage _sended = null;

        /// <summary>The list of pending commands.</summary>
        private readonly List<EditorCommand> _pendingCommands = new();

        /// <summary>Sends the command to the client.</summary>
        /// <param name="response">The result / feedback message of the command.</param>
        internal void SendResponse(ResponseMessage response)
        {
            var msg = response.ToString();

            this.SendText(msg, ref this.msgError);
        }

        /// <summary>Gets the error message.</summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            get => this.msgError;
            private set => this.msgError = value;
        }

        /// <summary>Determines whether the program is installed.</summary>
        /// <param name="programDisplayName">Name of the program display.</param>
        /// <param name="regView">The registry view.</param>
        /// <param name="version">The version.</param>
        /// <param name="location">The location.</param>
        /// <param name="uninstall">The uninstall.</param>
        /// <returns>
        ///   <c>true</c> if [is program installed] [the specified program display name]; otherwise, <c>false</c>.</returns>
        private static bool IsProgramInstalled(string programDisplayName, RegistryView regView, out string version, out string location, out string uninstall)
        {
            version = string.Empty;
            location = string.Empty;
            uninstall = string.Empty;
            RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, regView);
            rk = rk.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
            if (rk == null)
                return false;
            foreach (string skName in rk.GetSubKeyNames())
            {
                RegistryKey sk = rk.OpenSubKey(skName);
                if (sk == null)
                    continue;
                var display = sk.GetValue("DisplayName");
                if (Equals(display, programDisplayName))
                {
                    version = sk.GetValue("DisplayVersion") as string;
                    location = sk.GetValue("InstallLocation") as string;
                    uninstall = sk.GetValue("UninstallString") as string;
                    return true;
                }
            }

            return false;
        }

        /// <summary>Gets a value indicating whether this instance is connected to the AMLEditor.</summary>
        /// <value>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
        public bool IsConnected { get; private set; }

        /// <summary>Gets the name of the communication channel.</summary>
        /// <value>The name of the channel.</value>
        public string Name { get; }

        /// <summary>Initializes a new instance of the <see cref="CommunicationChannel"/> class.</summary>
        /// <param name="pipeName">Name of the pipe.</param>
        internal CommunicationChannel(string pipeName)
        {
            this.Name = pipeName;
        }

        /// <summary>Determines whether the argument is the connection identifier.</summary>
        /// <param name="argument">The start argument.</param>
        /// <returns><c>true</c> if the argument is the connection identifier; otherwise <c>false</c>.</returns>
        internal static bool IsConnectionString(string argument)
        {
            // Surrounding whitespace is ignored, but the comparison is case-sensitive.
            return argument.Trim() == ConnectionID;
        }

        /// <summary>Creates both server pipes.</summary>
        /// <returns>The client handles of both pipes, separated by ":::".</returns>
        private string StartPipeServer()
        {
            this.serverMode = true;
            this.outGoingServerPipe = new AnonymousPipeServerStream(PipeDirection.Out, HandleInheritability.Inheritable);
            this.inComingServerPipe = new AnonymousPipeServerStream(PipeDirection.In, HandleInheritability.Inheritable);
            // The client handles are decimal handle values valid only in a child process that
            // inherits them, which is why both pipes are marked Inheritable.
            return $"{this.outGoingServerPipe.GetClientHandleAsString()}:::{this.inComingServerPipe.GetClientHandleAsString()}";
        }

        /// <summary>Initializes a new instance of the <see cref="CommunicationChannel"/> class and starts the AMLEditor.</summary>
        /// <param name="pipeName">Name of the pipe.</param>
        /// <param name="filePath">The file to open at start of Editor.</param>
        /// <param name="responseCallback">The callback for responses from the Editor.</param>
        /// <param name="disconnectEvent">The callback for disconnect between Editor and client.</param>
        public CommunicationChannel(string pipeName, string filePath, CommandResponseDelegate responseCallback, DisconnectDelegate disconnectEvent)
        {
            this.Name = pipeName;
            this.IsConnected = true;
            this.serverMode = true;

            // The editor reads its arguments in this order: an optional quoted file path, the
            // connection ID, the quoted channel name, then "outHandle::inHandle" joined by ":::".
            // StartPipeServer must run here, before the process starts, so the handles exist to be
            // inherited.
            var argument = string.IsNullOrEmpty(filePath)
                ? $"{ConnectionID} \"{this.Name}\" {this.StartPipeServer()}"
                : $"\"{filePath}\" {ConnectionID} \"{this.Name}\" {this.StartPipeServer()}";

            try
            {
                // The 64-bit registry view is searched first and the 32-bit view only if that
                // finds nothing. The first Uninstall entry whose DisplayName matches exactly wins.
                // A missing InstallLocation or DisplayVersion comes back as null rather than an
                // empty string.
                if (IsProgramInstalled("AutomationML Editor", RegistryView.Registry64, out var version, out this.editorPath, out _)
                    || IsProgramInstalled("AutomationML Editor", RegistryView.Registry32, out version, out this.editorPath, out _))
                {
                    if (!Version.TryParse(version, out var installedVersion) || installedVersion < new Version("6.0.0"))
                    {
                        this.ErrorMessage = $"{version} does not support communication. At least version 6.0 is needed.";
                        this.IsConnected = false;
                        return;
                    }

                    this.editorPath = Path.Combine(this.editorPath, "AMLEditor.exe");
                    if (!File.Exists(this.editorPath))
                    {
                        this.ErrorMessage = $"{this.editorPath} not installed";
                        this.IsConnected = false;
                        return;
                    }

                    this.pipeClient = new Process();
                    this.pipeClient.StartInfo.FileName = this.editorPath;
                    this.pipeClient.StartInfo.Arguments = argument;
                    this.pipeClient.StartInfo.UseShellExecute = false;
                    this.pipeClient.Start();
                }
                else
                {
                    this.ErrorMessage = "AMLEditor.exe not installed";
                    this.IsConnected = false;
                    return;
                }
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                this.IsConnected = false;
                return;
            }

            // This must come after Start. Once the child has inherited the client handles, this
            // process drops its own copies, so the editor holds the only client ends and the pipes
            // break when it exits.
            this.outGoingServerPipe.DisposeLocalCopyOfClientHandle();
            this.inComingServerPipe.DisposeLocalCopyOfClientHandle();

            this.ssw = new StreamWriter(this.outGoingServerPipe) { AutoFlush = true };
            // The editor discards every line until one starts with "SYNC", so this marker must be
            // the first text written. WaitForPipeDrain blocks until the editor has read it, which
            // confirms the editor is alive.
            this.ssw.WriteLine("SYNC");
            try
            {
                this.outGoingServerPipe.WaitForPipeDrain();
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                this.IsConnected = false;
                return;
            }

            // Background reader: each line from the editor is one JSON ResponseMessage. The loop
            // ends when Close clears IsConnected or the editor closes its end, and then the
            // disconnect callback runs once.
            new Thread(() =>
            {
                using (var sr = new StreamReader(this.inComingServerPipe))
                {
                    while (this.IsConnected && this.inComingServerPipe.IsConnected)
                    {
                        string line;
                        if ((line = sr.ReadLine()) != null)
                        {
                            var response = ResponseMessage.Create(line);
                            responseCallback?.Invoke(response);

                            // Only a response that echoes a Command counts as an acknowledgement
                            // and releases the next queued command. A response to a note leaves
                            // the queue untouched. The 100 ms pause gives the editor time before
                            // the next command arrives.
                            if (response.Command != null)
                            {
                                Thread.Sleep(100);
                                this.SendPending();
                            }
                        }
                    }
                }

                this.IsConnected = false;
                // disconnectEvent is invoked without a null check, so this constructor needs a
                // non-null callback.
                disconnectEvent.Invoke();
            }).Start();
        }

        /// <summary>Sends the command to AMLEditor.</summary>
        /// <param name="commandType">The command to execute by AMLEditor.</param>
        /// <param name="commandArguments">The arguments of the command. Split with blanks for several params.</param>
        public void SendCommand(EditorComandEnum commandType, string commandArguments)
        {
            var command = new EditorCommand(commandType, commandArguments);
            this.SendCommand(command);
        }

        /// <summary>Sends the command to AMLEditor.</summary>
        /// <param name="command">The command to execute by AMLEditor.</param>
        public void SendCommand(EditorCommand command)
        {
            var message = new SendMessage() { Command = command };

            // _sended being null means no command is awaiting acknowledgement. Otherwise the
            // command is queued, and commands go out one at a time in FIFO order.
            lock (this._pendingCommands)
            {
                if (this._sended == null)
                {
                    var msg = message.ToString();
                    this.SendText(msg, ref this.msgError);
                    // This is set even if SendText failed, so a failed send still blocks the queue
                    // until a response with a Command arrives.
                    this._sended = message;
                }
                else
                {
                    this._pendingCommands.Add(message.Command);
                }
            }
        }

        /// <summary>Processs the pending queue and send the pending commands.</summary>
        private void SendPending()
        {
            lock (this._pendingCommands)
            {
                // The outstanding slot is cleared first, so the SendCommand call below sends
                // immediately instead of re-queuing. The nested lock on the same object is allowed
                // because Monitor locks are reentrant on one thread.
                this._sended = null;

                if (this._pendingCommands.Count > 0)
                {
                    var pendingCommand = this._pendingCommands[0];
                    this._pendingCommands.RemoveAt(0);
                    this.SendCommand(pendingCommand);
                }
            }
        }

        /// <summary>Sends notes for AMLEditor. e.g. status messages.</summary>
        /// <param name="msg">The notified message.</param>
        /// <returns><c>true</c> if the text has been send; otherwise <c>false</c>.</returns>
        public bool SendNote(string msg)
        {
            // A note bypasses the command queue and the acknowledgement wait, so it can be sent
            // while a command is outstanding.
            var message = new SendMessage() { Note = msg };
            return this.SendText(message.ToString(), ref this.msgError);
        }

        /// <summary>Sends the text via communication channel.</summary>
        /// <param name="msg">The notified message.</param>
        /// <param name="errMsg">In case of error the message.</param>
        /// <returns><c>true</c> is case of successfully send; otherwise <c>false</c>.</returns>
        private bool SendText(string msg, ref string errMsg)
        {
            var result = false;
            // In server mode, a failure returns false and stores the exception text. In client
            // mode, the method returns true whatever happens.
            if (this.serverMode)
            {
                try
                {
                    this.ssw.WriteLine(msg);
                    // This blocks until the editor has read the line, so every send is synchronous
                    // with the reader on the other side.
                    this.outGoingServerPipe.WaitForPipeDrain();
                    result = true;
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
                    result = false;
                }
            }
            else
            {
                try
                {
                    this.csw.WriteLine(msg);
                    this.clientOut.WaitForPipeDrain();
                }
                catch (Exception)
                {
                }

                return true;
            }

            return result;
        }

        /// <summary>Connects to the pipe.</summary>
        /// <param name="clientHandles">The client handles.</param>
        /// <param name="sendCallback">The callback for messages sent by the client.</param>
        /// <param name="disconnectEvent">The callback for disconnect between Editor and client.</param>
        internal void ConnectToPipe(string clientHandles, CommandSendDelegate sendCallback, DisconnectDelegate disconnectEvent)
        {
            // ":" has no special meaning in a regular expression, so this splits on the literal
            // ":::". At least two parts are required, otherwise indexing throws.
            var pipeHandle = System.Text.RegularExpressions.Regex.Split(clientHandles, ":::");
            // The first handle belongs to the server's outgoing pipe, so it becomes this side's
            // incoming stream. The order matches StartPipeServer.
            this.incomingHandle = pipeHandle[0];
            this.outgoingHandle = pipeHandle[1];
            IsConnected = true;
            this.serverMode = false;

            new Thread(() =>
            {
                this.clientIn = new AnonymousPipeClientStream(PipeDirection.In, this.incomingHandle);
                this.clientOut = new AnonymousPipeClientStream(PipeDirection.Out, this.outgoingHandle);
                this.csw = new StreamWriter(this.clientOut) { AutoFlush = true };

                using var sr = new StreamReader(this.clientIn);
                string line;
                // Everything before the "SYNC" marker is skipped. A null line means the pipe
                // closed, and then no message is read.
                do
                {
                    line = sr.ReadLine();
                    if (line == null || line.StartsWith("SYNC"))
                        break;
                }
                while (IsConnected);

                while (line != null && IsConnected && this.clientIn.IsConnected)
                {
                    line = sr.ReadLine();
                    if (line != null)
                    {
                        // In client mode, each incoming line is a JSON SendMessage carrying either
                        // a Command or a Note.
                        var response = SendMessage.Create(line);
                        sendCallback?.Invoke(response);
                    }
                }

                IsConnected = false;
                disconnectEvent.Invoke();
            }).Start();
        }

        /// <summary>Closes the communication channel.</summary>
        public void Close()
        {
            try
            {
                // The flag is cleared first so both reader loops stop at their next check. Closing
                // the streams then unblocks a pending ReadLine. Any exception during shutdown is
                // ignored.
                IsConnected = false;
                // Close releases this process's handle to the editor process and does not end the
                // editor itself.
                this.pipeClient?.Close();
                this.outGoingServerPipe?.Close();
                this.inComingServerPipe?.Close();
                this.clientOut?.Close();
                this.clientIn?.Close();
                this.ssw?.Close();
                this.csw?.Close();
            }
            catch
            {
                /* Nothing */
            }
        }
    }
}
