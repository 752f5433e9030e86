// Namespaces that the editor's files name in their usings. An empty declaration here lets a using
// stand where the file calls no type of that namespace; the types the code does call stand beside
// their users (the editor's own) or in the stand-ins under stubs/ (the engine's, toolkit's and
// plug-in contracts').
namespace Aml.Editor.Extensions { }
namespace Aml.Editor.Tools { }
namespace Aml.Editor.Tools.Events { }
namespace AML.Editor.Logger { }
namespace Aml.Editor.Resources { }
namespace Aml.Editor.Resources.CustomControls { }
namespace Aml.Editor.Services { }
namespace Aml.Editor.Services.Interfaces { }
namespace Aml.Editor.EventManager.Base { }
namespace Aml.Editor.EventManager.Events { }
namespace Aml.Editor.EventManager.Events.User { }
namespace Aml.Editor.EventManager.Events.Update { }
namespace Aml.Editor.EventManager.Events.Navigation { }
namespace Aml.Editor.EventManager.Events.File { }
namespace Aml.Editor.Models { }
namespace Aml.Editor.Controls { }
namespace Aml.Editor.Updater.Util { }
namespace Aml.Editor.ViewModels.Commands { }
namespace Aml.Editor.ViewModels.Actions { }
namespace Aml.Engine.AmlObjects.Extensions { }
namespace Aml.Engine.AmlLibraries { }
namespace Aml.Engine.Environment { }
namespace Aml.Engine.Logger { }
namespace Aml.Engine.Resources { }
namespace Aml.Engine.AutomationComponents { }
namespace Aml.Engine.Extensions { }
namespace Aml.Engine.PLCopen.Extensions { }
namespace Aml.Editor.Plugin.Contracts.Extensions { }
namespace Aml.Editor.Plugin.Contracts.Application { }
namespace Aml.Editor.Plugin.Contracts.FileDataProvider { }
namespace Aml.Editor.Plugin.Contracts.Toolbox { }
namespace Aml.Editor.Plugin.Contracts.UI.MenuItem { }
namespace Aml.Editor.Plugin.Contracts.UI.MenuItem.Context { }
namespace Aml.Editor.Plugin.Contract { }
namespace Aml.Editor.Plugin.CAEX { }
namespace Aml.Editor.Plugin.Common { }
namespace Aml.Toolkit.Utils.Extensions { }
