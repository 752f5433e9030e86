using System;
using AML.Editor.API;
using AML.Editor.API.Commanding;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// The editor's side of the add-in API (001): the main view model creates the AMLEditor, answers
    /// its open and close commands with its own load and unload; ActiveDocument follows every load,
    /// new document and unload (DocumentLoadActions).
    /// </summary>
    public partial class MainViewModel
    {
        /// <summary>
        /// The API object that add-ins use.
        /// </summary>
        public AMLEditor EditorApi { get; private set; }

        private void InitializeEditorApi()
        {
            EditorApi = new AMLEditor();
            AMLEditor.CommandInvocation += OnEditorApiCommand;
        }

        private void OnEditorApiCommand(object sender, CommandExecutionEventArgs e)
        {
            // The API raises its commands for the current application; an earlier host leaves them.
            if (!(e is AMLEditorCommandExecutedEventArgs command) || sender != EditorApi)
            {
                return;
            }

            var path = command.CommandArgument as string;
            var document = command.Comand == AMLEditorComandType.OpenDocument ? new AMLDocument(path) : EditorApi.ActiveDocument;

            // An add-in may veto the command before anything happens.
            if (EditorApi.CancelExecution(new AMLEditorCommandExecutingEventArgs(command.Comand, path, document)))
            {
                return;
            }

            switch (command.Comand)
            {
                case AMLEditorComandType.OpenDocument:
                    if (!UnloadFile(out _, false, true))
                    {
                        return;
                    }

                    if (document.IsAMLContainer)
                    {
                        LoadContainer(path, false);
                    }
                    else
                    {
                        Load(path, true, false);
                    }

                    break;
                case AMLEditorComandType.CloseDocument:
                    if (!UnloadFile(out _, false, true))
                    {
                        return;
                    }

                    break;
            }

            command.Document = EditorApi.ActiveDocument;
            EditorApi.EndExecution(command);
        }
    }
}
