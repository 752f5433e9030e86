/*
 * Reads a log file line by line for a caller that calls Next until it returns null. The
 * constructor checks whether the second line is empty, and if so treats every data line as
 * followed by an empty one, which getNextRow then enforces. Next turns a blank line into one empty
 * string and drains and closes the file at the broadband-results or checksum trailer. For names
 * containing "_00.txt" it goes on into the next numbered file.
 */
using System;
using System.IO;

namespace DataExplorer.DAL
{
    internal class LogParser : ILogParser, IDisposable
    {
        private readonly string fileName;
        private StreamReader reader;
        /// <summary>
        /// Line read ahead after a blank line; the next call to Next returns it before reading
        /// anything new.
        /// </summary>
        private string pushbackLogData;
        private readonly bool isMacFormat;
        /// <summary>
        /// Number of the split file now open; 0 is the file passed to the constructor.
        /// </summary>
        private int splitIndex;
        private readonly bool isOldFormat;

        internal LogParser(string fileName)
        {
            // Read the first two lines, and check whether the second line is empty (Mac format) or not (Windows format)
            try
            {
                reader = new StreamReader(fileName);
                reader.ReadLine();
                // A file with fewer than two lines gives null here, not an empty string, so it
                // counts as Windows format; an exception also leaves Windows format.
                if (reader.ReadLine() == string.Empty)
                    isMacFormat = true;
            }
            catch (Exception)
            {
                isMacFormat = false;
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }

            this.fileName = fileName;
            reader = new StreamReader(this.fileName);
            isOldFormat = this.fileName.Contains("_00.txt");
            splitIndex = 0;
        }

        public string Next()
        {
            if (reader == null)
                return null;

            string line = pushbackLogData ?? getNextRow();
            pushbackLogData = null;
            if (line == string.Empty)
            {
                line = getNextRow();
                // A blank line followed by data returns one empty string and holds the data back;
                // a blank line before the trailer or at end of file is dropped.
                if (line != null && line.ToLowerInvariant() != "# broadband log results over whole log period" && line != "#CheckSum")
                {
                    pushbackLogData = line;
                    return string.Empty;
                }
            }

            if ((line != null && line.ToLowerInvariant() == "# broadband log results over whole log period") || line == "#CheckSum")
            {
                string str;
                do
                {
                    str = reader.ReadLine();
                    line = str;
                }
                while (str != null);

                Dispose();
            }

            // Reached at end of file or after a trailer. Example: for log_00.txt, splitIndex 1
            // opens log_01.txt and returns its first line after the "\t[YYYY-MM-DD]" header row; a
            // missing file returns null.
            if (isOldFormat && line == null)
            {
                Dispose();
                splitIndex++;
                string split = "_00.txt".Replace("00", splitIndex.ToString("D2"));
                string fileName = this.fileName.Replace("_00.txt", split);
                if (!File.Exists(fileName))
                    return null;

                reader = new StreamReader(fileName);
                line = getNextRow();
                //Skip header of next file:
                while (line != null && !line.StartsWith("\t[YYYY-MM-DD]"))
                    line = getNextRow();

                line = getNextRow();
            }

            return line;
        }

        private string getNextRow()
        {
            string line = reader.ReadLine();
            // In Mac format the partner line must be empty; a missing partner, even after the last
            // line, throws.
            if (isMacFormat && line != null && reader.ReadLine() != string.Empty)
                throw new Exception(Properties.Resources.Error_MacFormatCorrupted);
            return line;
        }

        /// <summary>
        /// Sets reader to null, so later Next calls return null and a second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }
    }
}
