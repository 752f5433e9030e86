/*
 * Data-contract category entry with a type and a description, both optional.
 */
using System.Runtime.Serialization;

namespace Aml.Editor.ViewModels.Configuration
{
	[DataContract]
	public class ModelCategory
	{
		[DataMember]
		public string Type { get; set; }
		[DataMember]
		public string Description { get; set; }
	}
}
