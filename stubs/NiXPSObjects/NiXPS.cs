// Stand-in for the NiXPS SDK's .NET wrapper (NiXPSObjects), an XPS renderer and converter over the native
// NiXPS.dll, which is not served. Only what 044 NiXPSHelper calls. It renders and prints nothing: the library
// accepts no licence key, so a package is never read, and printing needs a Windows printer driver.
using System;
using System.Collections.Generic;

namespace NiXPSObjects
{
    public static class NiXPS
    {
        public static void NOLibrary_Initialize(byte[] licenseKey)
        {
            throw new InvalidOperationException("NiXPS: the licence key is not accepted.");
        }
    }

    public class NOProgressReporter
    {
    }

    public class NOOptions
    {
        private readonly Dictionary<string, string> options = new Dictionary<string, string>();

        public void setOption(string name, string value)
        {
            options[name] = value;
        }
    }

    public class NOPackage
    {
        private NOPackage()
        {
        }

        public static NOPackage readPackageFromFile(string fileName)
        {
            throw new InvalidOperationException("NiXPS: the library is not initialised.");
        }

        public static void destroyPackage(ref NOPackage package)
        {
            package = null;
        }

        public void exportToPDF(string fileName, NOProgressReporter progress)
        {
            throw new NotSupportedException("NiXPS: no renderer here.");
        }

        public void exportToPDFWithOptions(string fileName, NOProgressReporter progress, NOOptions options)
        {
            throw new NotSupportedException("NiXPS: no renderer here.");
        }
    }

    public static class NOUtility
    {
        public static void convertToXPSViaPrinter(string inputFile, string outputFile, string printerName, string portName, int timeoutSeconds)
        {
            throw new PlatformNotSupportedException("NiXPS: printing needs the Windows printer '" + printerName + "'.");
        }
    }
}
