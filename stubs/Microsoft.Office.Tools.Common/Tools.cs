// Stand-in for the Visual Studio Tools for Office runtime (Microsoft.Office.Tools, .Ribbon, .Word), which needs Office
// and is not served: plain types that the add-in host hands to the framework (029) and its modules. They hold nothing
// of Office's; the host that creates the real ones is not here.
using System.Collections.Generic;

namespace Microsoft.Office.Tools
{
    /// <summary>The task panes of an add-in, handed to each module by the host.</summary>
    public class CustomTaskPaneCollection
    {
    }

    /// <summary>The smart tags of an add-in, handed to each module by the host.</summary>
    public class SmartTagCollection
    {
    }

    /// <summary>The host's factory for VSTO host items.</summary>
    public interface Factory
    {
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    /// <summary>A control or group of a designer ribbon.</summary>
    public class RibbonComponent
    {
        public string Name { get; set; }
    }

    /// <summary>A designer ribbon; it keeps its components by name in the private field "components".</summary>
    public class OfficeRibbon
    {
        private Dictionary<string, RibbonComponent> components = new Dictionary<string, RibbonComponent>();
    }
}

namespace Microsoft.Office.Tools.Word
{
    /// <summary>The VSTO host item of a Word document; Shutdown is raised when Word has closed the document.</summary>
    public interface Document
    {
        string Name { get; }
        event System.EventHandler Shutdown;
    }

    /// <summary>The host's factory of Word host items.</summary>
    public interface Factory : Microsoft.Office.Tools.Factory
    {
        Document GetVstoObject(Microsoft.Office.Interop.Word.Document document);
    }
}
