// Namespaces that the files of 012 import but that hold none of the types they use (the generated proxies and
// helper libraries of the full product that these files call nothing from). They stand here, empty, so the
// usings stay as they are.
namespace Infrastructure.Constants.Enum { }
namespace Infrastructure.Data.Interfaces.ClientHealth { }
namespace LaunchDarkly.Client { }
namespace LaunchDarkly.Common { }
namespace MELRILIX.Pfx.MDS.Proxies { }
namespace Melrilix.Pfx.MDS.Proxies { }
namespace Melrilix.Pfx.Common.Proxy.ClientHealthServicesProxy { }
namespace Melrilix.Pfx.Common.Proxy.PerfLogging { }
namespace Melrilix.Pfx.Common.Proxy.SystemNotificationServiceProxy { }
namespace Melrilix.Pfx.NGDeploy.Client.Common.Enums { }
namespace Melrilix.Pfx.NGDeploy.Client.Common.Helper.FileStreaming { }
namespace Melrilix.Pfx.NGDeploy.Client.Common.Helpers { }
namespace Melrilix.Pfx.NGDeploy.Client.Common.PerfLogging { }
namespace Melrilix.Pfx.NGDeploy.Client.Enitities.OSDStateModels { }
namespace Melrilix.Pfx.NGDeploy.Client.ExceptionHandler { }
namespace Melrilix.Pfx.NGDeploy.Client.Resources.Converters { }
namespace Melrilix.Pfx.NGDeploy.Client.Services.Helper { }
namespace Melrilix.Pfx.NGDeploy.Shared.Enums { }
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.AutoUpdate { }
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientServices { }
namespace Melrilix.Prosystemfx.Common.Core.Helper { }
namespace Melrilix.Prosystemfx.Common.Service { }
namespace Melrilix.Prosystemfx.Osd.Common.Helper { }
namespace Melrilix.Prosystemfx.Osd.Proxy.O365APIEndpointService { }
namespace Microsoft.Practices.Prism.Modularity { }
namespace Microsoft.Practices.Prism.PubSubEvents { }
