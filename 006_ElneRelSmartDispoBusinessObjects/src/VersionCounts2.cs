using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// The answer to a version query: per table the rows changed since the asked version and the
	/// rows not deleted, and the server's current version.
	/// </summary>
	[DataContract]
	public class VersionCounts2
	{
		[DataMember]
		public List<TableVersionCounts> Counts { get; set; }

		[DataMember]
		public long CurrentVersion { get; set; }

		/// <summary>
		/// The counts of that table (name compared ignoring case); null when it was not asked.
		/// </summary>
		public TableVersionCounts GetCounts(string name)
		{
			return Counts?.FirstOrDefault(c => string.Equals(c.Name, name, System.StringComparison.InvariantCultureIgnoreCase));
		}
	}
}
