namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// A kind of time span offered by the planning helper (IDispoHelper.GetSpanType); the planning
	/// view that fills it is not here.
	/// </summary>
	public class SpanType
	{
	}
}
