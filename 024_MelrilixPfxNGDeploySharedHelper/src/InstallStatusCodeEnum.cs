namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
	/// <summary>
	/// The codes are kept as they stand; their numeric values are what is exchanged.
	/// </summary>
	public enum InstallStatusCodeEnum
	{
		DIP = 0,
		DTL = 1,
		IIP = 2,
		INS = 3,
		// Names the callers use; they are persisted by name (XML, service messages, ToString).
		Installed = 4,
		InstalledInSameVersion = 5,
		ServerInstallComplete = 6,
		Success = 7,
	}
}
