/*
 * Looks up localized text for a message key in a resource assembly kept in the same folder as the
 * executing assembly. The ResourceManager is created on first call and reused after that, and a
 * key with no entry comes back unchanged.
 */
using System.Resources;
using System.Reflection;
using System.IO;

namespace Melrilix.ProSystemFx.Common
{
	public sealed class PermissionResourceManager
	{
		public const string BaseName = "MELRILIX.Pfx.Security.Culture";
		public const string SatelliteAssemblyName = BaseName + ".resources" + ".dll";

		private static System.Resources.ResourceManager m_resourceManager;
		private PermissionResourceManager()
		{
		}

		public static string PfxPermissionResource(string errMessage)
		{
			if( m_resourceManager == null )
			{
				string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

				// Assembly.LoadFrom throws if the file is absent; the field then stays null, so
				// the next call tries again.
				m_resourceManager = new System.Resources.ResourceManager(BaseName,
					Assembly.LoadFrom(Path.Combine(path, SatelliteAssemblyName)));
			}

			string message = m_resourceManager.GetString(errMessage);
			if( message == null )
				return errMessage;
			else
				return message;
		}
	}
}
