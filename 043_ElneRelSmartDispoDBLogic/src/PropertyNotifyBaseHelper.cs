using System;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel;

using PELLERIX.Common;
using System.Windows.Threading;

using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// Class that implements IPropertyNotifyBase for notification of property changes
	/// </summary>
	public class PropertyNotifyBaseHelper : IPropertyNotifyBase
	{
		/// <summary>
		/// Dictionary of pending operations to reduce buildup of pending invoke delegate calls if UI is blocked
		/// </summary>
		Dictionary<string, List<DispatcherOperation>> pendingOperations = new Dictionary<string, List<DispatcherOperation>>();

		/// <summary>
		/// Dictionary of pending operations for changing (not yet changed) event
		/// </summary>
		Dictionary<string, List<DispatcherOperation>> pendingChangingOperations = new Dictionary<string, List<DispatcherOperation>>();


		/// <summary>
		/// Call this function when the object has changed
		/// </summary>
		/// <param name="nb">Notification object</param>
		/// <param name="propertyName">Name of the property that changed</param>
		public void OnPropertyChanged(NotifyBase nb, string propertyName)
		{
			if (nb.StopNotification)
				return;

			// tell ourselfs that a property l changed --used by property change manager
			PropertyChangedEventHandler propertyChanged = nb.PropertyChangedEvent;
			if (propertyChanged != null)
			{
				// This prevents that the call to the UI thread literally clogs up the system with gazillion pending messages
				// because the user UI ist not pumping
				// therefore we don't send another message if there is one pending!

				lock (pendingOperations)
				{
					// get the pending operations for this named property
					List<DispatcherOperation> pending = null;
					// A new list is only stored back in the dictionary after the loop, so the key
					// exists from the first notice onward even if no operation was started.
					if (pendingOperations.ContainsKey(propertyName))
					{
						pending = pendingOperations[propertyName];
					}
					else
					{
						pending = new List<DispatcherOperation>();
					}
				

					// get events from invocationlist and call them
					Delegate[] dl = propertyChanged.GetInvocationList();
					// Pending slots are matched to handlers by position in the invocation list, so if
					// handlers are added or removed between calls, a slot can belong to a different
					// handler than before.
					for (int i = 0; i < dl.Length; i++)
					{
						Delegate d = dl[i];

						// check if there is an existing pending operation its not done yet
						if (i >= pending.Count || pending[i] == null || pending[i].Status != DispatcherOperationStatus.Pending)
						{
							// there is no existing pending operation for this invoke list, and as index
							// Start a new pending operation
							PropertyChangedEventArgs args = new PropertyChangedEventArgs(propertyName);

							//*** Under some circumstances we get references to disposed objects
							//*** when these control objects go out of scope. Therefore
							//*** weak events are not an option!

							DispatcherOperation op = PELLERIX.Common.Helper.callDispatcherDelegate(d, new object[] { nb, args });
							// A null operation means nothing was queued, so the slot keeps its earlier
							// value and the next notice will try again.
							if (op != null)
							{
								op.Completed += new EventHandler(Op_Completed);
								// operation was started -- insert into pending list
								if (i < pending.Count)
									pending[i] = op;
								else
									pending.Add(op);
							}
						}
					}
					// re-insert the stuff into our dictionary
					pendingOperations[propertyName] = pending;
				}
			}
		}

		/// <summary>
		/// Call when pending operation is complete - removes the completed call
		/// </summary>
		void Op_Completed(object sender, EventArgs e)
		{
			DispatcherOperation dispOp = sender as DispatcherOperation;
			if (dispOp == null) return;

			// find the operation in pending
			lock (pendingOperations)
			foreach (List<DispatcherOperation> li in pendingOperations.Values)
			{
				for (int i = 0; i < li.Count; i++)
				{
					if (li[i] == dispOp)
					{
						// The slot is set to null rather than removed so the other slots keep
						// their positions in the invocation list.
						li[i] = null;	// remove object
						return;
					}
				}
			}
		}

		public void OnPropertyChanging(NotifyBase nb, string propertyName)
		{
			if (nb.StopNotification)
				return;

			// tell ourselfs that a property l changed --used by property change manager
			PropertyChangingEventHandler propertyChanging = nb.PropertyChangingEvent;
			if (propertyChanging != null)
			{
				// This prevents that the call to the UI thread literally clogs up the system with gazillion pending messages
				// because the user UI ist not pumping
				// therefore we don't send another message if there is one pending!

				lock (pendingChangingOperations)
				{
					// get the pending operations for this named property
					List<DispatcherOperation> pending = null;
					// Changing notices use their own dictionary, so a queued changed notice never
					// suppresses a changing notice for the same property, and the reverse.
					if (pendingChangingOperations.ContainsKey(propertyName))
					{
						pending = pendingChangingOperations[propertyName];
					}
					else
					{
						pending = new List<DispatcherOperation>();
					}

					// get events from invocationlist and call them
					Delegate[] dl = propertyChanging.GetInvocationList();
					for (int i = 0; i < dl.Length; i++)
					{
						Delegate d = dl[i];

						// check if there is an existing pending operation its not done yet
						if (i >= pending.Count || pending[i] == null || pending[i].Status != DispatcherOperationStatus.Pending)
						{
							// there is no existing pending operation for this invoke list, and as index
							// Start a new pending operation
							PropertyChangingEventArgs args = new PropertyChangingEventArgs(propertyName);

							//*** Under some circumstances we get references to disposed objects
							//*** when these control objects go out of scope. Therefore
							//*** weak events are not an option!

							DispatcherOperation op= PELLERIX.Common.Helper.callDispatcherDelegate(d, new object[] { nb, args }, DispatcherPriority.Input);
							if (op != null)
							{
								op.Completed += new EventHandler(Op_Completed1);
								// operation was started -- insert into pending list
								if (i < pending.Count)
									pending[i] = op;
								else
									pending.Add(op);
							}
						}
					}
					// re-insert the stuff into our dictionary
					pendingChangingOperations[propertyName] = pending;
				}
			}
		}

		/// <summary>
		/// Call when pending operation is complete - removes the completed call
		/// </summary>
		void Op_Completed1(object sender, EventArgs e)
		{
			DispatcherOperation dispOp = sender as DispatcherOperation;
			if (dispOp == null) return;

			// find the operation in pending
			lock (pendingChangingOperations)
			foreach (List<DispatcherOperation> li in pendingChangingOperations.Values)
			{
				for (int i = 0; i < li.Count; i++)
				{
					if (li[i] == dispOp)
					{
						li[i] = null;	// remove object
						return;
					}
				}
			}
		}

	}
}
