/*
 * Runs as a single-instance launcher that keeps a named pipe server open and starts the client
 * agent on request. Main checks for another process with its own name and exits if one is found.
 * Otherwise it starts the pipe server on a pipe chosen by an app setting and blocks in a WPF
 * message loop. Each pipe message that arrives while no agent is running launches the agent with
 * an argument chosen by the message text. Exit and unload handlers detach the message handler and
 * clean up the pipe server.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe;
using System;
using System.Diagnostics;
using System.Configuration;
using System.Windows.Forms;

namespace Melrilix.Pfx.NGDeploy.Client.LauncherUtility
{
    class Program
       
    {
        private static NamedPipeServerService _pipeServer;
        private static bool _isProcessRunning = false;
        private static string _processName = "Melrilix.Pfx.NGDeploy.Client.ClientAgent";
        private static string _fileName = "\\" + "Melrilix.Pfx.NGDeploy.Client.ClientAgent.exe";
        [STAThread]
        static void Main(string[] args)
        {
            Process currentRunningProcess = Process.GetCurrentProcess();
            // Any match other than this process's own Id marks a second instance.
            foreach (Process process in Process.GetProcessesByName(currentRunningProcess.ProcessName))
            {
                if (process.Id != currentRunningProcess.Id)
                {
                    _isProcessRunning = true;
                }
            }
            if (_isProcessRunning)
            {
                // Exit code 1 tells the caller that another launcher instance already owns the
                // pipe.
                Environment.Exit(1);
            }
            else
            {
                System.Windows.Application app = new System.Windows.Application();

                var domain = AppDomain.CurrentDomain;

                domain.ProcessExit += new EventHandler(ad_ProcessExit);
                domain.DomainUnload += new EventHandler(ad_DomainUnload);

                try
                {
                    if (_pipeServer == null)
                    {
                        _pipeServer = new NamedPipeServerService();
                        if (!_pipeServer.Running)
                        {
                            _pipeServer.MessageReceived += new NamedPipeServerService.MessageReceivedHandler(pipeServer_MessageReceived);
                            // A missing setting makes the indexer return null, so ToString throws
                            // and the rethrow below stops startup before the loop runs.
                            if (ConfigurationManager.AppSettings["IUInsatllType"].ToString() == "DLMDownLoadClient")
                            {
                                _pipeServer.Start(NamedPipeHelper.DLM_LAUNCHER_MANAGER_PIPE_NAME);
                            }
                            else
                            {
                                _pipeServer.Start(NamedPipeHelper.LAUNCHER_MANAGER_PIPE_NAME);
                            }

                        }

                    }

                }
                catch
                {
                    throw;
                }
                


                // Run blocks here and keeps the process alive while the pipe server handles
                // messages.
                app.Run();
            }

           

        }

        static void ad_DomainUnload(object sender, EventArgs e)
        {
            // Removing a new delegate instance still works, because delegates compare equal by
            // target and method.
            _pipeServer.MessageReceived -= new NamedPipeServerService.MessageReceivedHandler(pipeServer_MessageReceived);
            _pipeServer.CleanUp();
        }
        static void ad_ProcessExit(object sender, EventArgs e)
        {
            _pipeServer.MessageReceived -= new NamedPipeServerService.MessageReceivedHandler(pipeServer_MessageReceived);
            _pipeServer.CleanUp();
        }

        private static void pipeServer_MessageReceived(byte[] message)
        {
            // The agent is launched only when no process with its name exists, so repeated
            // messages do not start duplicates.
            if (Process.GetProcessesByName(_processName).Length == 0)
            {                
                // Only the exact ASCII bytes "AutoInstall" select "autoupdate"; any other message,
                // including an empty one, selects "autoupdatenotify".
                if ((new System.Text.ASCIIEncoding()).GetString(message, 0, message.Length)=="AutoInstall")
                {
                    string localDirectory = Application.StartupPath; 
                    Process s = new Process();
                    // _fileName begins with a backslash, so a startup path D becomes
                    // D\Melrilix.Pfx.NGDeploy.Client.ClientAgent.exe.
                    s.StartInfo.FileName = localDirectory + _fileName;
                    s.StartInfo.Arguments = "autoupdate";
                    s.Start();
                }
                else
                {
                    string localDirectory = Application.StartupPath;
                    Process s = new Process();
                    s.StartInfo.FileName = localDirectory + _fileName;
                    s.StartInfo.Arguments = "autoupdatenotify";
                    s.Start();
                }
            }
        }
    }
}
