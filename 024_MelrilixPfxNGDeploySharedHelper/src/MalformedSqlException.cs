using System;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Exception to handle SQL Values that might get injected into some place within a variable first, then within
    /// <see cref="System.Data.SqlClient.SqlCommand"/> string.
    /// </summary>
    [Serializable()]
    public class MalformedSqlException : ApplicationException
    {
        #region "  Constructors  "

        /// <summary>
        /// Default constructor to define this exception.
        /// </summary>
        public MalformedSqlException()
        { }

        /// <summary>
        /// This constructor is called when there is a <see cref="MalformedSqlException"/> error.
        /// </summary>
        /// <param name="message"><see cref="String"/> message containing the <see cref="MalformedSqlException"/></param>
        public MalformedSqlException(string message) : base(message)
        { }

        /// <summary>
        /// Throw our <see cref="Exception"/>.
        /// </summary>
        /// <param name="message">Error message explaining the highlevel idea about the error that gets thrown.</param>
        /// <param name="inner">More inner <see cref="Exception"/>.</param>
        public MalformedSqlException(string message, Exception inner) : base(message, inner)
        { }

        #endregion "  Constructors  "
    }
}
