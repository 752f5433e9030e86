/*
 * Holds an opened document's path and tells whether it ends in .amlx, ignoring case.
 */
using System;

namespace AML.Editor.API
{
    public class AMLDocument
    {
        internal AMLDocument(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; private set; }

        public bool IsAMLContainer => FilePath.EndsWith(".amlx", StringComparison.OrdinalIgnoreCase);
    }
}
