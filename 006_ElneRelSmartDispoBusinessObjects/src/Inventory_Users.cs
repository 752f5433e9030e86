/*
 * Holds one Inventory_Users row, linking an InventoryID to an EntityID and EntityType with a Sort
 * value; every setter raises a NotifyBase change notice. Equality and hashing both rest on
 * Inventory_UsersID, which starts at -1 in a new object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Inventory_Users; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Inventory_Users : NotifyBase
	{
		public Inventory_Users()
		{
			_Inventory_UsersID = -1;
		}

		/// <summary>
		/// Copies field by field and skips the setters, so the new object raises no notices. It
		/// keeps the source ID, so it is Equal to the source once that ID is positive.
		/// </summary>
		public Inventory_Users(Inventory_Users o)
		{
			_Inventory_UsersID = o._Inventory_UsersID;
			_InventoryID = o._InventoryID;
			_Sort = o._Sort;
			_EntityID = o._EntityID;
			_EntityType = o._EntityType;
		}

		private long _Inventory_UsersID;
		private long _InventoryID;
		private int _Sort;
		private long _EntityID;
		private int _EntityType;

		/// <summary>
		/// The hash follows the ID, so changing Inventory_UsersID while the object is in a hashed
		/// set or is a dictionary key leaves it under the old hash.
		/// </summary>
		public override int GetHashCode()
		{
			return _Inventory_UsersID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Inventory_Users other = obj as Inventory_Users;
			if (other == null)
				return false;
			if (_Inventory_UsersID <= 0)
				return this == other;
			return _Inventory_UsersID == other._Inventory_UsersID;
		}

		[DataMember]
		public long Inventory_UsersID
		{
			get { return _Inventory_UsersID; }
			set { _Inventory_UsersID = value; OnPropertyChanged("Inventory_UsersID"); }
		}

		[DataMember]
		public long InventoryID
		{
			get { return _InventoryID; }
			set { _InventoryID = value; OnPropertyChanged("InventoryID"); }
		}

		[DataMember]
		public int Sort
		{
			get { return _Sort; }
			set { _Sort = value; OnPropertyChanged("Sort"); }
		}

		[DataMember]
		public long EntityID
		{
			get { return _EntityID; }
			set { _EntityID = value; OnPropertyChanged("EntityID"); }
		}

		[DataMember]
		public int EntityType
		{
			get { return _EntityType; }
			set { _EntityType = value; OnPropertyChanged("EntityType"); }
		}

		public static string TableName = "Inventory_Users";

		/// <summary>
		/// Static and mutable, so every instance shares this list; the five names match the five
		/// fields in declaration order.
		/// </summary>
		public static List<string> Columns = new List<string>(new string[] {
			"Inventory_UsersID",
			"InventoryID",
			"Sort",
			"EntityID",
			"EntityType"
		});

		public static string PrimaryKey = "Inventory_UsersID";
	}
}
