/*
 * Imports a device measurement into a data directory and a temporary database that is renamed into
 * place when the import finishes, and checks the device's license with a remote service. The
 * static methods read device information from a file into the shared static deviceInfo, which
 * GetSerialNumber and CheckLicenseAsync then reuse. Import may be called several times for one
 * target: the call with firstX2 true sets up paths, clears old data and opens the database writer,
 * and later calls add to that same writer and continue the audio numbering. The writer is closed,
 * and the database committed or deleted, depending on stop, cancellation and importXxm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DataExplorer.DAL;
using l4c;
using oSL;
using oSm;
using Ps4;

namespace DataExplorer.Import
{
	internal partial class MeasurementImporter
	{
		/// <summary>
		/// Set only when firstX2 is true, so later calls reuse the same target paths.
		/// </summary>
		private string destinationDirectory;

		private string targetName;

		private string databaseFile;

		/// <summary>
		/// Written during the import and moved to databaseFile by CommitDatabase.
		/// </summary>
		private string tempDatabaseFile;

		private string dataDirectory;

		private SqlCeMeasurementWriter database;

		private o4b logImporter;

		private List<string> audioFiles;

		/// <summary>
		/// 1-based counter that carries on across Import calls, so audio files from a later call
		/// follow the earlier ones.
		/// </summary>
		private int audioFileIndex;

		/// <summary>
		/// Shared by all static methods; whichever of IsHomeDevice or CheckLicenseAsync runs first
		/// fills it.
		/// </summary>
		internal static DSh deviceInfo;

		private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

		private bool stopRequested;

		internal static bool CheckFileFormat(string fileName)
		{
			using (BinaryReader binaryReader = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read)))
			{
				return OSu.fSO(binaryReader);
			}
		}

		internal static bool CheckFileContent(string fileName)
		{
			using (BinaryReader binaryReader = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read)))
			{
				return OSu.wSe(binaryReader);
			}
		}

		internal static bool IsHomeDevice(string fileName)
		{
			using (BinaryReader binaryReader = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read)))
			{
				deviceInfo = OSu.US8(binaryReader);
				// Counts as a home device only when VSG is uint.MaxValue and tSr contains "Home".
				return deviceInfo != null && deviceInfo.VSG == uint.MaxValue && deviceInfo.tSr != null && deviceInfo.tSr.Contains("Home");
			}
		}

		internal static string GetSerialNumber()
		{
			if (deviceInfo == null)
			{
				return string.Empty;
			}
			return deviceInfo.zS9;
		}

		internal static async Task<LicenseState> CheckLicenseAsync(string file)
		{
			// The firmware check runs only when deviceInfo is still empty, so it is skipped if
			// IsHomeDevice already filled it.
			if (deviceInfo == null)
			{
				using (BinaryReader binaryReader = new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read)))
				{
					deviceInfo = OSu.TS6(binaryReader);
					// The first character of hSt is dropped before parsing; a remainder of "2.31"
					// gives 2.31, which is below 2.32 and returns FirmwareTooOld.
					Version firmwareVersion = new Version(deviceInfo.hSt.Substring(1));
					if (firmwareVersion < new Version(2, 32))
					{
						return LicenseState.FirmwareTooOld;
					}
				}
			}
			// A fresh random number goes into every request, so the same device data does not
			// produce the same ciphertext twice.
			string payload = TDXX.UDXD.zDXx(109210) + NextRandom().ToString() + TDXX.UDXD.zDXx(109218) + deviceInfo.zS9 + TDXX.UDXD.zDXx(109238) + deviceInfo.StartDate + TDXX.UDXD.zDXx(109256) + deviceInfo.EndDate + TDXX.UDXD.zDXx(109274) + deviceInfo.hSt;
			UTF8Encoding encoding = new UTF8Encoding();
			string encryptedPayload;
			using (RijndaelManaged rijndael = new RijndaelManaged())
			{
				byte[] key = encoding.GetBytes(TDXX.UDXD.zDXx(109286));
				byte[] iv = encoding.GetBytes(TDXX.UDXD.zDXx(109322));
				rijndael.Padding = PaddingMode.Zeros;
				rijndael.Mode = CipherMode.CBC;
				rijndael.KeySize = 256;
				rijndael.BlockSize = 128;
				rijndael.Key = key;
				rijndael.IV = iv;
				using (MemoryStream memoryStream = new MemoryStream(payload.Length))
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndael.CreateEncryptor(key, iv), CryptoStreamMode.Write))
					{
						using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
						{
							await streamWriter.WriteAsync(payload);
						}
						// This runs after the StreamWriter is disposed, which also closes the
						// CryptoStream and writes the final zero-padded block, so ToArray holds
						// the whole ciphertext.
						encryptedPayload = Convert.ToBase64String(memoryStream.ToArray());
					}
				}
			}
			string requestBody = TDXX.UDXD.zDXx(109358) + encryptedPayload;
			byte[] requestBytes = encoding.GetBytes(requestBody);
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(TDXX.UDXD.zDXx(109366));
			request.Method = TDXX.UDXD.zDXx(109466);
			request.ContentType = TDXX.UDXD.zDXx(109478);
			request.ContentLength = requestBytes.Length;
			try
			{
				Stream requestStream = request.GetRequestStream();
				await requestStream.WriteAsync(requestBytes, 0, requestBytes.Length);
				requestStream.Close();
				using (HttpWebResponse response = (HttpWebResponse)await request.GetResponseAsync())
				{
					using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
					{
						string answer = await streamReader.ReadToEndAsync();
						byte[] answerBytes = Convert.FromBase64String(answer);
						using (BinaryReader answerReader = new BinaryReader(new MemoryStream(answerBytes)))
						{
							DSh receivedInfo = OSu.HSc(answerReader, answerBytes.Length);
							// The reply must repeat the serial, start date, end date and hSt that
							// were sent; any difference, or a reply that cannot be parsed, gives
							// Invalid.
							if (receivedInfo == null || deviceInfo.zS9 != receivedInfo.zS9 || deviceInfo.StartDate != receivedInfo.StartDate || deviceInfo.EndDate != receivedInfo.EndDate || deviceInfo.hSt != receivedInfo.hSt)
							{
								return LicenseState.Invalid;
							}
							// Only a matching reply replaces the shared deviceInfo.
							deviceInfo = receivedInfo;
							if (deviceInfo.tSr != null && deviceInfo.tSr.Contains("Home"))
							{
								// A home device is valid only with VSG set to uint.MaxValue.
								return (deviceInfo.VSG == uint.MaxValue) ? LicenseState.HomeLicense : LicenseState.Invalid;
							}
							if (deviceInfo.VSG == 0)
							{
								return LicenseState.NoOptions;
							}
							if (deviceInfo.VSG == uint.MaxValue)
							{
								return LicenseState.AllOptions;
							}
							// Values from 1 to 370 map straight to the LicenseState value with
							// that number; for example, VSG 5 gives (LicenseState)5.
							return (deviceInfo.VSG <= 370u) ? (LicenseState)(int)deviceInfo.VSG : LicenseState.Invalid;
						}
					}
				}
			}
			catch (NotImplementedException)
			{
				return LicenseState.NotSupported;
			}
			catch (Exception)
			{
				// Any other failure, including network errors and a reply that is not valid
				// Base64, is reported as ConnectionFailed.
				return LicenseState.ConnectionFailed;
			}
		}

		private static int NextRandom()
		{
			byte[] bytes = new byte[4];
			random.GetBytes(bytes);
			// Clearing the sign bit keeps the result between 0 and int.MaxValue; bytes that read
			// as -5 give 2147483643.
			return BitConverter.ToInt32(bytes, 0) & int.MaxValue;
		}

		internal string Import(string waveFile, string destDir, string sN, bool firstX2, bool importXxm, IProgress<ProgressWithMessage> progress, CancellationToken token)
		{
			string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(waveFile);
			if (fileNameWithoutExtension == null)
			{
				return string.Empty;
			}
			// The full path without its extension, for example C:\m\run.wav gives C:\m\run, used
			// to find the log and report files.
			string basePath = waveFile.Remove(waveFile.LastIndexOf('.'));
			string directoryName = Path.GetDirectoryName(waveFile);
			if (directoryName == null)
			{
				return string.Empty;
			}
			if (firstX2)
			{
				destinationDirectory = destDir;
				targetName = sN;
				databaseFile = Path.Combine(destinationDirectory, targetName + DataExplorer.DAL.Const.KId);
				dataDirectory = Path.Combine(destinationDirectory, targetName);
			}
			try
			{
				// On the first call, files matching the five patterns are deleted from an existing
				// data directory so stale data does not mix with the new import.
				if (Directory.Exists(dataDirectory))
				{
					if (firstX2)
					{
						IEnumerable<string> oldFiles = Enumerable.SelectMany(new string[5]
						{
							DataExplorer.DAL.Const.KIS,
							DataExplorer.DAL.Const.KOa,
							DataExplorer.DAL.Const.KNm,
							DataExplorer.DAL.Const.KMS,
							DataExplorer.DAL.Const.KPA
						}, GetDataFiles);
						foreach (string path in oldFiles)
						{
							File.Delete(path);
						}
					}
				}
				else
				{
					Directory.CreateDirectory(dataDirectory);
				}
				if (firstX2)
				{
					tempDatabaseFile = Path.Combine(destinationDirectory, targetName + DataExplorer.DAL.Const.KIQ);
					if (File.Exists(tempDatabaseFile))
					{
						File.Delete(tempDatabaseFile);
					}
				}
				// Only non-empty files with these suffixes are copied, renamed from the source
				// name to targetName and made writable.
				if (firstX2 && importXxm)
				{
					List<string> suffixes = new List<string>();
					suffixes.Add(DataExplorer.DAL.Const.WzV);
					suffixes.Add(DataExplorer.DAL.Const.Ueg);
					suffixes.Add(DataExplorer.DAL.Const.q34);
					foreach (string suffix in suffixes)
					{
						string sourceFile = Path.Combine(directoryName, fileNameWithoutExtension + suffix + DataExplorer.DAL.Const.KIZ);
						if (File.Exists(sourceFile) && new FileInfo(sourceFile).Length > 0)
						{
							string copiedFile = Path.Combine(dataDirectory, Path.GetFileName(sourceFile).Replace(fileNameWithoutExtension, targetName));
							File.Copy(sourceFile, copiedFile);
							ClearReadOnly(copiedFile);
						}
					}
				}
				if (firstX2)
				{
					audioFileIndex = 1;
				}
				audioFiles = new List<string>(Directory.GetFiles(directoryName, fileNameWithoutExtension + TDXX.UDXD.zDXx(50174), SearchOption.TopDirectoryOnly));
				if (audioFiles.Count == 0)
				{
					// When no audio files sit beside the measurement, files matching KMS are
					// collected from matching subdirectories.
					string searchPattern = fileNameWithoutExtension + DataExplorer.DAL.Const.KIw;
					string[] directories = Directory.GetDirectories(directoryName, searchPattern);
					foreach (string subDirectory in directories)
					{
						audioFiles.AddRange(Directory.GetFiles(subDirectory, DataExplorer.DAL.Const.KMS, SearchOption.TopDirectoryOnly));
					}
				}
				if (firstX2 && File.Exists(Path.Combine(directoryName, fileNameWithoutExtension + DataExplorer.DAL.Const.KJM)))
				{
					audioFiles.Add(Path.Combine(directoryName, fileNameWithoutExtension + DataExplorer.DAL.Const.KJM));
				}
				// Sorting fixes the order, and so the numbers that start at audioFileIndex.
				audioFiles.Sort();
				// The database and log importer are created once; later calls write through the
				// same instances.
				if (firstX2)
				{
					string dataSource = string.Format(DataExplorer.DAL.Const.Nlc, tempDatabaseFile);
					SqlCeMeasurementWriter.CreateDatabase(dataSource);
					database = new SqlCeMeasurementWriter(dataSource);
					database.Open();
					logImporter = new o4b(database, progress, (audioFiles.Count > 0) ? Properties.Resources.Text_ImportStep1Of2 : Properties.Resources.Text_ImportStep1Of1, token, Properties.Settings.Default.AddTmpAtImportWhenLAFmax, Properties.Settings.Default.AddOneOctaveAtImport);
				}
				string logFile = GetLogFile(basePath);
				string reportFile = GetReportFile(basePath);
				// The source name is passed to i4x on every call except a first call that also
				// imports the extra files, which passes null.
				string source = (!importXxm || !firstX2) ? fileNameWithoutExtension : null;
				XldbInfo info;
				using (KPJ.NPx logReader = new KPJ.NPx(logFile))
				{
					// The report file is optional; GetReportFile returns an empty string when none
					// exists, and i4x then gets null.
					if (reportFile == string.Empty)
					{
						info = logImporter.i4x(logReader, null, firstX2, importXxm, source);
					}
					else
					{
						using (KPJ.NPx reportReader = new KPJ.NPx(reportFile))
						{
							info = logImporter.i4x(logReader, reportReader, firstX2, importXxm, source);
						}
					}
				}
				string fileName = Path.Combine(dataDirectory, DataExplorer.DAL.Const.Kli);
				// Written on each call, so the last call's info replaces earlier ones.
				info.Serialize(fileName);
				if (!token.IsCancellationRequested && audioFiles.Count > 0)
				{
					AudioFileImporter audioImporter = new AudioFileImporter(database, audioFileIndex, progress, token);
					audioImporter.Import(audioFiles, dataDirectory);
					audioFileIndex += audioFiles.Count;
				}
			}
			catch
			{
				// Forces the finally block to close the database; the rethrow means no commit
				// follows.
				importXxm = true;
				throw;
			}
			finally
			{
				// Unless one of these holds, the writer stays open for the next call.
				if (stopRequested || importXxm || token.IsCancellationRequested)
				{
					database?.Close();
				}
			}
			// A cancelled import removes the temporary database and the data directory, but the
			// database path is still returned.
			if (token.IsCancellationRequested)
			{
				DeleteImportedFiles();
			}
			if (importXxm || stopRequested)
			{
				CommitDatabase();
			}
			return databaseFile;
		}

		private static void ClearReadOnly(string fileName)
		{
			FileAttributes attributes = File.GetAttributes(fileName);
			File.SetAttributes(fileName, attributes & ~FileAttributes.ReadOnly);
		}

		/// <summary>
		/// Deletes only top-level files before removing the directory, so a subdirectory left
		/// inside makes Directory.Delete throw.
		/// </summary>
		internal void DeleteImportedFiles()
		{
			if (File.Exists(tempDatabaseFile))
			{
				File.Delete(tempDatabaseFile);
			}
			if (Directory.Exists(dataDirectory))
			{
				string[] files = Directory.GetFiles(dataDirectory);
				foreach (string path in files)
				{
					File.Delete(path);
				}
				Directory.Delete(dataDirectory);
			}
		}

		private void CommitDatabase()
		{
			// File.Move throws if databaseFile already exists.
			if (File.Exists(tempDatabaseFile))
			{
				File.Move(tempDatabaseFile, databaseFile);
			}
		}

		public void Stop()
		{
			stopRequested = true;
			// logImporter exists only after an Import call with firstX2 true.
			logImporter.I4f();
		}

		internal static string GetLogFile(string basePath)
		{
			string path = basePath + DataExplorer.DAL.Const.KIv;
			if (File.Exists(path))
			{
				return path;
			}
			path = basePath + DataExplorer.DAL.Const.KIn;
			if (File.Exists(path))
			{
				return path;
			}
			// The message names only the first extension tried, KIv.
			throw new Exception(string.Format(Properties.Resources.Error_UnableToFindLogFile, basePath, DataExplorer.DAL.Const.KIv));
		}

		internal static string GetReportFile(string basePath)
		{
			// Four candidate extensions are tried in a fixed order and the first existing file
			// wins.
			string path = basePath + DataExplorer.DAL.Const.KIt;
			if (File.Exists(path))
			{
				return path;
			}
			path = basePath + TDXX.UDXD.zDXx(50362);
			if (File.Exists(path))
			{
				return path;
			}
			path = basePath + TDXX.UDXD.zDXx(50398);
			if (File.Exists(path))
			{
				return path;
			}
			path = basePath + DataExplorer.DAL.Const.KMk;
			if (File.Exists(path))
			{
				return path;
			}
			return string.Empty;
		}

		private IEnumerable<string> GetDataFiles(string searchPattern)
		{
			// Searches only the top level of dataDirectory, which must be set first.
			return Directory.GetFiles(dataDirectory, searchPattern, SearchOption.TopDirectoryOnly);
		}
	}
}
