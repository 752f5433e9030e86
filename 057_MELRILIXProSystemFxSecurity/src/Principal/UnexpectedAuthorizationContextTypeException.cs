/*
 * Exception raised when an authorization context's type does not match what a permission requires.
 * It offers the usual constructors, including the protected one that rebuilds the exception when
 * it is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Melrilix.ProSystemFx.Security.Principal
{
    [Serializable]
    public class UnexpectedAuthorizationContextTypeException : PfxSecurityException
    {
        public UnexpectedAuthorizationContextTypeException(string message, Exception inner) : base(message, inner)
        {
        }
        public UnexpectedAuthorizationContextTypeException()
        {
        }
        public UnexpectedAuthorizationContextTypeException(string message) : base(message)
        {
        }
        protected UnexpectedAuthorizationContextTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
