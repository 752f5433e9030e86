using System;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Thrown when a call failed in a way that a retry can fix, e.g. once proxy credentials are given.
    /// </summary>
    [Serializable]
    public class RetryRequiredException : Exception
    {
        public RetryRequiredException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
