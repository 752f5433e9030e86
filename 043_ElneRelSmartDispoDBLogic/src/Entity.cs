namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// Column names that every entity table shares.
	/// </summary>
	public static class Entity
	{
		public const string StatusColumnName = "Status";
	}

	/// <summary>
	/// A reference from an order or delivery item to the item it moves (ItemID, ItemType).
	/// </summary>
	public class ItemRef
	{
		public long? ItemID { get; set; }

		public int? ItemType { get; set; }
	}
}
