/*
 * Defines an exception that carries an integer error code and a description alongside the usual
 * message. With only a code, the description is looked up in the assembly's culture resources;
 * with a code and a message, it is built from the enum's type and member names. Constructors
 * without a code leave ErrorCode at 0 and ErrorDescription null.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;
using System.Resources;
namespace Melrilix.ProSystemFx.Security.Sso.AdfsHelper
{
    [Serializable]
    public class AdfsFailedException : System.Exception
    {
        /// <summary>
        /// GetObjectData adds neither field, so both are back to defaults after deserialization.
        /// </summary>
        private Int32 __iErrorCode;
        private String __strErrorDescription;
        public AdfsFailedException() {
        }
        public AdfsFailedException(String strMessage) : base(strMessage) {
        }
        public AdfsFailedException(String strMessage, System.Exception innerException) : base(strMessage, innerException) {
        }
        protected AdfsFailedException(SerializationInfo info, StreamingContext context) : base(info, context)  {
        }

        /// <summary>
        /// The base message stays the default exception text here.
        /// </summary>
        public AdfsFailedException(AdfsExceptionConstants errorCode)
        {
            this.__iErrorCode = (Int32)errorCode;

            var rm = new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".Culture.Resource", Assembly.GetExecutingAssembly());
            // The key is the numeric code as a string, so code 5 reads key "5"; a missing key
            // gives null.
            this.__strErrorDescription = rm.GetString(((Int32)errorCode).ToString());
        }
        public AdfsFailedException(AdfsExceptionConstants errorCode, string strMessage): base(strMessage) 
        {
            this.__iErrorCode = (Int32)errorCode;

            // An undefined enum value makes ToString return its number instead of a member name.
            this.__strErrorDescription = errorCode.GetType().Name + "." + errorCode.ToString();
        }
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        public override string Message
        {
            get
            {
                return base.Message;
            }
        }
        public Int32 ErrorCode
        {
            get
            {
                return this.__iErrorCode;
            }
        }
        public String ErrorDescription
        {
            get
            {
                return this.__strErrorDescription;
            }
        }
    }
}
