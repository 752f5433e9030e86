/*
 * Defines serializable records that pair a table name with a version number, or with a count and a
 * total count, for exchange through data contracts.
 */
using System;
using System.Runtime.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	[DataContract]
	public class TableVersion
	{
		public TableVersion()
		{
		}

		public TableVersion(string name, long version)
		{
			Name = name;

			Version = version;
		}

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public long Version { get; set; }
	}

	[DataContract]
	public class TableVersionCounts
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public long Count { get; set; }

		[DataMember]
		public long TotalCount { get; set; }
	}
}
