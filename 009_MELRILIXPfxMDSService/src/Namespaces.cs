// Namespaces that the files import and that hold no type the files use.
namespace MELRILIX.Pfx.MDS.Impl.Application { }
namespace MELRILIX.Pfx.MDS.DataContracts.Common.Contracts { }
namespace MELRILIX.Pfx.MDS.Service.DataContract.Parameters { }
namespace MELRILIX.Pfx.MDS.Service.Entity { }
namespace MELRILIX.Pfx.MDS.Service.Faults { }
namespace MELRILIX.Pfx.MDS.BusinessEntities { }
