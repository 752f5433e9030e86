/*
 * Holds one row of the FormPage table: a named, positioned page of a form with its top-level
 * fields. Form walks these fields when binding an entity or collecting attachments. Equality and
 * hashing go by FormPageID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Stored record of table FormPage; its columns are read in the order of Columns.
	/// </summary>
	[DataContract()]
	public class FormPage : NotifyBase
	{
		public FormPage()
		{
			_FormPageID = -1;
			_Name = _Config = "";
		}

		public FormPage(FormPage o)
		{
			_FormPageID = o._FormPageID;
			_FormID = o._FormID;
			_Name = o._Name;
			_Position = o._Position;
			_Config = o._Config;
			// Fields becomes a new list over the same FormField objects, so an edit to a field
			// shows in both pages.
			_Fields = new List<FormField>(o._Fields);
		}

		private long _FormPageID;
		private long _FormID;
		private string _Name;
		private int _Position;
		private string _Config;
		/// <summary>
		/// Empty by default, so walking a page whose fields are not loaded yields nothing. Fields
		/// is not among Columns.
		/// </summary>
		private List<FormField> _Fields = new List<FormField>();

		public override int GetHashCode()
		{
			return _FormPageID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			FormPage other = obj as FormPage;
			if (other == null)
				return false;
			// An ID of zero or below marks an unsaved page, such as the -1 from the default
			// constructor. Such pages are compared with == instead of by ID.
			if (_FormPageID <= 0)
				return this == other;
			return _FormPageID == other._FormPageID;
		}

		[DataMember]
		public long FormPageID
		{
			get { return _FormPageID; }
			set { _FormPageID = value; OnPropertyChanged("FormPageID"); }
		}

		[DataMember]
		public long FormID
		{
			get { return _FormID; }
			set { _FormID = value; OnPropertyChanged("FormID"); }
		}

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; OnPropertyChanged("Name"); }
		}

		[DataMember]
		public int Position
		{
			get { return _Position; }
			set { _Position = value; OnPropertyChanged("Position"); }
		}

		[DataMember]
		public string Config
		{
			get { return _Config; }
			set { _Config = value; OnPropertyChanged("Config"); }
		}

		[DataMember]
		public List<FormField> Fields
		{
			get { return _Fields; }
			set { _Fields = value; OnPropertyChanged("Fields"); }
		}

		public static string TableName = "FormPage";

		public static List<string> Columns = new List<string>(new string[] {
			"FormPageID",
			"FormID",
			"Name",
			"Position",
			"Config"
		});

		public static string PrimaryKey = "FormPageID";
	}
}
