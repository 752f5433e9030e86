using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// The asset time stamps of one asset.
	/// </summary>
	[DataContract]
	public class AssetTimestamps
	{
		[DataMember]
		public long AssetID { get; set; }

		[DataMember]
		public List<AssetTimestamp> Timestamps { get; set; } = new List<AssetTimestamp>();
	}

	/// <summary>
	/// The tracker readings of one asset, oldest first.
	/// </summary>
	[DataContract]
	public class TrackerTimestamps
	{
		[DataMember]
		public long AssetID { get; set; }

		[DataMember]
		public List<TrackerTimestamp> Timestamps { get; set; } = new List<TrackerTimestamp>();
	}

	/// <summary>
	/// Light index row of an employee's location span: ID, times, version and the linked IDs.
	/// </summary>
	[DataContract]
	public class EmployeeLocationTimespanIndex
	{
		[DataMember]
		public long ID { get; set; }

		[DataMember]
		public DateTime Start { get; set; }

		[DataMember]
		public DateTime? End { get; set; }

		[DataMember]
		public long Version { get; set; }

		[DataMember]
		public long EmpID { get; set; }

		[DataMember]
		public long? LocID { get; set; }

		[DataMember]
		public long? CrewID { get; set; }
	}

	/// <summary>
	/// Light index row of an employee's absence.
	/// </summary>
	[DataContract]
	public class EmployeeAbsenceTimespanIndex
	{
		[DataMember]
		public long ID { get; set; }

		[DataMember]
		public DateTime Start { get; set; }

		[DataMember]
		public DateTime End { get; set; }

		[DataMember]
		public long Version { get; set; }

		[DataMember]
		public long EmpID { get; set; }
	}
}
