using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects.Report
{
	/// <summary>
	/// A report the server computes (costs, operation times, costs per asset): one or more tables.
	/// </summary>
	[DataContract]
	public class Report
	{
		[DataMember]
		public string Title { get; set; }

		[DataMember]
		public List<Table> Tables { get; set; } = new List<Table>();
	}

	[DataContract]
	public class Table
	{
		[DataMember]
		public string Title { get; set; }

		[DataMember]
		public List<Column> Columns { get; set; } = new List<Column>();

		[DataMember]
		public List<Row> Rows { get; set; } = new List<Row>();
	}

	/// <summary>
	/// A column: its heading, the type of its cells' value and how that value is shown.
	/// </summary>
	[DataContract]
	public class Column
	{
		[DataMember]
		public string Title { get; set; }

		[DataMember]
		public ColumnType DataType { get; set; }

		[DataMember]
		public ColumnFormatType FormatType { get; set; }
	}

	[DataContract]
	public class Row
	{
		[DataMember]
		public List<Cell> Cells { get; set; } = new List<Cell>();
	}

	/// <summary>
	/// A cell; the value that matches its column's DataType is set.
	/// </summary>
	[DataContract]
	public class Cell
	{
		[DataMember]
		public string StringValue { get; set; }

		[DataMember]
		public long? IntegerValue { get; set; }

		[DataMember]
		public double? DoubleValue { get; set; }

		[DataMember]
		public DateTime? DateTimeValue { get; set; }
	}

	/// <summary>
	/// Settings the server reads when it computes a report; they travel as they are.
	/// </summary>
	[DataContract]
	public class CostsReportSettings
	{
	}

	[DataContract]
	public class OperationTimeReportSettings
	{
	}

	[DataContract]
	public class CostsPerAssetSettings
	{
	}
}
