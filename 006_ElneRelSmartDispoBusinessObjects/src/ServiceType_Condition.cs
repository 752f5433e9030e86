/*
 * Holds one row of the ServiceType_Condition table, tied to a ServiceTypeID. It stores a
 * ConditionTypes value, a ComparisonMethods value, an interval given as an IntervallUnit plus a
 * nullable Intervall, optional current and base attribute type IDs, a threshold value and
 * ThresholdTypes, a ConditionSourceType, an UpdateBaseAttribute flag, and a constant base value
 * and date. It derives from NotifyBase, and every setter stores its field and raises
 * OnPropertyChanged with the property's name. The copy constructor copies all fourteen fields, the
 * fourteen Columns follow them in order, and equality and hashing go by ServiceTypeConditionID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table ServiceType_Condition; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class ServiceType_Condition : NotifyBase
	{
		public ServiceType_Condition()
		{
			// -1 marks an unsaved condition. The five enum fields are not nullable, so each starts
			// at its enum's 0 value; UpdateBaseAttribute starts false, and the nullable numbers
			// and dates start null.
			_ServiceTypeConditionID = -1;
		}

		public ServiceType_Condition(ServiceType_Condition o)
		{
			_ServiceTypeConditionID = o._ServiceTypeConditionID;
			_ServiceTypeID = o._ServiceTypeID;
			_ConditionType = o._ConditionType;
			_ComparisonMethod = o._ComparisonMethod;
			_IntervallUnit = o._IntervallUnit;
			_Intervall = o._Intervall;
			_CurrentAttributeTypeID = o._CurrentAttributeTypeID;
			_BaseAttributeTypeID = o._BaseAttributeTypeID;
			_ThresholdValue = o._ThresholdValue;
			_ThresholdType = o._ThresholdType;
			_SourceType = o._SourceType;
			_UpdateBaseAttribute = o._UpdateBaseAttribute;
			_BaseConstValue = o._BaseConstValue;
			// Every field is a value type, so the copy shares nothing with its source, and
			// changing one leaves the other as it was.
			_BaseConstDate = o._BaseConstDate;
		}

		private long _ServiceTypeConditionID;
		private long _ServiceTypeID;
		private ConditionTypes _ConditionType;
		private ComparisonMethods _ComparisonMethod;
		private IntervallUnits _IntervallUnit;
		/// <summary>
		/// Intervall is nullable while IntervallUnit is not, so a condition can have a unit set
		/// with no interval value.
		/// </summary>
		private double? _Intervall;
		private long? _CurrentAttributeTypeID;
		private long? _BaseAttributeTypeID;
		private double? _ThresholdValue;
		private ThresholdTypes _ThresholdType;
		private ConditionSourceType _SourceType;
		private bool _UpdateBaseAttribute;
		private double? _BaseConstValue;
		private DateTime? _BaseConstDate;

		public override int GetHashCode()
		{
			// Uses the ID alone, so all unsaved conditions (ID -1) share one hash; set the real ID
			// before the condition is used as a key.
			return _ServiceTypeConditionID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			ServiceType_Condition other = obj as ServiceType_Condition;
			if (other == null)
				return false;
			// At or below 0, == decides. Above 0 only the ID counts, so two objects with ID 9 are
			// equal even if their thresholds differ.
			if (_ServiceTypeConditionID <= 0)
				return this == other;
			return _ServiceTypeConditionID == other._ServiceTypeConditionID;
		}

		[DataMember]
		public long ServiceTypeConditionID
		{
			get { return _ServiceTypeConditionID; }
			set { _ServiceTypeConditionID = value; OnPropertyChanged("ServiceTypeConditionID"); }
		}

		[DataMember]
		public long ServiceTypeID
		{
			get { return _ServiceTypeID; }
			set { _ServiceTypeID = value; OnPropertyChanged("ServiceTypeID"); }
		}

		[DataMember]
		public ConditionTypes ConditionType
		{
			get { return _ConditionType; }
			set { _ConditionType = value; OnPropertyChanged("ConditionType"); }
		}

		[DataMember]
		public ComparisonMethods ComparisonMethod
		{
			get { return _ComparisonMethod; }
			set { _ComparisonMethod = value; OnPropertyChanged("ComparisonMethod"); }
		}

		[DataMember]
		public IntervallUnits IntervallUnit
		{
			get { return _IntervallUnit; }
			set { _IntervallUnit = value; OnPropertyChanged("IntervallUnit"); }
		}

		[DataMember]
		public double? Intervall
		{
			get { return _Intervall; }
			set { _Intervall = value; OnPropertyChanged("Intervall"); }
		}

		[DataMember]
		public long? CurrentAttributeTypeID
		{
			get { return _CurrentAttributeTypeID; }
			set { _CurrentAttributeTypeID = value; OnPropertyChanged("CurrentAttributeTypeID"); }
		}

		[DataMember]
		public long? BaseAttributeTypeID
		{
			get { return _BaseAttributeTypeID; }
			set { _BaseAttributeTypeID = value; OnPropertyChanged("BaseAttributeTypeID"); }
		}

		[DataMember]
		public double? ThresholdValue
		{
			get { return _ThresholdValue; }
			set { _ThresholdValue = value; OnPropertyChanged("ThresholdValue"); }
		}

		[DataMember]
		public ThresholdTypes ThresholdType
		{
			get { return _ThresholdType; }
			set { _ThresholdType = value; OnPropertyChanged("ThresholdType"); }
		}

		[DataMember]
		public ConditionSourceType SourceType
		{
			get { return _SourceType; }
			set { _SourceType = value; OnPropertyChanged("SourceType"); }
		}

		[DataMember]
		public bool UpdateBaseAttribute
		{
			get { return _UpdateBaseAttribute; }
			set { _UpdateBaseAttribute = value; OnPropertyChanged("UpdateBaseAttribute"); }
		}

		[DataMember]
		public double? BaseConstValue
		{
			get { return _BaseConstValue; }
			set { _BaseConstValue = value; OnPropertyChanged("BaseConstValue"); }
		}

		[DataMember]
		public DateTime? BaseConstDate
		{
			get { return _BaseConstDate; }
			set { _BaseConstDate = value; OnPropertyChanged("BaseConstDate"); }
		}

		public static string TableName = "ServiceType_Condition";

		/// <summary>
		/// The columns are read in this order, so keep each name matched to the field at the same
		/// position: ServiceTypeConditionID first and BaseConstDate fourteenth.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"ServiceTypeConditionID",
			"ServiceTypeID",
			"ConditionType",
			"ComparisonMethod",
			"IntervallUnit",
			"Intervall",
			"CurrentAttributeTypeID",
			"BaseAttributeTypeID",
			"ThresholdValue",
			"ThresholdType",
			"SourceType",
			"UpdateBaseAttribute",
			"BaseConstValue",
			"BaseConstDate"
		});

		public static string PrimaryKey = "ServiceTypeConditionID";
	}
}
