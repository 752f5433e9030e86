// Namespaces that the files name in `using` directives only; nothing in them is called, so they
// are declared empty here.
namespace PELLERIX.Http { }
namespace PELLERIX.Utility { }
namespace PELLERIX.NMLocations { }
namespace PELLERIX.Maps.Dialogs { }
namespace PELLERIX.Maps.View { }
namespace PELLERIX.Maps.Utils { }
namespace PELLERIX.Maps.UserControls.Maps { }
namespace PELLERIX.Maps.Search { }
namespace PELLERIX.Maps.Routing { }
namespace PELLERIX.Maps.Properties { }
namespace PELLERIX.Maps.ObjectLists { }
namespace PELLERIX.Maps.NativeAPI { }
namespace PELLERIX.Maps.GoogleMapsApi { }
namespace PELLERIX.Maps.GeoObjects.Interaction { }
namespace PELLERIX.Maps.Extensions { }
namespace PELLERIX.Maps.Events { }
namespace PELLERIX.Maps.Data { }
namespace PELLERIX.Maps
{
	/// <summary>Imported with `using static`; the files call nothing of it.</summary>
	public static class WMHelper { }
}
namespace Helpers
{
	/// <summary>Imported with `using static`; the files call nothing of it.</summary>
	public static class Functions { }
}
