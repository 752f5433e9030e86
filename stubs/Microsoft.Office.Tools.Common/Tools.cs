// Stand-in for the Visual Studio Tools for Office runtime (Microsoft.Office.Tools, .Ribbon, .Word), which needs Office
// and is not served: plain types that the add-in host hands to the framework (029) and its modules, and the base of
// the add-in's start-up class (029's PfxOfficeAddIn). They hold nothing of Office's; the host that creates the real
// ones is not here.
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

    /// <summary>
    /// The base of an add-in's start-up class. Office's add-in runtime creates that class with its factory and the Office
    /// application, calls Initialize, then asks it for its ribbon object (CreateRibbonExtensibilityObject); OnShutdown
    /// when the application unloads it.
    /// </summary>
    public abstract class AddInBase
    {
        protected AddInBase(Factory factory, object application)
        {
            Factory = factory;
            Application = application;
            CustomTaskPanes = new CustomTaskPaneCollection();
            VstoSmartTags = new SmartTagCollection();
        }

        public Factory Factory { get; private set; }

        public object Application { get; private set; }

        public CustomTaskPaneCollection CustomTaskPanes { get; private set; }

        public SmartTagCollection VstoSmartTags { get; private set; }

        public virtual void Initialize()
        {
        }

        public virtual Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return null;
        }

        public virtual void OnShutdown()
        {
        }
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
