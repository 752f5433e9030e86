namespace DataExplorer.TextFiles
{
    using System;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// A log or report text file of a sound level meter, read as "Key: value" lines.
    /// </summary>
    public class TextFile
    {
        public string FileName { get; }
        public string[] Lines { get; }

        public TextFile(string fileName)
        {
            this.FileName = fileName;
            this.Lines = File.Exists(fileName) ? File.ReadAllLines(fileName) : new string[0];
        }

        /// <summary>
        /// The text after "key:" on the first line that starts with it, or null.
        /// </summary>
        public string GetValue(string key)
        {
            var line = this.Lines.FirstOrDefault(x => x.TrimStart().StartsWith(key + ":", StringComparison.OrdinalIgnoreCase));
            return line?.Substring(line.IndexOf(':') + 1).Trim();
        }
    }
}
