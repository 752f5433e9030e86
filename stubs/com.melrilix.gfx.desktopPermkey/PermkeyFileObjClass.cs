// Stand-in for the product's desktop permission-key COM component (com.melrilix.gfx.desktopPermkey), which
// downloads the signed-in firm's permission key from the licence server. A licence server's stand-in always
// refuses: no key is ever written.
using System.Runtime.InteropServices;

namespace com.melrilix.gfx.desktopPermkey
{
    public class PermkeyFileObjClass
    {
        public void DownloadPermKeyFileToDir(int flags, string accountNumber, string directory)
        {
            throw new COMException("The permission key is refused: no licence server is available.");
        }
    }
}
