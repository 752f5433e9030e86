/*
 * Event arguments that carry one FileInfo, set once in the constructor and read-only from outside.
 */
namespace DataExplorer
{
    using System;
    using System.IO;

    public class FileEventArgs : EventArgs
    {
        public FileInfo FileName { get; private set; }

        public FileEventArgs(FileInfo filename)
        {
            this.FileName = filename;
        }
    }
}
