using System;
using System.Runtime.Serialization;

namespace Melrilix.ProSystemFx.Security
{
	/// <summary>
	/// Serializable, with the protected serialization constructor, so it can cross remoting and
	/// AppDomain boundaries, such as the MarshalByRefObject handlers. It adds no fields, so the
	/// base constructor restores all state.
	/// </summary>
	[Serializable]
	public class UnrecognizedUserException : PfxSecurityException
	{
      /// <summary>
      /// Initializes a new instance of the <see cref="UnrecognizedUserException"/> class.
      /// </summary>
		public UnrecognizedUserException()
      {
      }


      /// <summary>
      /// Initializes a new instance of the <see cref="UnrecognizedUserException"/> 
      /// class with a specified error message.
      /// </summary>
      /// <param name="message">The message that describes the error.</param>
      public UnrecognizedUserException(string message)
			: base(message)
		{
      }


      /// <summary>
      /// Initializes a new instance of the <see cref="UnrecognizedUserException"/> 
      /// class with a specified error message.
      /// </summary>
      /// <param name="message">The message that describes the error.</param>
      /// <param name="inner">The exception that caused this exception.</param>
		public UnrecognizedUserException(string message, Exception inner)
			: base(message, inner)
		{
      }

      /// <summary>
      /// Initializes the new instance of the <see cref="UnrecognizedUserException"/>
      /// class with serialized data.
      /// </summary>
      /// <param name="info">The object that holds the serialized object data.</param>
      /// <param name="context">The contextual information about the source or destination.</param>
		protected UnrecognizedUserException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
