using System;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Default execution mode of business method execution. Values can be combined.
	/// </summary>
	[Flags]
	public enum AllowedClientTypes
	{
		/// <summary>
		/// No special mode.
		/// </summary>
		AllowAll = 0,
		/// <summary>
		/// Deny mobile. The execution should return an error, if executed at mobile client.
		/// </summary>
		DenyMobile = 1,
		/// <summary>
		/// Deny desktop. The execution should return an error, if executed at desktop client.
		/// </summary>
		DenyDesktop = 2,
	}
}
