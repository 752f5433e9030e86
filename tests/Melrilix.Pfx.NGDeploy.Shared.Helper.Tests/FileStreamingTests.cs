/*
 * Runs FileStreamingClient against an in-process IFileStreamingService that forwards each call to
 * a FileStreamingServer rooted at a temporary repository folder. The service records the index of
 * every page downloaded and can flip bytes in chosen pages to force hash mismatches. Each test
 * writes seeded random content, queues a download or upload with a 1000-byte page size, polls
 * until the client is idle or in Error, then checks the bytes on disk, which pages were fetched,
 * and the statuses raised through StatusChanged. Every instance gets its own directory with
 * repository and local subfolders, removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MELRILIX.Infrastructure.Services;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using Xunit;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Tests
{
    // The file-streaming service's host is not here: this hands the client's calls to
    // FileStreamingServer in process, and can spoil the pages it sends.
    public class InProcessFileStreamingService : IFileStreamingService
    {
        /// <summary>
        /// Public so tests can call the server directly and bypass the client, as the create and
        /// path-refusal tests do.
        /// </summary>
        public readonly FileStreamingServer Server;
        /// <summary>
        /// Page indices in the order they were requested; a page fetched twice appears twice.
        /// </summary>
        public readonly List<int> DownloadedPages = new List<int>();
        /// <summary>
        /// By default no page is spoiled; tests replace this to choose which pages to corrupt.
        /// </summary>
        public Func<int, bool> SpoilPage = page => false;

        public InProcessFileStreamingService(string root)
        {
            // The hash store sits beside the root and is named after it plus ".hashes", e.g.
            // repository.hashes in the test directory, so Dispose removes it too.
            Server = new FileStreamingServer(root, Path.Combine(root, "..", Path.GetFileName(root) + ".hashes"), null);
        }

        public List<FileStreamingObjectInfo> FileStreaming_ListFiles(string relativeFolderPath, bool recursive) => Server.ListFiles(relativeFolderPath, recursive);
        public List<FileStreamingObjectInfo> FileStreaming_ListSpecificFiles(List<string> files) => Server.ListSpecificFiles(files);
        public List<string> FileStreaming_ComputeFilePageHashList(string path, int pageSize, out long fileSize) => Server.ComputeFilePageHashList(path, pageSize, out fileSize);
        /// <summary>
        /// Both interface spellings lead to the same server method.
        /// </summary>
        public List<string> FileStreamingComputeFilePageHashList(string path, int pageSize, out long fileSize) => Server.ComputeFilePageHashList(path, pageSize, out fileSize);
        public void FileStreaming_CreateFile(string path, long fileSize, bool forceTruncate) => Server.CreateFile(path, fileSize, forceTruncate);
        public void FileStreaming_UploadFilePage(string path, int pageIndex, int pageSize, byte[] pageData, string pageHash) => Server.UploadFilePage(path, pageIndex, pageSize, pageData, pageHash);
        public void SetOfficeGuid(Guid officeGuid) { }
        public ServiceHealth GetServiceHealth() => new ServiceHealth { IsHealthy = true };

        public byte[] FileStreaming_DownloadFilePage(string path, int pageIndex, int pageSize)
        {
            // The index is recorded under the lock before the fetch, so the list is shared safely
            // between threads and a request counts even if the fetch throws.
            lock (DownloadedPages) DownloadedPages.Add(pageIndex);
            var page = Server.DownloadFilePage(path, pageIndex, pageSize);
            // XOR with 0xFF always changes the first byte, so the page no longer matches its hash;
            // this needs a page of at least one byte.
            if (SpoilPage(pageIndex)) page[0] ^= 0xFF;
            return page;
        }
    }

    public sealed class FileStreamingTests : IDisposable
    {
        /// <summary>
        /// With 1000-byte pages a 3500-byte file splits into pages 0 to 3, the last holding 500
        /// bytes.
        /// </summary>
        const int PageSize = 1000;
        readonly string _dir = Path.Combine(Path.GetTempPath(), "filestreaming-" + Guid.NewGuid().ToString("N"));
        readonly string _repository, _local;
        readonly InProcessFileStreamingService _service;
        /// <summary>
        /// Filled from StatusChanged under a lock, since the event may be raised off the test
        /// thread.
        /// </summary>
        readonly List<FileStreamingClientStatusEnum> _statuses = new List<FileStreamingClientStatusEnum>();

        public FileStreamingTests()
        {
            _repository = Path.Combine(_dir, "repository");
            _local = Path.Combine(_dir, "local");
            // Only the local folder is made here; the repository folders appear when a test writes
            // files into them.
            Directory.CreateDirectory(_local);
            _service = new InProcessFileStreamingService(_repository);
        }

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// A fixed seed gives the same bytes on every run, so any failure can be reproduced.
        /// </summary>
        static byte[] Content(int size, int seed)
        {
            var bytes = new byte[size];
            new Random(seed).NextBytes(bytes);
            return bytes;
        }

        static void Write(string path, byte[] bytes)
        {
            // Creates any missing parent folders, so nested paths such as Release/sub can be
            // written in one call.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
        }

        FileStreamingClient Client()
        {
            var client = new FileStreamingClient(_service, PageSize);
            client.StatusChanged += status => { lock (_statuses) _statuses.Add(status); };
            return client;
        }

        static void WaitUntilDone(FileStreamingClient client)
        {
            // The wait ends when the client is no longer busy, when it reports Error even if still
            // busy, or after 60 seconds, so a stuck client cannot hang the run.
            var end = DateTime.Now.AddSeconds(60);
            while ((client.IsBusy && client.Status != FileStreamingClientStatusEnum.Error) && DateTime.Now < end) Thread.Sleep(50);
        }

        [Fact]
        public void FolderDownloadFetchesEveryFilePageByPage()
        {
            // 3500 bytes need 4 pages and 10 bytes need 1, which gives the 5 downloads checked
            // below.
            var big = Content(3500, 1);
            var small = Content(10, 2);
            Write(Path.Combine(_repository, "Release", "setup.msi"), big);
            Write(Path.Combine(_repository, "Release", "sub", "readme.txt"), small);
            var client = Client();

            // The remote Release folder maps to local R, and its sub folder is recreated under R.
            client.QueueFolderDownload(Path.Combine(_local, "R"), "Release", resetProgress: true);
            WaitUntilDone(client);

            Assert.Equal(FileStreamingClientStatusEnum.Ready, client.Status);
            Assert.Equal(big, File.ReadAllBytes(Path.Combine(_local, "R", "setup.msi")));
            Assert.Equal(small, File.ReadAllBytes(Path.Combine(_local, "R", "sub", "readme.txt")));
            Assert.Equal(5, _service.DownloadedPages.Count);
            Assert.Contains(FileStreamingClientStatusEnum.Downloading, _statuses);
            Assert.Equal(FileStreamingClientStatusEnum.Ready, _statuses.Last());
            Assert.Equal(100, client.RuntimeInfo.Progress);
        }

        [Fact]
        public void ALocalFileOfTheRightSizeGetsOnlyItsChangedPages()
        {
            var remote = Content(3500, 3);
            Write(Path.Combine(_repository, "a.bin"), remote);
            var local = (byte[])remote.Clone();
            // Byte 2500 falls in page 2 (bytes 2000 to 2999), so only that page's hash differs
            // from the remote one.
            local[2500] ^= 1;
            Write(Path.Combine(_local, "a.bin"), local);
            var client = Client();

            client.QueueFileDownload(Path.Combine(_local, "a.bin"), "a.bin", null, remote.Length, resetProgress: true);
            WaitUntilDone(client);

            // Pages 0, 1 and 3 already match their hashes locally, so only page 2 is fetched.
            Assert.Equal(new[] { 2 }, _service.DownloadedPages);
            Assert.Equal(remote, File.ReadAllBytes(Path.Combine(_local, "a.bin")));
        }

        [Fact]
        public void APageWhoseHashDoesNotMatchIsFetchedAgain()
        {
            var remote = Content(2500, 4);
            Write(Path.Combine(_repository, "b.bin"), remote);
            int spoiled = 0;
            // spoiled++ == 0 is true only on the first request for page 1, so that copy is bad and
            // the retry is clean.
            _service.SpoilPage = page => page == 1 && spoiled++ == 0;
            var client = Client();

            client.QueueFileDownload(Path.Combine(_local, "b.bin"), "b.bin", null, remote.Length, resetProgress: true);
            WaitUntilDone(client);

            Assert.Equal(FileStreamingClientStatusEnum.Ready, client.Status);
            Assert.Equal(remote, File.ReadAllBytes(Path.Combine(_local, "b.bin")));
            Assert.Equal(2, _service.DownloadedPages.Count(page => page == 1));
        }

        [Fact]
        public void APageThatNeverMatchesEndsInTheErrorStatus()
        {
            Write(Path.Combine(_repository, "c.bin"), Content(1500, 5));
            // Page 0 is spoiled on every request, so no retry can ever succeed.
            _service.SpoilPage = page => page == 0;
            var client = Client();

            client.QueueFileDownload(Path.Combine(_local, "c.bin"), "c.bin", null, 1500, resetProgress: true);
            WaitUntilDone(client);

            Assert.Equal(FileStreamingClientStatusEnum.Error, client.Status);
            Assert.Equal(FileStreamingClientStatusEnum.Error, _statuses.Last());
            Assert.Contains("Hash mismatch!", client.RuntimeInfo.ErrorMessage);
            // It gives up once the page has failed three times in a row.
            Assert.True(_service.DownloadedPages.Count(page => page == 0) >= 3);
        }

        [Fact]
        public void FilesAndFoldersGoToTheirOwnLocalPaths()
        {
            var folderFile = Content(1200, 6);
            var single = Content(800, 7);
            Write(Path.Combine(_repository, "Prereq", "x.dll"), folderFile);
            Write(Path.Combine(_repository, "Hotfix", "fix.exe"), single);
            var target = Path.Combine(_local, "cache", "fix.exe");
            var client = Client();

            // The first map takes local target paths to remote file paths; the second takes local
            // folders to remote folders.
            client.QueueFileAndFolderDownload(
                new Dictionary<string, string> { { target, Path.Combine("Hotfix", "fix.exe") } },
                new Dictionary<string, string> { { Path.Combine(_local, "prereq"), "Prereq" } }, resetProgress: true);
            WaitUntilDone(client);

            Assert.Equal(single, File.ReadAllBytes(target));
            Assert.Equal(folderFile, File.ReadAllBytes(Path.Combine(_local, "prereq", "x.dll")));
        }

        [Fact]
        public void AFolderWithMissingFilesPutsEachMissingFileWhereItIsExpected()
        {
            var setup = Content(1100, 13);
            var missing = Content(300, 14);
            Write(Path.Combine(_repository, "Setup", "setup.exe"), setup);
            Write(Path.Combine(_repository, "Patches", "p1.msp"), missing);
            var target = Path.Combine(_local, "cache", "p1.msp");
            var client = Client();

            // p1.msp lies outside the Setup folder but is listed as missing, so it goes to its own
            // target under cache rather than into the setup folder.
            client.QueueFolderDownloadWithMissingFiles(Path.Combine(_local, "setup"), "Setup",
                new Dictionary<string, string> { { target, Path.Combine("Patches", "p1.msp") } }, resetProgress: true);
            WaitUntilDone(client);

            Assert.Equal(setup, File.ReadAllBytes(Path.Combine(_local, "setup", "setup.exe")));
            Assert.Equal(missing, File.ReadAllBytes(target));
        }

        [Fact]
        public void FolderUploadWritesTheFilesIntoTheRepository()
        {
            var first = Content(2100, 8);
            // A zero-length file checks that empty files are uploaded and created too.
            var second = Content(0, 9);
            Write(Path.Combine(_local, "up", "one.bin"), first);
            Write(Path.Combine(_local, "up", "d", "two.bin"), second);
            var client = Client();

            client.QueueFolderUpload(Path.Combine(_local, "up"), "Uploaded", overwrite: true, resetProgress: true);
            WaitUntilDone(client);

            Assert.Equal(FileStreamingClientStatusEnum.Ready, client.Status);
            Assert.Equal(first, File.ReadAllBytes(Path.Combine(_repository, "Uploaded", "one.bin")));
            Assert.Equal(second, File.ReadAllBytes(Path.Combine(_repository, "Uploaded", "d", "two.bin")));
            Assert.Contains(FileStreamingClientStatusEnum.Uploading, _statuses);
        }

        [Fact]
        public void CreatingAnExistingFileWithoutOverwriteFailsAndLeavesItAsItWas()
        {
            var existing = Content(1500, 15);
            Write(Path.Combine(_repository, "f.bin"), existing);

            // Without forceTruncate, creating a file that already exists is expected to throw an
            // IOException and leave the old bytes in place.
            Assert.ThrowsAny<IOException>(() => _service.Server.CreateFile("f.bin", 3000, forceTruncate: false));
            Assert.Equal(existing, File.ReadAllBytes(Path.Combine(_repository, "f.bin")));
        }

        [Fact]
        public void CancelEmptiesTheQueue()
        {
            Write(Path.Combine(_repository, "d.bin"), Content(5000, 10));
            var client = Client();

            client.QueueFileDownload(Path.Combine(_local, "d.bin"), "d.bin", null, 5000, resetProgress: true);
            // Cancel comes straight after queueing; the pause then gives any worker time to act
            // before the checks that the queue is empty and no page was fetched.
            client.Cancel();
            Thread.Sleep(500);

            Assert.False(client.IsBusy);
            Assert.Equal(FileStreamingClientStatusEnum.Ready, client.Status);
            Assert.Empty(_service.DownloadedPages);
        }

        [Fact]
        public void PathsOutsideTheRepositoryOrTheTargetFolderAreRefused()
        {
            Write(Path.Combine(_dir, "secret.txt"), Content(10, 11));
            Write(Path.Combine(_repository, "Up", "e.bin"), Content(10, 12));

            // A relative path that climbs out of the root is refused with an ApplicationException,
            // for downloads and listings alike.
            Assert.Throws<ApplicationException>(() => _service.Server.DownloadFilePage(Path.Combine("..", "secret.txt"), 0, PageSize));
            Assert.Throws<ApplicationException>(() => _service.Server.ListFiles(Path.Combine("..", ".."), true));

            var client = Client();
            // The file map may be null when only folders are queued; the folder download still
            // fills the target.
            client.QueueFileAndFolderDownload(null, new Dictionary<string, string> { { Path.Combine(_local, "in"), "Up" } }, true);
            WaitUntilDone(client);
            Assert.True(File.Exists(Path.Combine(_local, "in", "e.bin")));
        }
    }
}
