using System;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Exceptions
{
	/// <summary>
	/// Supports a collection of validation exception messages. (The ability in the past to invoke
	/// two or more validation exceptions has been replaced with a single validation exception that
	/// contains a collection of validation exception messages.)
	/// </summary>
	[Serializable]
	public class ValidationExceptionDetail
	{
        /// <summary>
        /// Message
        /// </summary>
        private string m_Message = "";
        /// <summary>
        /// Key
        /// </summary>
        private string m_Key = "";
        /// <summary>
        /// Tag
        /// </summary>
        private string m_Tag = "";
        
        /// <summary>
        /// Validation Exception Detail
        /// </summary>
        /// <param name="message">Message</param>
        public ValidationExceptionDetail(string message)
        {
            // Key and Tag stay empty strings rather than null when a shorter constructor is used.
            m_Message = message;
        }

        /// <summary>
        /// Validation Exception Detail
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="message">Message</param>
        public ValidationExceptionDetail(string key, string message) : this(message)
        {
            // Chained through the message constructor, so Message is set before Key.
            m_Key = key;
        }

        /// <summary>
        /// Validation Exception Detail
        /// </summary>
        /// <param name="tag">Tag</param>
        /// <param name="key">Key</param>
        /// <param name="message">Message</param>
        public ValidationExceptionDetail(string tag, string key, string message) : this(key, message)
        {
            // Chaining sets Message, then Key, then Tag; all three are read-only after
            // construction.
            m_Tag = tag;
        }

        /// <summary>
        /// Message
        /// </summary>
        /// <value>The message</value>
        public string Message
        {
            get { return m_Message; }
        }

        /// <summary>
        /// Key
        /// </summary>
        /// <value>The key</value>
        public string Key
        {
            get { return m_Key; }
        }

        /// <summary>
        /// Tag
        /// </summary>
        /// <value>The tag</value>
        public string Tag
        {
            get { return m_Tag; }
        }
	}
}
