/*
 * Exception that carries a string error code next to its message; the three-argument constructor
 * appends extra information to the message before it reaches Exception.
 */
using System;

namespace Melrilix.Prosystemfx.Osd.Common.Exceptions
{
    [Serializable()]
    public class ValidationException: Exception
    {
        string errorCode = string.Empty;

		public ValidationException()
		{
		}

        public ValidationException(string errorCode, string message) : base(message)
        {
            this.errorCode = errorCode;
        }

        public ValidationException(string errorCode, string message, string additionalInfo)
			: base(ModifyMessage(message, additionalInfo))
        {
            this.errorCode = errorCode;
        }

        private static String ModifyMessage(string message, string additionalInfo)
        {
			// For message "Bad version" and additionalInfo "x", Message becomes "Bad version",
			// Environment.NewLine, then "Additional Info: x".
			return message + Environment.NewLine + "Additional Info: " + additionalInfo;
        }

        public string ErrorCode
        {
            get { return errorCode; }
        }
    }
}
