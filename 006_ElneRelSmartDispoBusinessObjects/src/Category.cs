/*
 * Holds one category with an optional parent ID, a name and a description, plus lists of child
 * categories and assets and an IsExpanded flag. It hands EntityBase its ID, type, name, table,
 * columns and key. Children, Assets and IsExpanded have no column, so they travel only through
 * serialization. Clone runs the copy constructor, which sends base state through base(o). Equality
 * and hashing key on the category ID, with zero or below meaning unsaved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Category; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Category : EntityBase
	{
		public Category()
		{
			_CategoryID = -1;
			// Both strings start empty, so GetName gives "" for a fresh category.
			_Name = _Description = "";
		}

		public Category(Category o)
			: base(o)
		{
			_CategoryID = o._CategoryID;
			_ParentID = o._ParentID;
			_Name = o._Name;
			_Description = o._Description;
			// The copy gets new lists that share their elements: adding to the clone's Children or
			// Assets leaves the source's lists alone, but editing a child Category or Asset shows
			// in both. A null source list makes List's constructor throw ArgumentNullException.
			_Children = new List<Category>(o._Children);
			_Assets = new List<Asset>(o._Assets);
			_IsExpanded = o._IsExpanded;
		}

		private long _CategoryID;
		private long? _ParentID;
		private string _Name;
		private string _Description;
		private List<Category> _Children = new List<Category>();
		private List<Asset> _Assets = new List<Asset>();
		private bool _IsExpanded;

		public override EntityBase Clone()
		{
			return new Category(this);
		}

		protected override long GetEntityID()
		{
			return _CategoryID;
		}

		protected override EntityTypes GetEntityType()
		{
			return EntityTypes.etCategory;
		}

		protected override string GetName()
		{
			return _Name;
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
			return new List<string>();
		}

		protected override string GetPrimaryKey()
		{
			return PrimaryKey;
		}

		public override int GetHashCode()
		{
			// The hash follows the ID, so keep the ID fixed while the category is a hashed key.
			return _CategoryID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Category other = obj as Category;
			if (other == null)
				return false;
			// A new category (ID -1) equals only itself under ==.
			if (_CategoryID <= 0)
				return this == other;
			return _CategoryID == other._CategoryID;
		}

		[DataMember]
		public long CategoryID
		{
			get { return _CategoryID; }
			set { _CategoryID = value; OnPropertyChanged("CategoryID"); }
		}

		[DataMember]
		public long? ParentID
		{
			get { return _ParentID; }
			set { _ParentID = value; OnPropertyChanged("ParentID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public string Description
		{
			get { return _Description; }
			set { _Description = value; OnPropertyChanged("Description"); }
		}

		[DataMember]
		public List<Category> Children
		{
			get { return _Children; }
			set { _Children = value; OnPropertyChanged("Children"); }
		}

		[DataMember]
		public List<Asset> Assets
		{
			get { return _Assets; }
			set { _Assets = value; OnPropertyChanged("Assets"); }
		}

		[DataMember]
		public bool IsExpanded
		{
			get { return _IsExpanded; }
			set { _IsExpanded = value; OnPropertyChanged("IsExpanded"); }
		}

		public static string TableName = "Category";

		public static List<string> Columns = new List<string>(new string[] {
			"CategoryID",
			"ParentID",
			"Name",
			"Description",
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

		public static string PrimaryKey = "CategoryID";
	}
}
