/*
 * Acts as the editor's single entry point. The constructor publishes the instance through the
 * static AMLApplication. Open and close calls are relayed as requests through the static
 * CommandInvocation event. CancelExecution and EndExecution let internal code raise the public
 * before and after events. ActiveDocument raises its change event only when the document really
 * changes.
 */
using AML.Editor.API.Commanding;

namespace AML.Editor.API
{
    public class AMLEditor
    {
        private AMLDocument _activeDocument;

        public delegate void AMLEditorCommandExecutedEventHandler(object sender, AMLEditorCommandExecutedEventArgs e);
        public event AMLEditorCommandExecutedEventHandler CommandExecuted;

        public delegate void AMLEditorCommandExecutingEventHandler(object sender, AMLEditorCommandExecutingEventArgs e);
        public event AMLEditorCommandExecutingEventHandler CommandExecuting;

        /// <summary>
        /// Runs every CommandExecuting handler on one shared args object and only then reads
        /// Cancel, so a later handler can clear a veto an earlier one set.
        /// </summary>
        internal bool CancelExecution(AMLEditorCommandExecutingEventArgs args)
        {
            CommandExecuting?.Invoke(this, args);
            return args.Cancel;
        }

        internal void EndExecution(AMLEditorCommandExecutedEventArgs args)
        {
            CommandExecuted?.Invoke(this, args);
        }

        internal delegate void CommandInvocationEventHandler(object sender, CommandExecutionEventArgs e);
        internal static event CommandInvocationEventHandler CommandInvocation;

        /// <summary>
        /// Does nothing when CommandInvocation has no subscriber. The path travels as
        /// CommandArgument, Document stays null, and the sender is AMLApplication, not necessarily
        /// this instance.
        /// </summary>
        public void OpenAMLDocument(string filePath)
        {
            CommandInvocation?.Invoke(AMLApplication, new AMLEditorCommandExecutedEventArgs(AMLEditorComandType.OpenDocument, filePath, null));
        }
        public void CloseActiveDocument()
        {
            CommandInvocation?.Invoke(AMLApplication, new AMLEditorCommandExecutedEventArgs(AMLEditorComandType.CloseDocument, null, null));
        }

        public delegate void ActiveDocumentChangedEventHandler(object sender, ActiveDocumentChangedEventArgs e);
        public event ActiveDocumentChangedEventHandler ActiveDocumentChanged;

        public AMLEditorSettings Settings { get; internal set; }
        public AMLDocument ActiveDocument
        {
            get => _activeDocument;
            internal set
            {
                // Compares references, so reassigning the same instance raises nothing, while
                // assigning null raises the event with a null document.
                if (_activeDocument != value)
                {
                    _activeDocument = value;
                    ActiveDocumentChanged?.Invoke(this, new ActiveDocumentChangedEventArgs(value));
                }
            }
        }

        public static AMLEditor AMLApplication { get; private set; }
        /// <summary>
        /// Each construction overwrites AMLApplication, so it always refers to the most recently
        /// created editor.
        /// </summary>
        internal AMLEditor()
        {
            Settings = new AMLEditorSettings();
            AMLApplication = this;
        }

    }
}
