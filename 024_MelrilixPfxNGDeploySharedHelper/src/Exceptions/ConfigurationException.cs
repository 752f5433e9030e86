/*
 * Exception type for configuration errors that also collects structured details. Each constructor
 * that takes a message records one ExceptionDetail with that message and any key or tag given,
 * while the parameterless one leaves Details empty.
 */
using System;
using System.Collections.Generic;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Exceptions
{
	[Serializable()]
	public class ConfigurationException : System.ApplicationException			
	{
		private List<ExceptionDetail> m_Details = new List<ExceptionDetail>();


		public ConfigurationException(): base() 
		{}

		public ConfigurationException(string message):base(message) 
		{
			m_Details.Add(new ExceptionDetail(message));
		}

		public ConfigurationException(string message, System.Exception inner):base(message, inner) 
		{
			m_Details.Add(new ExceptionDetail(message));
		}

		public ConfigurationException(string key, string message):base(message) 
		{
			m_Details.Add(new ExceptionDetail(key, message));	
		}

		public ConfigurationException(string tag, string key, string message):base(message) 
		{
			m_Details.Add(new ExceptionDetail(tag, key, message));
		}

		/// <summary>
		/// Returns the live list, so callers can add further details to it.
		/// </summary>
		public List<ExceptionDetail> Details{get{return m_Details;}}
	}
}
