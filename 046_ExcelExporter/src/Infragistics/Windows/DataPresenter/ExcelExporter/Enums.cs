namespace Infragistics.Windows.DataPresenter.ExcelExporter
{
	/// <summary>
	/// Specifies what action to take when options are such that the exported data could cause a file overflow to occur.
	/// </summary>
	public enum FileLimitBehaviour
	{
		/// <summary>
		/// An exception is thrown as soon as this condition is detected.
		/// </summary>
		ThrowException = 0,

		/// <summary>
		/// The exported data is truncated.
		/// </summary>
		TruncateData = 1,
	}

	/// <summary>
	/// Specifies whether a row of empty cells is inserted after each collection of child records.
	/// </summary>
	public enum ChildRecordCollectionSpacing
	{
		/// <summary>
		/// No rows. This is the default value.
		/// </summary>
		None = 0,

		/// <summary>
		/// A single row.
		/// </summary>
		SingleRow = 1
	}
}
