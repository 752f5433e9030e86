namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// The services that the application hands to the business objects: the data helper that
	/// resolves references and the notifier that delivers property changes.
	/// </summary>
	public static class Common
	{
		public static IDatabaseHelper DatabaseHelper { get; private set; }

		public static void SetClientDBHelper(IDatabaseHelper helper)
		{
			DatabaseHelper = helper;
		}

		public static IPropertyNotifyBase PropertyNotifyBase { get; set; }
	}
}
