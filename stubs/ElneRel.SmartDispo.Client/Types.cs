// Stand-in for the types of the SmartDispo server's client (ElneRel.SmartDispo.Client) that
// CachedClient uses: the licence and version answers, the notification delegates and the
// results nested in ServiceClient. Written from their callers; the server is not here.
using System;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.Client
{
	/// <summary>
	/// The server's licence as it reports it.
	/// </summary>
	public class LicenseInfo
	{
		public LicenseFeatures Features { get; set; }

		public DateTime? ValidUntil { get; set; }
	}

	/// <summary>
	/// The server's self-description; needs no login.
	/// </summary>
	public class Description
	{
		public string Version { get; set; }
	}

	public delegate void NotificationHandler(EntityTypes entityType, long entityID);

	public delegate void ActionNotificationHandler(EntityTypes entityType, long entityID, string action);

	public delegate void SubscriptionHandler(EntityTypes entityType);

	public delegate void PingHandler();

	public delegate void UploadFileProgress(long sent, long total);

	public partial class ServiceClient
	{
		public delegate void ServiceErrorHandler(Exception error);

		public class UpdateServiceTaskResult
		{
			public ServiceTask ServiceTask { get; set; }

			public ServiceTask SuccessorTask { get; set; }
		}

		public class ServiceReportCounts
		{
			public long Draft { get; set; }

			public long Submitted { get; set; }
		}

		public class AttributeTypeUsageResult
		{
			public bool IsUsed { get; set; }

			public long Count { get; set; }
		}
	}
}
