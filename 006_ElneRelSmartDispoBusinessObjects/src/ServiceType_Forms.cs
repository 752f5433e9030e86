/*
 * Holds one row linking a service type ID to a form ID with an IsDefault flag, as a data-contract
 * object whose setters store the value and then call OnPropertyChanged with the property's name.
 * Equality and hashing rest only on the primary key. The static TableName, Columns and PrimaryKey
 * fields describe the row layout for code that maps rows to instances.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table ServiceType_Forms; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class ServiceType_Forms : NotifyBase
	{
		public ServiceType_Forms()
		{
			// -1 marks a record that has not been stored yet; Equals treats any ID of zero or less
			// as having no identity.
			_ServiceType_FormsID = -1;
		}

		public ServiceType_Forms(ServiceType_Forms o)
		{
			_ServiceType_FormsID = o._ServiceType_FormsID;
			_ServiceTypeID = o._ServiceTypeID;
			_FormID = o._FormID;
			_IsDefault = o._IsDefault;
		}

		private long _ServiceType_FormsID;
		private long _ServiceTypeID;
		private long _FormID;
		private bool _IsDefault;

		public override int GetHashCode()
		{
			return _ServiceType_FormsID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			ServiceType_Forms other = obj as ServiceType_Forms;
			if (other == null)
				return false;
			// Unsaved records (ID -1) match only through ==, so two new links for the same service
			// type and form stay distinct. Once stored, ID 42 equals ID 42 whatever the other
			// fields hold.
			if (_ServiceType_FormsID <= 0)
				return this == other;
			return _ServiceType_FormsID == other._ServiceType_FormsID;
		}

		[DataMember]
		public long ServiceType_FormsID
		{
			get { return _ServiceType_FormsID; }
			set { _ServiceType_FormsID = value; OnPropertyChanged("ServiceType_FormsID"); }
		}

		[DataMember]
		public long ServiceTypeID
		{
			get { return _ServiceTypeID; }
			set { _ServiceTypeID = value; OnPropertyChanged("ServiceTypeID"); }
		}

		[DataMember]
		public long FormID
		{
			get { return _FormID; }
			set { _FormID = value; OnPropertyChanged("FormID"); }
		}

		[DataMember]
		public bool IsDefault
		{
			get { return _IsDefault; }
			set { _IsDefault = value; OnPropertyChanged("IsDefault"); }
		}

		public static string TableName = "ServiceType_Forms";

		public static List<string> Columns = new List<string>(new string[] {
			"ServiceType_FormsID",
			"ServiceTypeID",
			"FormID",
			"IsDefault"
		});

		public static string PrimaryKey = "ServiceType_FormsID";
	}
}
