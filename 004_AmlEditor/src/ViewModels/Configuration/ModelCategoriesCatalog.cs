/*
 * Data-contract root that holds the required list of model categories.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Aml.Editor.ViewModels.Configuration
{
	[DataContract]
	public class ModelCategoriesCatalog
	{
		[DataMember(IsRequired = true)]
		public List<ModelCategory> ModelCategories { get; set; }
	}
}
