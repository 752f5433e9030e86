/*
 * Opens the license page address from the resources with the shell's default handler.
 */
using System.Diagnostics;

namespace DataExplorer
{
	public class GetLicenseDataContext : ObservableModel
	{
		#region links to information

		public void LinkClick()
		{
			var ps = new System.Diagnostics.ProcessStartInfo(Properties.Resources.Url_GetLicense)
				{
					UseShellExecute = true
				};
			Process.Start(ps);
		}

		#endregion
	}
}
