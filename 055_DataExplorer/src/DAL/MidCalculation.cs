namespace DataExplorer.DAL
{
	/// <summary>How a mid's value over several logging intervals is formed.</summary>
	public static class MidCalculation
	{
		public enum FunctionType
		{
			Inst,
			Avg,
			Eq,
			Max,
			Min,
			CircAvg,
			Gliding,
			Tmp
		}
	}
}
