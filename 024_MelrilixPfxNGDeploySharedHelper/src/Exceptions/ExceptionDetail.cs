/*
 * Read-only message, key and tag triple; the constructors chain from three arguments down to one,
 * and any part not given stays an empty string rather than null.
 */
using System;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Exceptions
{
	[Serializable()]
	public class ExceptionDetail
	{
		private string m_Message = "";
		private string m_Key = "";
		private string m_Tag = "";

		public ExceptionDetail(string message) 
		{
			m_Message = message;
		}
		
		public ExceptionDetail(string key, string message):this(message) 
		{
			m_Key = key;
		}
		
		public ExceptionDetail(string tag, string key, string message):this(key, message) 
		{
			m_Tag = tag;
		}

		public string Message
		{
			get{return m_Message;}
		}
		public string Key
		{
			get{return m_Key;}
		}

		public string Tag
		{
			get{return m_Tag;}
		}
	}
}
