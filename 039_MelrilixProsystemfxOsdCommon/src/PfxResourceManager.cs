/*
 * Singleton wrapper over the assembly's Messages resource that looks up message text by name,
 * falling back to the name itself.
 */
using System.Reflection;
using System.Resources;

namespace Melrilix.Prosystemfx.Osd.Common
{
    public class PfxResourceManager
    {
        private PfxResourceManager()
        {
        }

        static PfxResourceManager resourceManager;
        static ResourceManager commonResourceManager;

        public static PfxResourceManager Instance()
        {
            if (resourceManager == null)
            {
                commonResourceManager = new ResourceManager("Melrilix.Prosystemfx.Osd.Common.Resource.Messages", Assembly.GetExecutingAssembly());

                resourceManager = new PfxResourceManager();
            }

            return resourceManager;
        }

        public string GetString(string name, ServiceName serviceName)
        {
            // ResourceManager.GetString uses the current UI culture; a missing key yields null,
            // which is replaced by the key, so GetString("1016") returns "1016" when no such
            // resource exists.
            string result = commonResourceManager.GetString(name);
            
            if (result == null)
            {
                return name;
            }

            return result;
        }


    }
}
