using ModelEntities = ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Diagnostics;
using Trace	= PELLERIX.Trace;
using DateTime = System.DateTime;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// The ConfigChangedNotifier takes care of fireing the client-side configuration-changed event.
	/// The internal notification is fired from config service callback via rest connection and is placed
	/// in the event queue.
	/// </summary>
	internal class ConfigChangedNotifier
	{
		/// <summary>
		/// The name is stored but is not read anywhere in this class.
		/// </summary>
		string _name;
		Action<ModelEntities.Configuration> _changed;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">The name of the configuration that changed</param>
		/// <param name="changed">The client-side 'CachedClient.OnConfigurationChanged()' method</param>
		public ConfigChangedNotifier( string name, Action<ModelEntities.Configuration> changed)
		{
			_name = name;
			_changed = changed;
		}

		/// <summary>
		/// A null callback makes this a no-op. Otherwise the callback is handed to the dispatcher
		/// helper with config as its only argument rather than being invoked directly here.
		/// </summary>
		public void InvokeChanged( ModelEntities.Configuration config)
		{
			if( _changed != null)
				PELLERIX.Common.Helper.callDispatcherDelegate( _changed, new object[] { config } );
		}
	}
}
