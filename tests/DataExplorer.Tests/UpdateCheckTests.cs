/*
 * Runs the update check against a listing served from this machine. Check starts an HttpListener
 * on a free loopback port that answers paths ending in /content.php with the listing, .txt paths
 * with the notes and anything else with 404. It then points the UrlUpdates setting at that
 * listener and waits for CheckForUpdatesAsync.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DataExplorer.Properties;
using DataExplorer.Updater;
using Xunit;

// The update server is outside: the setting points the check at a listing served on this machine.
public class UpdateCheckTests
{
	static WebFile Check(string listing, string notes)
	{
		// Binding port 0 lets the system pick a free port, which is released at once so
		// HttpListener can take it.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string baseUrl = "http://127.0.0.1:" + port + "/UpdaterData/";
		using (var listener = new HttpListener())
		{
			listener.Prefixes.Add(baseUrl);
			listener.Start();
			Task.Run(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context;
					// Disposing the listener makes GetContext throw, which ends this loop.
					try { context = listener.GetContext(); } catch (Exception) { return; }
					string path = context.Request.Url.AbsolutePath;
					string body = path.EndsWith("/content.php") ? listing : path.EndsWith(".txt") ? notes : null;
					context.Response.StatusCode = body == null ? 404 : 200;
					byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
					context.Response.OutputStream.Write(bytes, 0, bytes.Length);
					context.Response.Close();
				}
			});
			Settings.Default["UrlUpdates"] = baseUrl;
			return WebContentFacade.CheckForUpdatesAsync(CancellationToken.None).Result;
		}
	}

	[Fact]
	public void TheNewestListedInstallerIsOfferedWithItsNotes()
	{
		// Version 99.1 is chosen although it is not last in the listing, and the description comes
		// from the .txt entry.
		var file = Check("MeldeRiaDataExplorer_V0.9.0.0.msi\nMeldeRiaDataExplorer_V99.1.0.0.msi\nMeldeRiaDataExplorer_V99.0.0.0.msi\nMeldeRiaDataExplorer.txt", "What is new");

		Assert.True(file.NewVersionAvailable);
		Assert.Equal(new Version(99, 1, 0, 0), file.Version);
		Assert.EndsWith("/UpdaterData/MeldeRiaDataExplorer_V99.1.0.0.msi", file.Url);
		Assert.Equal("What is new", file.Description);
	}

	[Fact]
	public void NoNewerInstallerIsNoUpdateAndABadListingIsUnknown()
	{
		Assert.False(Check("MeldeRiaDataExplorer_V0.9.0.0.msi\nOther_V99.0.0.0.msi", "").NewVersionAvailable);
		// A listing whose version part does not parse leaves the answer unknown (null) rather than
		// false.
		Assert.Null(Check("MeldeRiaDataExplorer_Vnext.msi", "").NewVersionAvailable);
	}
}
