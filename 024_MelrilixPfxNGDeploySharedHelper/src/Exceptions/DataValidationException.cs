/*
 * Exception type for validation errors with the same constructor pattern: every constructor that
 * takes a message adds one ValidationExceptionDetail built from the message plus the optional key
 * and tag, and the parameterless constructor leaves Details empty.
 */
using System;
using System.Collections.Generic;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Exceptions
{
	[Serializable()]
	public class DataValidationException : System.ApplicationException
	{
		private List<ValidationExceptionDetail> m_Details = new List<ValidationExceptionDetail>();

		
		public DataValidationException(): base() 
		{}
		
		
		public DataValidationException(string message):base(message) 
		{
			m_Details.Add(new ValidationExceptionDetail(message));
		}
		
		
		public DataValidationException(string message, System.Exception inner):base(message, inner) 
		{
			m_Details.Add(new ValidationExceptionDetail(message));
		}

		
		public DataValidationException(string key, string message):base(message) 
		{
			m_Details.Add(new ValidationExceptionDetail(key, message));	
		}
		
		public DataValidationException(string tag, string key, string message):base(message) 
		{
			m_Details.Add(new ValidationExceptionDetail(tag, key, message));
		}
		
		/// <summary>
		/// Exposes the list itself rather than a copy, so details added by callers stay with the
		/// exception.
		/// </summary>
		public List<ValidationExceptionDetail> Details{get{return m_Details;}}

	}
}
