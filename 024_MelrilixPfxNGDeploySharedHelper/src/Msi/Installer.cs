using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WindowsInstaller
{
    /// <summary>The Windows Installer automation object (ProgID WindowsInstaller.Installer).</summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("000C1090-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Installer
    {
        /// <summary>The patch's metadata as XML (MsiExtractPatchXMLData).</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExtractPatchXMLData([MarshalAs(UnmanagedType.BStr), In] string PatchPath);
    }
}
