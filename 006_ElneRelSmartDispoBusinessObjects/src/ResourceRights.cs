/*
 * Holds one row of the ResourceRights table: a ResourceTypes value and a uint Access, both tied to
 * a UserGroupID and keyed by ResourceRightsID. Each property setter stores its field and then
 * raises OnPropertyChanged with the property's name, even when the value has not changed. The
 * static TableName, Columns and PrimaryKey give the table layout, and Equals and GetHashCode both
 * go by the ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table ResourceRights; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class ResourceRights : NotifyBase
	{
		public ResourceRights()
		{
			// -1 marks a record with no stored ID yet, so Equals uses == for it, and every such
			// record gets the hash of -1.
			_ResourceRightsID = -1;
		}

		public ResourceRights(ResourceRights o)
		{
			_ResourceRightsID = o._ResourceRightsID;
			_Resource = o._Resource;
			_Access = o._Access;
			_UserGroupID = o._UserGroupID;
		}

		private long _ResourceRightsID;
		private ResourceTypes _Resource;
		private uint _Access;
		private long _UserGroupID;

		public override int GetHashCode()
		{
			return _ResourceRightsID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			ResourceRights other = obj as ResourceRights;
			if (other == null)
				return false;
			// An ID of 0 or below is not treated as a key: two new objects that both have -1 are
			// not matched by ID.
			if (_ResourceRightsID <= 0)
				return this == other;
			return _ResourceRightsID == other._ResourceRightsID;
		}

		[DataMember]
		public long ResourceRightsID
		{
			get { return _ResourceRightsID; }
			set { _ResourceRightsID = value; OnPropertyChanged("ResourceRightsID"); }
		}

		[DataMember]
		public ResourceTypes Resource
		{
			get { return _Resource; }
			set { _Resource = value; OnPropertyChanged("Resource"); }
		}

		[DataMember]
		public uint Access
		{
			get { return _Access; }
			set { _Access = value; OnPropertyChanged("Access"); }
		}

		[DataMember]
		public long UserGroupID
		{
			get { return _UserGroupID; }
			set { _UserGroupID = value; OnPropertyChanged("UserGroupID"); }
		}

		public static string TableName = "ResourceRights";

		public static List<string> Columns = new List<string>(new string[] {
			"ResourceRightsID",
			"Resource",
			"Access",
			"UserGroupID"
		});

		public static string PrimaryKey = "ResourceRightsID";
	}
}
