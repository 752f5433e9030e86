using System;
using System.IO;
using Xunit;

namespace MELRILIX.CommonUIFramework.Controls.PDFHelper.Tests
{
    public class NiXPSHelperTests
    {
        // The conversion fails here (no native NiXPS.dll, no kernel32 loader under Mono, no "MELRILIX Synelio"
        // printer); an .xps left in the output folder by an earlier run must not make it report success.
        [Fact]
        public void StaleOutputFromAnEarlierRunDoesNotReportSuccess()
        {
            string input = Path.Combine(Path.GetTempPath(), "stale-" + Guid.NewGuid().ToString("N") + ".docx");
            string outputFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"ELDETEC\NiXPS", Path.GetFileNameWithoutExtension(input) + ".xps");
            string folder = Path.GetDirectoryName(outputFile);
            bool hadFolder = Directory.Exists(folder);
            Directory.CreateDirectory(folder);
            File.WriteAllText(outputFile, "from an earlier run");
            bool result = false;
            try
            {
                Record.Exception(() => result = NiXPSHelper.ConvertAnyDocumentFormatToXps(input, out _));
                Assert.False(result);
                Assert.False(File.Exists(outputFile));
            }
            finally
            {
                File.Delete(outputFile);
                if (!hadFolder) Directory.Delete(folder);
            }
        }
    }
}
