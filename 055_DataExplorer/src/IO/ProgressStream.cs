/*
 * Wraps another stream, passing every call through and, when an IProgress<int> is given, reporting
 * the byte count of each read or write. Each report is that call's count, not a running total, so
 * a listener sums them to track progress. Seeking, position, length and flushing only delegate.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace DataExplorer.IO
{
    class ProgressStream : Stream
    {
        private readonly Stream innerStream;
        /// <summary>
        /// May be null, in which case the stream only forwards.
        /// </summary>
        private readonly IProgress<int>? progress;

        public ProgressStream(Stream stream, IProgress<int>? progress)
        {
            innerStream = stream;
            this.progress = progress;
        }

        public override bool CanRead => innerStream.CanRead;
        public override bool CanSeek => innerStream.CanSeek;
        public override bool CanWrite => innerStream.CanWrite;
        public override long Length => innerStream.Length;
        public override long Position { get => innerStream.Position; set => innerStream.Position = value; }

        public override void Flush() => innerStream.Flush();
        public override long Seek(long offset, SeekOrigin origin) => innerStream.Seek(offset, origin);
        public override void SetLength(long value) => innerStream.SetLength(value);
        public override int Read(byte[] buffer, int offset, int count)
        {
            int bytesRead = innerStream.Read(buffer, offset, count);
            // Reports the bytes actually read, which is 0 at end of stream.
            if (progress != null)
                progress.Report(bytesRead);
            return bytesRead;
        }

        public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            // Awaits the read without blocking the caller and reports once it completes.
            int bytesRead = await innerStream.ReadAsync(buffer, offset, count, cancellationToken).ConfigureAwait(false);
            if (progress != null)
                progress.Report(bytesRead);
            return bytesRead;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            innerStream.Write(buffer, offset, count);
            // Reports the requested count once the synchronous write returns.
            if (progress != null)
                progress.Report(count);
        }

        public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            Task writeTask = innerStream.WriteAsync(buffer, offset, count, cancellationToken);
            // The count is reported right after the write is started, before writeTask completes.
            if (progress != null)
                progress.Report(count);
            return writeTask;
        }
    }
}
