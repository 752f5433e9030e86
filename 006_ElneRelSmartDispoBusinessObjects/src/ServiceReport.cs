/*
 * Holds one row of the ServiceReport table as an EntityBase: subject, description and comment
 * texts, a Timestamp, an optional position (Longitude, Latitude), the AssetID and
 * TrackerTimestampID it refers to, a ReportType, an optional ServiceTaskID with the linked
 * ServiceTask object, and a Closed flag. The protected Get* overrides supply the base class with
 * this record's ID, entity type, name, table name, column list, an empty value-path list and
 * primary key. Clone goes through the copy constructor, which lets the base copy its own part
 * first and then copies this class's fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table ServiceReport; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class ServiceReport : EntityBase
	{
		public ServiceReport()
		{
			_ServiceReportID = -1;
			// Text fields start empty rather than null. Longitude, Latitude and ServiceTaskID
			// start null, and ServiceTask stays null until it is set.
			_Subject = _Description = _Comment = "";
		}

		public ServiceReport(ServiceReport o)
			: base(o)
		{
			_ServiceReportID = o._ServiceReportID;
			_Subject = o._Subject;
			_Description = o._Description;
			_TrackerTimestampID = o._TrackerTimestampID;
			_Timestamp = o._Timestamp;
			_Longitude = o._Longitude;
			_Latitude = o._Latitude;
			_AssetID = o._AssetID;
			_ReportType = o._ReportType;
			_ServiceTaskID = o._ServiceTaskID;
			_Comment = o._Comment;
			_Closed = o._Closed;
			// Only the reference is copied, so a clone and its source share one ServiceTask
			// object, and changes to that task show through both.
			_ServiceTask = o._ServiceTask;
		}

		private long _ServiceReportID;
		private string _Subject;
		private string _Description;
		private long _TrackerTimestampID;
		private DateTime _Timestamp;
		private double? _Longitude;
		private double? _Latitude;
		private long _AssetID;
		private ReportTypes _ReportType;
		private long? _ServiceTaskID;
		private string _Comment;
		private bool _Closed;
		/// <summary>
		/// The linked ServiceTask is sent as a data member but has no entry in Columns, so it is
		/// not read as a column of this table.
		/// </summary>
		private ServiceTask _ServiceTask;

		public override EntityBase Clone()
		{
			return new ServiceReport(this);
		}

		protected override long GetEntityID()
		{
			return _ServiceReportID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etServiceReport;
		}

		/// <summary>
		/// The name is the ID as text: an unsaved report gives "-1", and report 42 gives "42".
		/// </summary>
		protected override string GetName()
		{
			return _ServiceReportID.ToString();
		}

		protected override string GetTableName()
		{
			return TableName;
		}

		protected override List<string> GetColumns()
		{
			return Columns;
		}

		protected override List<string> GetValuePathFields()
		{
			// A new empty list is built on every call, so no single list is shared between records
			// or calls.
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		public override int GetHashCode()
		{
			return _ServiceReportID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			ServiceReport other = obj as ServiceReport;
			if (other == null)
				return false;
			// At or below 0, == decides instead of the ID, so two new reports that both have -1
			// are not matched by ID. Above 0, equal IDs mean equal records, which also makes a
			// clone of a saved report equal to its source.
			if (_ServiceReportID <= 0)
				return this == other;
			return _ServiceReportID == other._ServiceReportID;
		}

		[DataMember]
		public long ServiceReportID
		{
			get { return _ServiceReportID; }
			set { _ServiceReportID = value; OnPropertyChanged("ServiceReportID"); }
		}

		[DataMember]
		public string Subject
		{
			get { return _Subject; }
			set { _Subject = value; OnPropertyChanged("Subject"); }
		}

		[DataMember]
		public string Description
		{
			get { return _Description; }
			set { _Description = value; OnPropertyChanged("Description"); }
		}

		[DataMember]
		public long TrackerTimestampID
		{
			get { return _TrackerTimestampID; }
			set { _TrackerTimestampID = value; OnPropertyChanged("TrackerTimestampID"); }
		}

		[DataMember]
		public DateTime Timestamp
		{
			get { return _Timestamp; }
			set { _Timestamp = value; OnPropertyChanged("Timestamp"); }
		}

		[DataMember]
		public double? Longitude
		{
			get { return _Longitude; }
			set { _Longitude = value; OnPropertyChanged("Longitude"); }
		}

		[DataMember]
		public double? Latitude
		{
			get { return _Latitude; }
			set { _Latitude = value; OnPropertyChanged("Latitude"); }
		}

		[DataMember]
		public long AssetID
		{
			get { return _AssetID; }
			set { _AssetID = value; OnPropertyChanged("AssetID"); }
		}

		[DataMember]
		public ReportTypes ReportType
		{
			get { return _ReportType; }
			set { _ReportType = value; OnPropertyChanged("ReportType"); }
		}

		[DataMember]
		public long? ServiceTaskID
		{
			get { return _ServiceTaskID; }
			set { _ServiceTaskID = value; OnPropertyChanged("ServiceTaskID"); }
		}

		[DataMember]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; OnPropertyChanged("Comment"); }
		}

		[DataMember]
		public bool Closed
		{
			get { return _Closed; }
			set { _Closed = value; OnPropertyChanged("Closed"); }
		}

		[DataMember]
		public ServiceTask ServiceTask
		{
			get { return _ServiceTask; }
			set { _ServiceTask = value; OnPropertyChanged("ServiceTask"); }
		}

		public static string TableName = "ServiceReport";

		/// <summary>
		/// The first twelve names follow this class's fields in declaration order. The names from
		/// ImportKey on are not fields declared in this class. Columns are read in this order, so
		/// keep it as is.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"ServiceReportID",
			"Subject",
			"Description",
			"TrackerTimestampID",
			"Timestamp",
			"Longitude",
			"Latitude",
			"AssetID",
			"ReportType",
			"ServiceTaskID",
			"Comment",
			"Closed",
			"ImportKey",
			"Status",
			"Version",
			"CreatedAt",
			"CreatedBy",
			"DeletedAt",
			"DeletedBy",
			"ModifiedAt",
			"ModifiedBy"
		});

		public static string PrimaryKey = "ServiceReportID";
	}
}
