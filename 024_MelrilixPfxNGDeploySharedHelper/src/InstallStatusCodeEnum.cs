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
	}
}
