/*
 * Describes a command about to run. Handlers inspect its kind, argument and document, and setting
 * the inherited Cancel flag makes CancelExecution report the command as vetoed.
 */
using AML.Editor.API.Commanding;

namespace AML.Editor.API
{
    public class AMLEditorCommandExecutingEventArgs : CancellableEventArgs
    {
        internal AMLEditorCommandExecutingEventArgs(AMLEditorComandType comand, object commandArgument, AMLDocument document)
        {
            Comand = comand;
            CommandArgument = commandArgument;
            Document = document;
        }

        public AMLEditorComandType Comand { get; }
        public object CommandArgument { get; }
        public AMLDocument Document { get; }
    }
}
