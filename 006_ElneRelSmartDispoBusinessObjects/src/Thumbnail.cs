/*
 * Links a stored file to the file that holds its thumbnail, through two file reference IDs, with
 * an optional pixel width and height. Like the other records here, it notifies on every setter,
 * compares by its key and exposes its table layout in static fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table Thumbnails; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class Thumbnail : NotifyBase
	{
		public Thumbnail()
		{
			_ThumbnailID = -1;
		}

		/// <summary>
		/// Copies the fields directly, so no change notification fires; o must not be null.
		/// </summary>
		public Thumbnail(Thumbnail o)
		{
			_ThumbnailID = o._ThumbnailID;
			_ParentFileReferenceID = o._ParentFileReferenceID;
			_ThumbFileReferenceID = o._ThumbFileReferenceID;
			_Width = o._Width;
			_Height = o._Height;
		}

		private long _ThumbnailID;
		private long _ParentFileReferenceID;
		private long _ThumbFileReferenceID;
		/// <summary>
		/// Width and Height are nullable, so a thumbnail may be stored without a known size.
		/// </summary>
		private int? _Width;
		private int? _Height;

		public override int GetHashCode()
		{
			return _ThumbnailID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Thumbnail other = obj as Thumbnail;
			if (other == null)
				return false;
			if (_ThumbnailID <= 0)
				return this == other;
			return _ThumbnailID == other._ThumbnailID;
		}

		[DataMember]
		public long ThumbnailID
		{
			get { return _ThumbnailID; }
			set { _ThumbnailID = value; OnPropertyChanged("ThumbnailID"); }
		}

		[DataMember]
		public long ParentFileReferenceID
		{
			get { return _ParentFileReferenceID; }
			set { _ParentFileReferenceID = value; OnPropertyChanged("ParentFileReferenceID"); }
		}

		[DataMember]
		public long ThumbFileReferenceID
		{
			get { return _ThumbFileReferenceID; }
			set { _ThumbFileReferenceID = value; OnPropertyChanged("ThumbFileReferenceID"); }
		}

		[DataMember]
		public int? Width
		{
			get { return _Width; }
			set { _Width = value; OnPropertyChanged("Width"); }
		}

		[DataMember]
		public int? Height
		{
			get { return _Height; }
			set { _Height = value; OnPropertyChanged("Height"); }
		}

		/// <summary>
		/// The table name is plural while the class name is singular, so code that builds queries
		/// must use this field and not the class name.
		/// </summary>
		public static string TableName = "Thumbnails";

		public static List<string> Columns = new List<string>(new string[] {
			"ThumbnailID",
			"ParentFileReferenceID",
			"ThumbFileReferenceID",
			"Width",
			"Height"
		});

		public static string PrimaryKey = "ThumbnailID";
	}
}
