// Stand-in for the Infragistics report graphics types (Infragistics.Documents.Report.Graphics), which no served
// package provides. 047 names them in aliases only; a point and an image that holds its file's bytes.
using System.IO;

namespace Infragistics.Documents.Report.Graphics
{
    public struct Point
    {
        public Point(float x, float y)
            : this()
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }

    public class Image
    {
        public Image(string fileName)
        {
            Data = File.ReadAllBytes(fileName);
        }

        public Image(Stream stream)
        {
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                Data = copy.ToArray();
            }
        }

        public byte[] Data { get; private set; }
    }
}
