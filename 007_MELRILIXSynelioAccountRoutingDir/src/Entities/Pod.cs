/*
 * Internal entity holding only a pod identifier, visible only within its assembly.
 */
namespace MELRILIX.Synelio.AccountRouting.DirectoryServiceClient.Entities
{
     class Pod
    {
        public string PodId { get; set; }
    }
}
