// Stand-in for the VSTO runtime's trust API (Microsoft.VisualStudio.Tools.Office.Runtime.Security), which is not served:
// the user inclusion list of trusted add-in manifests, kept as one key per entry (values Url and PublicKey) under the
// current user's VSTO\Security\Inclusion registry key, as the runtime reads it.
using System;
using Microsoft.Win32;

namespace Microsoft.VisualStudio.Tools.Office.Runtime.Security
{
    /// <summary>A trusted deployment manifest and the public key it is signed with.</summary>
    public class AddInSecurityEntry
    {
        public AddInSecurityEntry(Uri manifestLocation, string publicKey)
        {
            if (manifestLocation == null) throw new ArgumentNullException("manifestLocation");
            if (string.IsNullOrEmpty(publicKey)) throw new ArgumentNullException("publicKey");
            ManifestLocation = manifestLocation;
            PublicKey = publicKey;
        }

        public Uri ManifestLocation { get; private set; }

        public string PublicKey { get; private set; }
    }

    /// <summary>The current user's list of trusted add-in manifests.</summary>
    public static class UserInclusionList
    {
        private const string InclusionKey = @"Software\Microsoft\VSTO\Security\Inclusion";

        public static void Add(AddInSecurityEntry entry)
        {
            Remove(entry.ManifestLocation);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(InclusionKey + "\\" + Guid.NewGuid().ToString("B")))
            {
                key.SetValue("Url", entry.ManifestLocation.ToString());
                key.SetValue("PublicKey", entry.PublicKey);
            }
        }

        public static void Remove(Uri manifestLocation)
        {
            using (RegistryKey list = Registry.CurrentUser.OpenSubKey(InclusionKey, true))
            {
                if (list == null) return;
                foreach (string name in list.GetSubKeyNames())
                {
                    using (RegistryKey key = list.OpenSubKey(name))
                    {
                        if (!string.Equals(key.GetValue("Url") as string, manifestLocation.ToString(), StringComparison.OrdinalIgnoreCase)) continue;
                    }
                    list.DeleteSubKeyTree(name);
                }
            }
        }
    }
}
