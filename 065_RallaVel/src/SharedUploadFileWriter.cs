/*
 * Once a network upload completes, writes the combined network file, but only when every sibling
 * transfer is Complete, mapping each PanelId to its uploaded bytes.
 */
using System.Linq;

namespace RallaVel
{
  static class SharedUploadFileWriter
  {
    internal static void OneUploadCompleted(PDOTransfer transfer, string filename)
    {
      if (transfer.NetworkTransfers != null)
      {
        if (transfer.NetworkTransfers.TrueForAll(n => n.Status == PDOTransfer.EnumStatus.Complete))
        {
          var networkFileContents = new NetworkFileContents
          {
            PanelIdToByteArray = transfer.NetworkTransfers.ToDictionary<PDOTransfer, int, byte[]>(n => n.PanelId, n => n.FileUploadByteArray)
          };

          NetworkFileWriter.WriteNetworkContentsToFile(networkFileContents, filename);
        }
      }
    }
  }
}
