// Namespaces that the files of 063 import but that hold none of the types they use. They stand here,
// empty, so the usings stay as they are.
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.IUManager { }
namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon.SyncService { }
