using System;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.Practices.TransientFaultHandling;

namespace MELRILIX.Infrastructure.ELExtension.TransientFaultHandling
{
    /// <summary>
    /// Finds a SqlException transient when one of its errors is a timeout, a deadlock or a lost or refused
    /// connection. Like the service strategies, it looks at the exception and its direct inner exception.
    /// </summary>
    public sealed class PfxSQLTransientErrorDetectionStrategy : ITransientErrorDetectionStrategy
    {
        /// <summary>
        /// -2 timeout, 20/64/233 connection broken, 1205 deadlock victim, 4060 database unavailable,
        /// 10053/10054/10060 transport errors, 10928/10929/40197/40501/40613 server busy or failing over.
        /// </summary>
        private static readonly int[] TransientErrorNumbers = { -2, 20, 64, 233, 1205, 4060, 10053, 10054, 10060, 10928, 10929, 40197, 40501, 40613 };

        public bool IsTransient(Exception ex)
        {
            return ex != null && (CheckIsTransient(ex) || (ex.InnerException != null && CheckIsTransient(ex.InnerException)));
        }

        private static bool CheckIsTransient(Exception ex)
        {
            var sqlException = ex as SqlException;
            return sqlException != null && sqlException.Errors.Cast<SqlError>().Any(e => TransientErrorNumbers.Contains(e.Number));
        }
    }
}
