using System;
using System.Runtime.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// A filter expression tree for the Get queries: AND/OR and the comparisons have Left and
	/// Right operands, IsNull/IsNotNull only Left; the leaves are a Column (ColumnName) or a
	/// Value. The data layer turns it into a WHERE clause with parameters.
	/// </summary>
	[DataContract]
	public class SelectFilter
	{
		[DataMember]
		public SelectFilterOperator Operator { get; set; }

		[DataMember]
		public SelectFilter Left { get; set; }

		[DataMember]
		public SelectFilter Right { get; set; }

		[DataMember]
		public string ColumnName { get; set; }

		[DataMember]
		public SelectFilterValue Value { get; set; }

		public static SelectFilter CreateIsEqual(string column, SelectFilterValue value)
		{
			return Create(SelectFilterOperator.Equal, column, value);
		}

		public static SelectFilter CreateLike(string column, string pattern)
		{
			return Create(SelectFilterOperator.Like, column, new SelectFilterValue(pattern));
		}

		private static SelectFilter Create(SelectFilterOperator op, string column, SelectFilterValue value)
		{
			return new SelectFilter {
				Operator = op,
				Left = new SelectFilter { Operator = SelectFilterOperator.Column, ColumnName = column },
				Right = new SelectFilter { Operator = SelectFilterOperator.Value, Value = value }
			};
		}
	}

	/// <summary>
	/// A typed constant of a filter; the field that matches Type holds the value.
	/// </summary>
	[DataContract]
	public class SelectFilterValue
	{
		public SelectFilterValue()
		{
		}

		public SelectFilterValue(string value)
		{
			Type = SelectFilterValueType.String;
			SValue = value;
		}

		[DataMember]
		public SelectFilterValueType Type { get; set; }

		[DataMember]
		public string SValue { get; set; }

		[DataMember]
		public long? IValue { get; set; }

		[DataMember]
		public double? DValue { get; set; }

		[DataMember]
		public DateTime? DTValue { get; set; }

		[DataMember]
		public bool? BValue { get; set; }
	}
}
