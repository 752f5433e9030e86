using System;
using System.IO;
using System.Threading;

namespace DataExplorer
{
	/// <summary>A CSV target with the progress and cancellation of the export that writes it.</summary>
	public class ProgressStreamWriter
	{
		public ProgressStreamWriter(StreamWriter writer, IProgress<int> progress, CancellationToken token)
		{
			Writer = writer;
			Progress = progress;
			Token = token;
		}

		public StreamWriter Writer { get; }

		public IProgress<int> Progress { get; }

		public CancellationToken Token { get; }
	}
}
