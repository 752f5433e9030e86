namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// The list of asset time stamps of a planning row, owner of a write cache
	/// (IDispoHelper.CreateWriteCache); the planning view that fills it is not here.
	/// </summary>
	public class TimeLineStampList
	{
	}
}
