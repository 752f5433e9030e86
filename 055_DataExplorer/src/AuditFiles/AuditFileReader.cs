using System;
using System.IO;
using DataExplorer.DAL;

namespace DataExplorer.AuditFiles
{
	internal class AuditFileReader : DataSource, IDisposable
	{
		readonly string filePath;
		StreamReader reader;
		string pendingLine;
		readonly bool hasSubFiles;
		int subFileIndex;
		readonly bool isMacFormat;

		/// <summary>
		/// The Mac check reads the first two lines in a separate pass, then the file is opened
		/// again so reading starts from the top.
		/// </summary>
		internal AuditFileReader(string fileName)
		{
			try
			{   // is the file a Mac file? then its second line is blank
				using (reader = new StreamReader(fileName))
				{
					reader.ReadLine();
					string initial = reader.ReadLine();
					if (initial == string.Empty) isMacFormat = true;
				}
			}
			catch (Exception) { isMacFormat = false; }
			filePath = fileName;
			reader = new StreamReader(filePath);
			hasSubFiles = filePath.Contains(TDXX.UDXD.zDXx(837037513 ^ 660665798 ^ 377777817));
			subFileIndex = 0;
		}

		public string NextLine()
		{
			if (reader == null) return null;
			// A line held back by the blank-line check is returned before any new line is read.
			string retStg = pendingLine ?? ReadRawLine();
			pendingLine = null;

			// One raw line is read ahead to decide whether the blank line is passed on; if it is,
			// the read-ahead line is kept for the next call.
			if (retStg == string.Empty)
			{   // A blank line is passed on unless one of two specific lines follows it.
				retStg = ReadRawLine();
				if (retStg != TDXX.UDXD.zDXx(197328827 ^ -1573504766 ^ -1443598319) && retStg != TDXX.UDXD.zDXx(-1966692219 ^ -1966727293)) { pendingLine = retStg; return string.Empty; }
			}

			if (retStg == TDXX.UDXD.zDXx(unchecked(-233359390 + -2095907023) ^ 1965719995) || retStg == TDXX.UDXD.zDXx(865883812 ^ 865919394))
			{
				// After this loop the line is null and the reader is gone, so later calls return
				// null.
				while ((retStg = reader.ReadLine()) != null) { }  // toss the footer, we don't use it
				Dispose();
			}

			// The sub-file step only runs once the current file is exhausted, and it runs again on
			// each call until a numbered file is missing.
			if (hasSubFiles && retStg == null)
			{   // the data continues in numbered sub-files, which are read in turn while present
				Dispose();                                              // close the current file
				subFileIndex++;

				string numberfix = TDXX.UDXD.zDXx(-1609656803 ^ -1609686901).Replace(TDXX.UDXD.zDXx(691077631 ^ 691123939), subFileIndex.ToString(TDXX.UDXD.zDXx(-2107082729 ^ -2107060429)));
				string nextf = filePath.Replace(TDXX.UDXD.zDXx(-468622570 ^ -468593280), numberfix);
				if (!File.Exists(nextf)) return null;
				reader = new StreamReader(nextf);

				retStg = ReadRawLine();     // skip the header
				// Lines are skipped up to and including the first one with the marker prefix, and
				// then one more line is dropped.
				for (; retStg != null && !retStg.StartsWith(TDXX.UDXD.zDXx(unchecked(-2075471443 + 1854049585) ^ -221386254)); retStg = ReadRawLine()) { }
				retStg = ReadRawLine();     // advance one extra
			}

			return retStg;
		}

		private string ReadRawLine()
		{   // in Mac format every line is followed by a blank one, which is dropped
			string interim = reader.ReadLine();
			// Reading in Mac format throws when a line is not followed by a blank one.
			if (isMacFormat && interim != null && reader.ReadLine() != string.Empty) throw new Exception(DataExplorer.Properties.Resources.Error_MacFormatCorrupted);
			return interim;
		}

		public void Dispose()
		{
			if (reader != null) { reader.Dispose(); reader = null; }
		}
	}
}
