/*
 * Holds a paging window as offset and row count; SQL renders it as a clause, so Offset 20 and
 * Limit 10 give " LIMIT 20,10".
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	[DataContract]
	public class SelectLimit
	{
		public SelectLimit()
		{
		}

		public SelectLimit(int offset, int limit)
		{
			Offset = offset;

			Limit = limit;
		}

		[DataMember]
		public int Offset { get; set; }

		[DataMember]
		public int Limit { get; set; }

		[XmlIgnore]
		[IgnoreDataMember]
		public string SQL
		{
			get => " LIMIT " + Offset.ToString() + "," + Limit.ToString();
		}
	}
}
