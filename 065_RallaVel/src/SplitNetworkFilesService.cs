/*
 * Splits a file of back-to-back records, each an Int32 length followed by that many bytes, into
 * name_01.fpcf, name_02.fpcf and so on beside the input, with each output keeping its length
 * prefix.
 */
using System;
using System.IO;

namespace RallaVel
{
  internal static class SplitNetworkFilesService
  {
    public static void SplitNetworkFiles(string infile)
    {
      if (!File.Exists(infile))
        throw new ArgumentException("source file not found: " + infile);

      using (var ms = new MemoryStream(File.ReadAllBytes(infile)))
      {
        using (var reader = new BinaryReader(ms))
        {
          int files = 1;
          // Stops once one byte or less remains, so a lone trailing byte is not read as a record.
          while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
          {
            int len = reader.ReadInt32();
            // Steps back over the length so ReadBytes(len + 4) copies the prefix into the output
            // as well.
            reader.BaseStream.Seek(-4, SeekOrigin.Current);
            byte[] data = reader.ReadBytes(len + 4);
            string f = String.Format("{0}_{1:D2}.fpcf", Path.GetFileNameWithoutExtension(infile), files);
            File.WriteAllBytes(infile.Replace(Path.GetFileName(infile), f), data);
            files++;
          }
        }
      }
    }
  }
}
