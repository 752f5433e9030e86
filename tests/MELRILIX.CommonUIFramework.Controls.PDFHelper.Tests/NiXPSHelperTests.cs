using System;
using System.IO;
using Xunit;

namespace MELRILIX.CommonUIFramework.Controls.PDFHelper.Tests
{
    public class NiXPSHelperTests
    {
        // An .xps left in the output folder by an earlier run is removed first, so it cannot pass for this run's
        // output; then the conversion stops at the native loader (Mono's kernel32 has no LoadLibrary), and that
        // failure reaches the caller.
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
            try
            {
                Assert.Throws<EntryPointNotFoundException>(() => NiXPSHelper.ConvertAnyDocumentFormatToXps(input, out _));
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
