namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Msi
{
	//
	// This enum corresponds to summary information Property ID described in:
	// http://msdn.microsoft.com/en-us/library/aa372049.aspx
	//
	public enum PIDEnum
	{
		/// <summary>
		/// Values are Windows Installer summary information property IDs and must not change.
		/// </summary>
		DICTIONARY = 0,
		CODEPAGE = 1,
		TITLE = 2,
		SUBJECT = 3,
		AUTHOR = 4,
		KEYWORDS = 5,
		COMMENTS = 6,
		TEMPLATE = 7,
		LASTAUTHOR = 8,
		REVNUMBER = 9,
		EDITTIME = 10,
		LASTPRINTED = 11,
		CREATE_DTM = 12,
		LASTSAVE_DTM = 13,
		PAGECOUNT = 14,
		WORDCOUNT = 15,
		CHARCOUNT = 16,
		THUMBNAIL = 17,
		APPNAME = 18,
		SECURITY = 19,
	}
}
