/*
 * Acts as the bootstrapper application. Run builds the shared static Model and, unless the display
 * is embedded, sets LanguageID from the UI culture. It then creates the root view model, starts
 * detection and shows the window for passive or full display. Finally it blocks in the dispatcher
 * loop until that loop is shut down, and then quits the engine with code 0. Other classes reach
 * the static Model, View and Dispatcher through this class. Helpers open a URL through the shell
 * and pick a language from command line switches or marker files in the install folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace PELLERIX.InstallerUX
{
    public class WixUX : BootstrapperApplication
    {
        public static Model Model { get; private set; }
        public static RootView View { get; private set; }
        public static Dispatcher Dispatcher { get; private set; }

        public static void LaunchUrl(string uri)
        {
            Cursor cursor = null;
            // The wait cursor is shown only in full display. The finally block restores the saved
            // cursor even if the process fails to start.
            if (Display.Full == Model.Command.Display)
            {
                cursor = View.Cursor;
                View.Cursor = Cursors.Wait;
            }

            try
            {
                var process = new Process();
                process.StartInfo.FileName = uri;
                // Shell execution opens a URL or document in its registered handler.
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.Verb = "open";
                process.Start();
            }
            finally
            {
                if (Display.Full == Model.Command.Display)
                    View.Cursor = cursor;
            }
        }
        private string getUserLang()
        {
            string cmdl = Model.Command.CommandLine;
            if (cmdl != null && cmdl != "")
            {
                // Switches match only as whole space-separated tokens and are case-sensitive. The
                // first hit in the fixed order below wins, not the command line order, so "/en
                // /de" gives "de".
                var args = cmdl.Split(' ');
                if (args.Length > 0)
                {
                    System.Collections.Generic.List<string> parameters = new System.Collections.Generic.List<string>();
                    parameters.InsertRange(0, args);

                    if (parameters.Contains("/de"))
                        return "de";
                    else if (parameters.Contains("/en"))
                        return "en";
                    else if (parameters.Contains("/fr"))
                        return "fr";
                    else if (parameters.Contains("/it"))
                        return "it";
                    else if (parameters.Contains("/nl"))
                        return "nl";
                    else if (parameters.Contains("/el"))
                        return "el";
                    else if (parameters.Contains("/ru"))
                        return "ru";
                }
            }
            // Without a matching switch, a marker file lang.xx in the install folder decides,
            // checked in its own order starting with en. If no marker file is found, the result is
            // an empty string.
            string dir = Model.InstallFolder;
            if (System.IO.File.Exists(dir + "\\lang.en"))
                return "en";
            else if (System.IO.File.Exists(dir + "\\lang.de"))
                return "de";
            else if (System.IO.File.Exists(dir + "\\lang.fr"))
                return "fr";
            else if (System.IO.File.Exists(dir + "\\lang.it"))
                return "it";
            else if (System.IO.File.Exists(dir + "\\lang.nl"))
                return "nl";
            else if (System.IO.File.Exists(dir + "\\lang.el"))
                return "el";
            else if (System.IO.File.Exists(dir + "\\lang.ru"))
                return "ru";
            return "";
        }
        public static void Plan(LaunchAction action)
        {
            Model.Engine.Plan(action);
        }

        public static void PlanLayout()
        {
            // Plans a layout of the bundle.
            Plan(LaunchAction.Layout);
        }

        protected override void Run()
        {
            Model = new Model(this);
            if (Model.Command.Display != Display.Embedded)
            {
                string lang = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
                Engine.StringVariables["LanguageID"] = lang;
                Model.Language = lang;
            }
            Dispatcher = Dispatcher.CurrentDispatcher;
            // The Model must already exist here, because the RootViewModel constructor reads the
            // engine and the version through it.
            var viewModel = new RootViewModel();
            Engine.Detect();
            
            if(Model.Command.Display == Display.Passive || Model.Command.Display == Display.Full)
            {
                View = new RootView(viewModel);
                viewModel.Refresh();
                View.Show();
            }
            // Blocks until the dispatcher is shut down, which closing RootView does.
            Dispatcher.Run();
            Engine.Quit(0);
        }

 		private void Current_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
		{
			Trace.WriteLine(e.Exception.Message);
			System.Windows.MessageBox.Show(e.Exception.Message);
			// Marking the exception handled keeps the dispatcher loop running after the message
			// has been shown.
			e.Handled = true;
		}
	}
}
