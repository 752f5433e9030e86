/*
 * Copies each listed file into a target directory in blocks, reporting progress on a 0–1000 scale
 * and stopping early on cancellation. Copies are named from a running index plus Const.Kyl; a file
 * ending in Const.KIl keeps that name and is not parsed. Each other copy is then read back as a
 * WaveFile, and its start time, end time and format values are passed to database.ADR1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DataExplorer.DAL;

namespace DataExplorer.Import
{
	internal class AudioFileImporter
	{
		private readonly xfA.tfJ database;

		private int fileIndex;

		private readonly IProgress<ProgressWithMessage> progress;

		private CancellationToken cancellationToken;

		internal AudioFileImporter(xfA.tfJ database, int firstFileIndex, IProgress<ProgressWithMessage> progress, CancellationToken cancellationToken)
		{
			this.database = database;
			fileIndex = firstFileIndex;
			this.progress = progress;
			this.cancellationToken = cancellationToken;
		}

		private static bool IsSpecialFile(string fileName)
		{
			return fileName.EndsWith(DataExplorer.DAL.Const.KIl, StringComparison.OrdinalIgnoreCase);
		}

		internal void Import(List<string> files, string targetDirectory)
		{
			// A zero total is never divided by, because zero-length files never enter the copy
			// loop.
			long totalLength = files.Select((string waveFile) => new FileInfo(waveFile).Length).Sum();
			// Blocks are about a thousandth of the total but at least 1,000,000 bytes:
			// 3,000,000,000 total gives 3,000,001; 50,000,000 gives 1,000,000.
			long chunkSize = Math.Max(totalLength / 1000 + 1, 1000000L);
			long copiedLength = 0L;
			progress.Report(new ProgressWithMessage(0, DataExplorer.Properties.Resources.Text_ImportStep2Of2));
			for (int i = 0; i < files.Count; i++)
			{
				string sourceFile = files[i];
				// The index advances even when the name is replaced below, so a special file still
				// uses up a number.
				string targetFile = Path.Combine(targetDirectory, (fileIndex++).ToString() + DataExplorer.DAL.Const.Kyl);
				if (IsSpecialFile(sourceFile))
				{
					targetFile = Path.Combine(targetDirectory, DataExplorer.DAL.Const.KIl);
				}
				using (BinaryReader binaryReader = new BinaryReader(File.Open(sourceFile, FileMode.Open, FileAccess.Read)))
				{
					using (BinaryWriter binaryWriter = new BinaryWriter(File.Open(targetFile, FileMode.Create)))
					{
						Stream baseStream = binaryReader.BaseStream;
						while (baseStream.Position < baseStream.Length)
						{
							// Progress is per mille of bytes copied before this block: 250,000,000
							// of 1,000,000,000 reports 250.
							int progressPercentage = (int)(copiedLength * 1000 / totalLength);
							progress.Report(new ProgressWithMessage(progressPercentage, DataExplorer.Properties.Resources.Text_ImportStep2Of2));
							if (cancellationToken.IsCancellationRequested)
							{
								// Returning here leaves the current copy partly written and skips
								// the final 1000 report.
								return;
							}
							long blockLength = Math.Min(chunkSize, baseStream.Length - baseStream.Position);
							copiedLength += blockLength;
							binaryWriter.Write(binaryReader.ReadBytes((int)blockLength));
						}
					}
				}
				File.SetLastWriteTime(targetFile, File.GetLastWriteTime(sourceFile));
				if (IsSpecialFile(sourceFile))
				{
					continue;
				}
				// The copied file is parsed rather than the source.
				using (BinaryReader waveReader = new BinaryReader(File.Open(targetFile, FileMode.Open)))
				{
					WaveFile wave = new WaveFile();
					wave.Parse(waveReader);
					DateTime startTime;
					DateTime endTime;
					if (!DateTime.TryParse(wave.OriginatorDate, out startTime))
					{
						startTime = new DateTime(1753, 1, 1);
					}
					else
					{
						// TimeReference counts samples, so 96000 at 48000 Hz adds 2000 ms.
						startTime = startTime.Add(TimeSpan.FromMilliseconds((double)wave.TimeReference / (double)wave.SampleRate * 1000.0));
					}
					endTime = startTime + TimeSpan.FromSeconds(wave.DataLengthInSeconds());
					database.ADR1(startTime, endTime, wave.Channels, wave.SampleRate, wave.BitsPerSample, wave.BlockAlign, wave.AverageBytesPerSecond, wave.WaveFormat, wave.Description, wave.Originator, wave.Version, wave.CodingHistory, wave.DataPosition);
				}
			}
			progress.Report(new ProgressWithMessage(1000, DataExplorer.Properties.Resources.Text_ImportStep2Of2));
		}
	}
}
