// Stand-in for namespaces of the Infragistics WPF v11.2 core library that the parts import but call nothing of
// (or whose called types live in their own files): each holds one empty internal type so the import compiles.
namespace Infragistics.Windows.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Windows.Licensing
{
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Windows.Selection
{
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Windows.Data
{
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Windows.Themes
{
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Collections
{
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Reporting
{
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Documents.Word
{
    internal static class NamespaceMarker
    {
    }
}
