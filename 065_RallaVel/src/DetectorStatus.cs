/*
 * Reads a CSV file into this list: the first row becomes Headers and every later row becomes one
 * DetectorStatusItem holding that row's raw fields. Any exception raised while loading is replaced
 * by an InvalidOperationException that names the file path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaVel
{    
    internal class DetectorStatusItem
    {
        public string[] Line
        {
            get;
            set;
        }
    }

    internal class DetectorStatus : List<DetectorStatusItem>
    {
        public string[] Headers { get; set; }

        private void ThrowFileError(string path)
        {
            throw new InvalidOperationException(string.Format("{0} is not a valid Detector Status file.", path));
        }

        public void LoadDetectorStatusFile(string path)
        {
            try
            {
                this.Clear();

                List<string[]> lines = Utils.ParseCSV(path);

                // ElementAt(0) throws on a file with no rows, and the catch below turns that into
                // the file error.
                Headers = lines.ElementAt(0);

                lines.RemoveAt(0);
                Clear();
                
                lines.ForEach(x =>
                {
                    var item = new DetectorStatusItem
                    {                        
                        Line = x
                    };
                    Add(item);
                });
            }
            catch (Exception)
            {
                // The original exception is discarded, so callers only see the generic message.
                // The list has already been cleared by this point.
                ThrowFileError(path);
            }
        }
    }
}
