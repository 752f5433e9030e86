// Namespaces that the files name only in using directives; nothing of theirs is used.
namespace MELRILIX.InstallDepot.Common.Installers { }
namespace MELRILIX.InstallDepot.Common.ServiceSupport.DeploymentManager { }
namespace Melrilix.Pfx.BusinessEntities { }
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Common { }
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.IUManager { }
