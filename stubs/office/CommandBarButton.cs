// Stand-in for the Office core type library (office.dll, Microsoft.Office.Core): the command-bar button that 032's
// legacy menus add, with its Click event. Office itself is not here.
namespace Microsoft.Office.Core
{
    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public interface CommandBarButton : CommandBarControl
    {
        string Caption { get; set; }
        bool BeginGroup { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        MsoButtonState State { get; set; }

        event _CommandBarButtonEvents_ClickEventHandler Click;
    }

    public interface CommandBars : System.Collections.IEnumerable
    {
        CommandBar ActiveMenuBar { get; }
    }

    public enum MsoButtonState { msoButtonUp = 0, msoButtonDown = -1, msoButtonMixed = 2 }
}
