// Namespaces (and one type) that the first commit's using lines name and that no file fills:
// they stand empty so the using lines bind; nothing in them is called.
namespace DacrReportTool { }
namespace InspectWPPI { }
namespace Put.PublicSafety.Data.Network { }
namespace Fenrevel.Core.AssemblySupport { }
namespace Fenrevel.Core.Common { }
namespace Fenrevel.Core.Windows { }
namespace Fenrevel.DacrReportTool.Classes { }
namespace Fenrevel.DacrReportTool.Enums { }
namespace Fenrevel.DacrReportTool.WPF { }
namespace Fenrevel.Rpt { }
namespace Fenrevel.Wpf.Core { }
namespace RallaVel.Behavior { }
namespace RallaVel.FormOptions { }
namespace RallaVel.Gui { }
namespace RallaVel.ViewModels.BuildingsTab { }
namespace RallaVel.ViewModels.EcsAppTab { }

namespace RallaVel
{
    internal static class PDOmicrolynx_idnet_panel { }
}
