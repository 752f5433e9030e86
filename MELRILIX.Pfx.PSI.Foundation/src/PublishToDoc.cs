using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace MELRILIX.Pfx.PSI.Foundation.Consumer
{
    /// <summary>An error the PSI server reports for one file (for a publish, the new file's Guid on success).</summary>
    [DataContract]
    public class ErrorInfoDataContract
    {
        [DataMember] public int ErrorCode { get; set; }
        [DataMember] public string ErrorDescription { get; set; }
    }

    [DataContract]
    [KnownType(typeof(DocFileInfoDataContract))]
    public class DocFileInfoDataContractBase
    {
        [DataMember] public string FileName { get; set; }
        [DataMember] public string FilePath { get; set; }
        [DataMember] public ErrorInfoDataContract ErrorInfo { get; set; }
    }

    [DataContract]
    public class DocFileInfoDataContract : DocFileInfoDataContractBase
    {
    }

    /// <summary>A request to publish files to Document through the PSI server, and its answer; sent as DataContract XML.</summary>
    [DataContract]
    public class PublishToDocDataContract
    {
        [DataMember] public string ClientID { get; set; }
        [DataMember] public DocFileInfoDataContractBase[] FileList { get; set; }

        public string Serialize()
        {
            var serializer = new DataContractSerializer(typeof(PublishToDocDataContract));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, this);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public PublishToDocDataContract Deserialize(string xml)
        {
            var serializer = new DataContractSerializer(typeof(PublishToDocDataContract));
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                return (PublishToDocDataContract)serializer.ReadObject(stream);
            }
        }
    }
}
