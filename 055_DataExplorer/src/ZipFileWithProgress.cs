/*
 * Extracts a zip archive into a directory, or builds one from a directory tree, reporting progress
 * as a fraction of total uncompressed bytes. Each method wraps the file-side stream in
 * IO.ProgressStream with p2, a Progress<int> whose handler adds each reported count to bytesSoFar
 * and reports bytesSoFar / total to the caller. Cancellation is checked before each entry and
 * passed into each copy. A cancelled copy returns quietly, leaving already written files in place.
 */
namespace DataExplorer
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

public static class ZipFileWithProgress
    {
        public static async Task UnzipAsync(string sourceArchiveFileName, string destinationDirectoryName, IProgress<double> progress, CancellationTokenSource tokenSource)
        {
            using (ZipArchive archive = ZipFile.Open(sourceArchiveFileName, ZipArchiveMode.Read)) 
            {
                // The denominator is the sum of uncompressed entry lengths, so progress tracks the
                // bytes written to disk.
                double total = archive.Entries.Sum(e => e.Length);
                long bytesSoFar = 0;
                var p2 = new Progress<int>((i) => {
                    bytesSoFar += i;
                    progress.Report(bytesSoFar / total);
                });

                // Appending "." and adding a trailing separator lets the prefix test reject
                // sibling folders: with a root of "out\", a path under "out2" no longer matches.
                string destinationRoot = Path.GetFullPath(Path.Combine(destinationDirectoryName, "."));
                if (!destinationRoot.EndsWith(Path.DirectorySeparatorChar.ToString()) && !destinationRoot.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                {
                    destinationRoot += Path.DirectorySeparatorChar;
                }

                foreach (var entry in archive.Entries) 
                {
                    if (tokenSource.IsCancellationRequested) break;
                    string fileDestinationPath = Path.GetFullPath(Path.Combine(new string[] { destinationDirectoryName, entry.FullName }));

                    // An entry such as "../x.txt" resolves outside the root. It throws here,
                    // ending the extraction, and files already extracted are kept.
                    if (!fileDestinationPath.StartsWith(destinationRoot, StringComparison.Ordinal))
                    {
                        throw new IOException($"Archive entry '{entry.FullName}' would be extracted outside of the destination directory.");
                    }

                    string fileDestinationFolder = Path.GetDirectoryName(fileDestinationPath);

                    // GetDirectoryName yields null only for a root path.
                    if (fileDestinationFolder == null) continue;

                    Directory.CreateDirectory(fileDestinationFolder);

                    // Entries with an empty Name are directory entries. Their folder was just
                    // created and there is no content to write.
                    if (entry.Name == string.Empty) continue;

                    using (Stream archiveStream = entry.Open(), fileStream = File.Create(fileDestinationPath), p1_1 = new IO.ProgressStream(fileStream, p2))
                    {
                        try
                        {
                            await archiveStream.CopyToAsync(p1_1, 81920, tokenSource.Token);
                            // The timestamp is set after the copy, converting the entry's offset
                            // time to local time.
                            File.SetLastWriteTime(fileDestinationPath, entry.LastWriteTime.LocalDateTime);
                        }
                        catch (TaskCanceledException)
                        {
                            return;
                        }
                    }
                }
            }
        }

        public static async Task ZipAsync(string sourceDirectoryName, string destinationArchiveFileName, IProgress<double> progress, CancellationTokenSource tokenSource)
        {
            using (ZipArchive archive = ZipFile.Open(destinationArchiveFileName, ZipArchiveMode.Create)) 
            {
                // The path is normalised so the Substring below strips it cleanly: source C:\data
                // and file C:\data\sub\a.txt give the entry name "sub\a.txt".
                sourceDirectoryName = Path.GetFullPath(sourceDirectoryName);
                var info = new DirectoryInfo(sourceDirectoryName);
                // Only files are enumerated, so empty directories are not stored.
                FileInfo[] files = info.GetFiles("*", SearchOption.AllDirectories);

                double total = files.Sum(f => f.Length);
                long bytesSoFar = 0;
                var p2 = new Progress<int>((i) => {
                    bytesSoFar += i;
                    progress.Report(bytesSoFar / total);
                });

                foreach (var file in files) 
                {
                    if (tokenSource.IsCancellationRequested) break;

                    string fileName = file.FullName.Substring(sourceDirectoryName.Length + 1);

                    ZipArchiveEntry entry = archive.CreateEntry(fileName);
                    entry.LastWriteTime = file.LastWriteTime;

                    using (Stream fileStream = File.OpenRead(file.FullName), entryStream = entry.Open(), p1_1 = new IO.ProgressStream(fileStream, p2))
                    {
                        try
                        {
                            // Here the progress stream wraps the reading side, so it counts bytes
                            // read from the source file.
                            await p1_1.CopyToAsync(entryStream, 81920, tokenSource.Token);
                        }
                        catch (TaskCanceledException)
                        {
                            return;
                        }
                    }
                }
            }
        }
    }
}
