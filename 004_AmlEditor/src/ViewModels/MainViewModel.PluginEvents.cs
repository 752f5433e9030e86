/*
 * Handles events raised by plugins for the editor's main view model. Each handler first marshals
 * its work onto the view's dispatcher, or the application dispatcher when no view is set, before
 * it touches dialogs or document state. A location warning asks the user to confirm and then
 * queues a move of the plugin. An exception is logged and reported in a message box. Document-load
 * and object-selection notifications check the current CAEX document and the plugin's
 * registration, then pass the plugin to OnPluginChanged, sometimes with a list of basic objects.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;
using Aml.Editor.Controls;
using Aml.Editor.EventManager.Base;
using Aml.Editor.EventManager.Events;
using Aml.Editor.EventManager.Events.File;
using Aml.Editor.EventManager.Events.Navigation;
using Aml.Editor.EventManager.Events.Update;
using Aml.Editor.EventManager.Events.User;
using Aml.Editor.IPC;
using Aml.Editor.Logger;
using Aml.Editor.Models;
using Aml.Editor.MVVMBase;
using Aml.Editor.Plugin.Contracts;
using Aml.Editor.Plugin.Contracts.Application;
using Aml.Editor.Plugin.Contracts.FileDataProvider;
using Aml.Editor.Plugin.Contracts.Toolbox;
using Aml.Editor.Plugin.Contracts.UI.MenuItem;
using Aml.Editor.Plugin.Contracts.UI.MenuItem.Context;
using Aml.Editor.PluginManager;
using Aml.Editor.Services;
using Aml.Editor.Updater.Util;
using Aml.Editor.Views;
using Aml.Engine;
using Aml.Engine.AmlLibraries;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Environment;
using Aml.Engine.Logger;
using Aml.Engine.Resources;
using HtmlAgilityPack;
using Infragistics.Windows;
using Infragistics.Windows.DockManager;
using Infragistics.Windows.DockManager.Events;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Themes;
using Markdig;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using MessageBox = System.Windows.MessageBox;

namespace Aml.Editor.ViewModels
{
    public partial class MainViewModel : ViewModelBase
    {
        private async void plugin_PluginWarningRaised(object sender, IAMLEditorPlugin plugin, string path)
        {
            // View may be null, so the application dispatcher is used as a fallback to keep the
            // dialog on the UI thread.
            await (View?.Dispatcher ?? System.Windows.Application.Current.Dispatcher)?.BeginInvoke(async () =>
            {
                string message = "Attention: The PlugIn " + plugin.DisplayName +
                                 " which needs to be loaded is not located in the PlugIn Path for all users!" + "\n" +
                                 "It is located in: " + path + ". " + "\n" +
                                 "The PlugIn will be located in an other location after the restart. \n Do you want to continue?";
                if (await OpenConfirmationDialog(message) == MessageDialogResult.Affirmative)
                {
                    // The queued pair holds the plugin's current path as the source and the last
                    // entry of PluginPaths as the target location.
                    PluginLocationQueue.Enqueue(new Tuple<string, string>(path,
                        AmlEditor.PluginManager.PluginPaths.Last()));
                    // The plugin's warning is cleared after the Affirmative choice.
                    plugin.ClearPluginWarning();
                }
                else
                {
                    // The warning is also cleared when the user declines, but nothing is queued.
                    plugin.ClearPluginWarning();
                }
            });
        }

        private async Task plugin_PluginException(object sender, IAMLEditorPlugin plugin, Exception ex)
        {
            await (View?.Dispatcher ?? System.Windows.Application.Current.Dispatcher)?.BeginInvoke(() =>
            {
                var stb = new StringBuilder();
                stb.AppendLine("The PlugIn " + plugin.DisplayName +
                               " raised an exception! An error protocol is saved in the Application Log file.");

                // The logger may be null, so the message and the stack trace are written only when
                // one exists, as two separate Error entries.
                var logger = LoggerService.GetTextLogger();
                logger?.WriteLog(LogLevel.Error, ex.Message);
                logger?.WriteLog(LogLevel.Error, ex.StackTrace);

                // The dialog shows only the plugin's display name; the exception details go only
                // to the log.
                MessageBox.Show(stb.ToString(), "PlugIn error", MessageBoxButton.OK, MessageBoxImage.Error);
            });

        }

        private async void OnAMLDocLoad(object sender, INotifyAMLDocumentLoad plugin)
        {

            await (View?.Dispatcher ?? System.Windows.Application.Current.Dispatcher)?.BeginInvoke(async () =>
            {
                // Nothing happens unless the current document is a CAEXDocument.
                if (!(AmlEditor.CurrentCaexDocument is CAEXDocument caex)) return;

                // The plugin must already be in ActivePlugins, because First throws when no entry
                // wraps this instance; the handler stops if that entry's input type does not match
                // the document.
                if (!AmlEditor.ActivePlugins.First(x => x.Instance == plugin).InputTypeMatches(caex)) return;

                // Only plugins that also implement IAMLEditorPlugin can be passed to
                // OnPluginChanged.
                if (plugin is IAMLEditorPlugin casted)
                {
                    OnPluginChanged(casted);
                }
            });
        }

        private async void OnAMLDocLoad(object sender, INotifyAMLBasicObjectLoad plugin)
        {
            await (View?.Dispatcher ?? System.Windows.Application.Current.Dispatcher)?.BeginInvoke(async () =>
            {
                if (!(AmlEditor.CurrentCaexDocument is CAEXDocument caex)) return;
                var allBasicObjects = caex.CAEXFileHandler.GetBasicObjects(true).ToList();
                // This keeps only the objects whose base class path appears in the plugin's
                // ElementRefBaseClassPathList. For example, a list with two paths yields every
                // object carrying either path.
                var basicObjects = allBasicObjects.Where(bo => plugin.ElementRefBaseClassPathList.Contains(bo.GetElementRefBaseClassPathEx(true))).ToList();
                if (!AmlEditor.ActivePlugins.First(x => x.Instance == plugin).InputTypeMatches(caex)) return;
                if (plugin is IAMLEditorPlugin casted)
                {
                    OnPluginChanged(casted, basicObjects);
                }
            });
        }

        private async void plugin_SelectGeneratedCAEXObject(object sender, IAMLEditorPlugin plugin, CAEXBasicObject caex)
        {
            await (View?.Dispatcher ?? System.Windows.Application.Current.Dispatcher)?.BeginInvoke(async () =>
            {
                // An active plugin is refreshed without the generated object, while a
                // floating-window plugin receives that object as a one-element array; a plugin in
                // neither list is ignored.
                if (AmlEditor.ActivePlugins.FirstOrDefault(p => p.Instance == plugin) != null)
                {
                    OnPluginChanged(plugin);
                }
                else if (AmlEditor.FloatingWindowPlugins.FirstOrDefault(p => p == plugin) != null)
                {
                    OnPluginChanged(plugin, new[] { caex });
                }
                
            });
        }
    }
}
