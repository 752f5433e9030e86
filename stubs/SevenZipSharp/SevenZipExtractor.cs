// Stand-in for SevenZipSharp's SevenZipExtractor (a wrapper over the native 7z.dll), which is not served.
// It unpacks the 7z archive through the served SharpCompress, keeping the folders inside the archive.
using System.IO;
using SharpCompress.Archives;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Common;

namespace SevenZip
{
    public sealed class SevenZipExtractor
    {
        private readonly Stream archiveStream;

        public SevenZipExtractor(Stream archiveStream)
        {
            this.archiveStream = archiveStream;
        }

        public void ExtractArchive(string directory)
        {
            using (var archive = SevenZipArchive.Open(archiveStream))
            {
                archive.WriteToDirectory(directory, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
            }
        }
    }
}
