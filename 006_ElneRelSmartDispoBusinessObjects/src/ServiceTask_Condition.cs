/*
 * Holds one row of the ServiceTask_Condition table. It carries a ServiceTaskID, a
 * ServiceTypeConditionID (the key name used by ServiceType_Condition), a ConditionTypes value, an
 * optional CurrentAttributeTypeID, and a nullable BaseValue and BaseDate. It derives from
 * NotifyBase, and each setter stores its field and raises OnPropertyChanged with the property
 * name. The copy constructor copies all seven fields, and the seven Columns follow them in order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table ServiceTask_Condition; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class ServiceTask_Condition : NotifyBase
	{
		public ServiceTask_Condition()
		{
			// -1 marks an unsaved condition. The other IDs start at 0, ConditionType at its 0
			// value, and the nullable fields at null.
			_ServiceTaskConditionID = -1;
		}

		public ServiceTask_Condition(ServiceTask_Condition o)
		{
			_ServiceTaskConditionID = o._ServiceTaskConditionID;
			_ServiceTaskID = o._ServiceTaskID;
			_ServiceTypeConditionID = o._ServiceTypeConditionID;
			_ConditionType = o._ConditionType;
			_CurrentAttributeTypeID = o._CurrentAttributeTypeID;
			_BaseValue = o._BaseValue;
			// Every field is a value type, so the copy shares nothing with its source.
			// ServiceTask's copy constructor, however, puts the same condition objects into the
			// clone's list without copying them.
			_BaseDate = o._BaseDate;
		}

		private long _ServiceTaskConditionID;
		private long _ServiceTaskID;
		private long _ServiceTypeConditionID;
		private ConditionTypes _ConditionType;
		private long? _CurrentAttributeTypeID;
		private double? _BaseValue;
		private DateTime? _BaseDate;

		public override int GetHashCode()
		{
			return _ServiceTaskConditionID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			ServiceTask_Condition other = obj as ServiceTask_Condition;
			if (other == null)
				return false;
			// At or below 0, == decides. Above 0 only the ID counts, so two objects with
			// ServiceTaskConditionID 3 are equal even if their BaseValue differs.
			if (_ServiceTaskConditionID <= 0)
				return this == other;
			return _ServiceTaskConditionID == other._ServiceTaskConditionID;
		}

		[DataMember]
		public long ServiceTaskConditionID
		{
			get { return _ServiceTaskConditionID; }
			set { _ServiceTaskConditionID = value; OnPropertyChanged("ServiceTaskConditionID"); }
		}

		[DataMember]
		public long ServiceTaskID
		{
			get { return _ServiceTaskID; }
			set { _ServiceTaskID = value; OnPropertyChanged("ServiceTaskID"); }
		}

		[DataMember]
		public long ServiceTypeConditionID
		{
			get { return _ServiceTypeConditionID; }
			set { _ServiceTypeConditionID = value; OnPropertyChanged("ServiceTypeConditionID"); }
		}

		[DataMember]
		public ConditionTypes ConditionType
		{
			get { return _ConditionType; }
			set { _ConditionType = value; OnPropertyChanged("ConditionType"); }
		}

		[DataMember]
		public long? CurrentAttributeTypeID
		{
			get { return _CurrentAttributeTypeID; }
			set { _CurrentAttributeTypeID = value; OnPropertyChanged("CurrentAttributeTypeID"); }
		}

		[DataMember]
		public double? BaseValue
		{
			get { return _BaseValue; }
			set { _BaseValue = value; OnPropertyChanged("BaseValue"); }
		}

		[DataMember]
		public DateTime? BaseDate
		{
			get { return _BaseDate; }
			set { _BaseDate = value; OnPropertyChanged("BaseDate"); }
		}

		public static string TableName = "ServiceTask_Condition";

		/// <summary>
		/// The columns are read in this order, so keep the names matched one-to-one with the fields
		/// above.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"ServiceTaskConditionID",
			"ServiceTaskID",
			"ServiceTypeConditionID",
			"ConditionType",
			"CurrentAttributeTypeID",
			"BaseValue",
			"BaseDate"
		});

		public static string PrimaryKey = "ServiceTaskConditionID";
	}
}
