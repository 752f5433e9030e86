using System.ServiceModel;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// Extension of the WCF operation context that holds the service base
	/// of the current operation.
	/// </summary>
	public class OBMENOContext : IExtension<OperationContext>
	{
		#region STATIC STUFF
		/// <summary>
		/// Get the current OBMENOContext.
		/// </summary>
		public static OBMENOContext Current
		{
			get 
			{ 
				// Outside a WCF operation, such as on a client or a background thread, there is no
				// context and null is returned.
				if (OperationContext.Current == null)
					return null;

				// Returns null if no OBMENOContext was added to this operation's extensions.
				return OperationContext.Current.Extensions.Find<OBMENOContext>();
			}
		}
		#endregion

		#region IExtention<OperationContext
		/// <summary>
		/// Nothing is needed when attached or detached; the extension only carries ServiceBase for
		/// the lifetime of the operation.
		/// </summary>
		public void Attach(OperationContext owner)
		{
		}

		public void Detach(OperationContext owner)
		{
		}
		#endregion


		/// <summary>
		/// Current service base
		/// </summary>
		public ServiceBase ServiceBase
		{
			get;
			set;
		}
	}
}
