/*
 * Names the two editor commands, numbered from one so zero matches neither.
 */
namespace AML.Editor.API
{
    public enum AMLEditorComandType
    {
        OpenDocument = 1,
        CloseDocument = 2
    }
}
