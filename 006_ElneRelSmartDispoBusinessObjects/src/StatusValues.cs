namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Values 1 to 7 and 99. There is no 0 member, so a default of 0 has no name.
	/// </summary>
	public enum StatusValues
	{
		svNormal = 1, //normal operating
		svPending = 2, //e.g. Order for this asset does not exist yet or a new asset is added
		svDefect = 3, //asset cannot be used (e.g. Reparatur)
		svArchive = 4, //old asset is archived
		svReadOnly = 5, //asset should not be modified e.g. imported assets
		svLocked = 6, //asset is locked e.g. because it is planned
		svClosed = 7, //e.g. an inventory that is finished
		svDeleted = 99, //marked for deletion, will be deleted if no time stamps exist
	}
}
