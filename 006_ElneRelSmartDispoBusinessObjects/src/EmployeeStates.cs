namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// 0 means no state has been set. The comments on the members are in German.
	/// </summary>
	public enum EmployeeStates
	{
		esNotSet = 0,
		/// <summary>
		/// Mitarbeiter von Arbeitsplatz abwesend (Dienstgang, zu Pausenraum gegangen)
		/// </summary>
		esOnTheRoad = 1,
		/// <summary>
		/// Mitarbeiter am Arbeitsplatz und Status unbekannt
		/// </summary>
		esPresent = 2,
		/// <summary>
		/// Pause
		/// </summary>
		esPause = 3,
		/// <summary>
		/// Abwesend
		/// </summary>
		esAbsent = 4,
	}
}
