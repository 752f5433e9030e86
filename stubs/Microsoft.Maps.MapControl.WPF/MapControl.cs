// Stand-in for the tile service's WPF map control (Microsoft.Maps.MapControl.WPF), which no
// served package provides. 073 creates a hidden Map only to obtain a session key from its
// credentials provider; this control draws nothing and the provider hands back the key it holds.
using System;
using System.Windows.Controls;

namespace Microsoft.Maps.MapControl.WPF
{
	public class Credentials
	{
		public string ApplicationId { get; set; }
	}

	public abstract class CredentialsProvider
	{
		public abstract void GetCredentials(Action<Credentials> callback);
	}

	public class ApplicationIdCredentialsProvider : CredentialsProvider
	{
		public ApplicationIdCredentialsProvider(string applicationId)
		{
			ApplicationId = applicationId;
		}

		public string ApplicationId { get; set; }

		public override void GetCredentials(Action<Credentials> callback)
		{
			callback(new Credentials { ApplicationId = ApplicationId });
		}
	}

	public class Map : Control, IDisposable
	{
		public CredentialsProvider CredentialsProvider { get; set; }

		public event EventHandler<Core.LoadingErrorEventArgs> LoadingError;

		public void Dispose()
		{
			LoadingError = null;
		}
	}
}

namespace Microsoft.Maps.MapControl.WPF.Core
{
	public class LoadingErrorEventArgs : EventArgs
	{
		public LoadingErrorEventArgs(Exception loadingException)
		{
			LoadingException = loadingException;
		}

		public Exception LoadingException { get; private set; }
	}
}
