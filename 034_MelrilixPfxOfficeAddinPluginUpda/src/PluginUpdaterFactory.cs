using Melrilix.Pfx.OfficeAddin.PluginUpdaterService.OfficePluginProxy;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService
{
    public class PluginUpdaterFactory
    {
        public static IPluginUpdater GetPluginUpdater(string appType)
        {
            if (appType == OfficePluginProxy.AppType.AdobeAcrobat.ToString())
            {
                return new AdobeAcrobatUpdater();
            }

            return new MsOfficeUpdater();
        }
    }
}
