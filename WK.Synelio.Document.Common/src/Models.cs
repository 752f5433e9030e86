using MELRILIX.Pfx.Document.Services.FileService;

namespace WK.Synelio.Document.Common.Models
{
    /// <summary>An Office add-in's request to open a file from Document: the Office application and whether it is for ShareSafe.</summary>
    public class AddinOpenFromDocumentInputParameter
    {
        public string Requestor { get; set; }
        public bool IsShareSafe { get; set; }
    }

    /// <summary>The file chosen in Document and where its local copy is.</summary>
    public class AddinOpenFromDocumentResponse
    {
        public bool IsCancelled { get; set; }
        public string FilePath { get; set; }
        public Metadata Metadata { get; set; }
    }
}
