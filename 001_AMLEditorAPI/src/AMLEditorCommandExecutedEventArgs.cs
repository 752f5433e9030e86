/*
 * Carries a command's kind, its argument and the affected document. The same type carries open and
 * close requests through CommandInvocation, where Document starts null and may be set internally.
 */
using AML.Editor.API.Commanding;

namespace AML.Editor.API
{
    public class AMLEditorCommandExecutedEventArgs : CommandExecutionEventArgs
    {
        internal AMLEditorCommandExecutedEventArgs(AMLEditorComandType comand, object commandArgument, AMLDocument document)
        {
            Comand = comand;
            CommandArgument = commandArgument;
            Document = document;
        }

        public AMLEditorComandType Comand { get; }
        public object CommandArgument { get; }
        public AMLDocument Document { get; internal set; }
    }
}
