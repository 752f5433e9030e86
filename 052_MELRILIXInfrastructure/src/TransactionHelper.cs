using System;
using System.Transactions;

namespace MELRILIX.Infrastructure
{
    /// <summary>
    /// Library of methods used to interact with transactions in a consistent manner.
    /// </summary>
    /// <remarks>
    /// This class provides a common interface for instantiation of
    /// transactions. This facilitates automatically discovering
    /// and joining to ambient transactions.
    /// </remarks>
    public static class TransactionHelper
    {
        /// <summary>
        /// Creates a suitable <see cref="TransactionScope"/>, which is either ambient or new.
        /// </summary>
        /// <returns>An instance of <see cref="TransactionScope"/>.</returns> 
        /// <remarks> <para>Creates a new, or ambient, transaction using the given transaction scope (required, requiresNew or suppress). </para>
        /// <para>The transaction will default to 1 minute and use committed level isolation.  See http://msdn.microsoft.com/en-us/library/ms379571%28v=vs.80%29.aspx#acidqsa_topic5 for more isolation guidance.</para></remarks>
        public static TransactionScope CreateTransactionScope()
        {
            // TimeSpan.Zero means "no timeout given" throughout this class, so a zero timeout
            // cannot be requested explicitly.
            return GetTransactionScope(TransactionScopeOption.Required, IsolationLevel.ReadCommitted, TimeSpan.Zero);
        }

        /// <summary>
        /// Creates a suitable <see cref="TransactionScope"/>, which is either ambient or new.
        /// </summary>
        /// <param name="scopeTimeout">A <see cref="TimeSpan"/> indicating how long the transaction should last if not committed.</param>
        /// <returns>An instance of <see cref="TransactionScope"/>.</returns>
        /// <remarks> <para>Creates a new, or ambient, transaction using the given transaction scope (required, requiresNew or suppress). </para>
        /// <para>The transaction will default to committed level isolation.  See http://msdn.microsoft.com/en-us/library/ms379571%28v=vs.80%29.aspx#acidqsa_topic5 for more isolation guidance.</para></remarks>
        public static TransactionScope CreateTransactionScope(TimeSpan scopeTimeout)
        {
            return GetTransactionScope(TransactionScopeOption.Required, IsolationLevel.ReadCommitted, scopeTimeout);
        }

        /// <summary>
        /// Creates a suitable <see cref="TransactionScope"/>, which is either ambient or new.
        /// </summary>
        /// <param name="level">A value of isolation.</param>
        /// <returns>An instance of <see cref="TransactionScope"/>.</returns>
        /// <remarks> <para>Creates a new, or ambient, transaction using the given transaction scope (required, requiresNew or suppress). </para>
        /// <para>The transaction will default to a 1 minute timeout.</para></remarks>
        public static TransactionScope CreateTransactionScope(IsolationLevel level)
        {
            return GetTransactionScope(TransactionScopeOption.Required, level, TimeSpan.Zero);
        }

        /// <summary>
        /// Creates a suitable <see cref="TransactionScope"/>, which is either ambient or new.
        /// </summary>
        /// <param name="level">A value of isolation.</param>
        /// <param name="scopeTimeout">A <see cref="TimeSpan"/> indicating how long the transaction should last if not committed.</param>
        /// <returns>An instance of <see cref="TransactionScope"/>.</returns>
        /// <remarks> <para>Creates a new, or ambient, transaction using the given transaction scope (required, requiresNew or suppress). </para></remarks>
        public static TransactionScope CreateTransactionScope(IsolationLevel level, TimeSpan scopeTimeout)
        {
            return GetTransactionScope(TransactionScopeOption.Required, level, scopeTimeout);
        }

        /// <summary>
        /// Creates a suitable <see cref="TransactionScope"/>, which is either ambient or new.
        /// </summary>
        /// <param name="scopeOption">The transaction scope option of required (default), requiresNew or suppress.  See <see cref="TransactionScopeOption"/>.  </param>
        /// <returns>An instance of <see cref="TransactionScope"/>.</returns> 
        /// <remarks> <para>Creates a new, or ambient, transaction using the given transaction scope (required, requiresNew or suppress). </para>
        /// </remarks>
        public static TransactionScope CreateTransactionScope(TransactionScopeOption scopeOption)
        {
            return GetTransactionScope(scopeOption, IsolationLevel.ReadCommitted, TimeSpan.Zero);
        }

        /// <summary>
        /// Creates a suitable <see cref="TransactionScope"/>, which is either ambient or new.
        /// </summary>
        /// <param name="scopeOption">The transaction scope option of required (default), requiresNew or suppress.  See <see cref="TransactionScopeOption"/>.  </param>
        /// <param name="level">A value of isolation.</param>
        /// <returns>An instance of <see cref="TransactionScope"/>.</returns>
        /// <remarks> <para>Creates a new, or ambient, transaction using the given transaction scope (required, requiresNew or suppress). </para>
        /// </remarks>
        public static TransactionScope CreateTransactionScope(TransactionScopeOption scopeOption, IsolationLevel level)
        {
            return GetTransactionScope(scopeOption, level, TimeSpan.Zero);
        }

        /// <summary>
        /// Creates a suitable <see cref="TransactionScope"/>, which is either ambient or new.
        /// </summary>
        /// <param name="scopeOption">The transaction scope option of required (default), requiresNew or suppress.  See <see cref="TransactionScopeOption"/>.  </param>
        /// <param name="scopeTimeout">A <see cref="TimeSpan"/> indicating how long the transaction should last if not committed.</param>
        /// <returns>An instance of <see cref="TransactionScope"/>.</returns>
        /// <remarks> <para>Creates a new, or ambient, transaction using the given transaction scope (required, requiresNew or suppress). </para>
        /// </remarks>
        public static TransactionScope CreateTransactionScope(TransactionScopeOption scopeOption, TimeSpan scopeTimeout)
        {
            return GetTransactionScope(scopeOption, IsolationLevel.ReadCommitted, scopeTimeout);
        }

        /// <summary>
        /// Creates a suitable <see cref="TransactionScope"/>, which is either ambient or new.
        /// </summary>
        /// <param name="scopeOption">The transaction scope option of required (default), requiresNew or suppress.  See <see cref="TransactionScopeOption"/>.  </param>
        /// <param name="level">A value of isolation.</param>
        /// <param name="scopeTimeout">A <see cref="TimeSpan"/> indicating how long the transaction should last if not committed.</param>
        /// <returns>An instance of <see cref="TransactionScope"/>.</returns>
        /// <remarks> <para>Creates a new, or ambient, transaction using the given transaction scope (required, requiresNew or suppress). </para>
        /// </remarks>
        public static TransactionScope CreateTransactionScope(TransactionScopeOption scopeOption, IsolationLevel level, TimeSpan scopeTimeout)
        {
            return GetTransactionScope(scopeOption, level, scopeTimeout);
        }
        
        /// <summary>
        /// Gets the transaction scope.
        /// </summary>
        /// <param name="scopeOption">The scope option.</param>
        /// <param name="level">The level.</param>
        /// <param name="scopeTimeout">The scope timeout.</param>
        /// <returns>Instance of <see cref="TransactionScope"/> for suitable for pipeline transactions.</returns>
        static TransactionScope GetTransactionScope(TransactionScopeOption scopeOption, IsolationLevel level, TimeSpan scopeTimeout)
        {
            TransactionScope transactionScope;

            // With an ambient transaction and Required, the scope joins that transaction directly.
            // The requested isolation level is not applied; the ambient transaction's own level
            // stays in force.
            if (Transaction.Current != null && scopeOption == TransactionScopeOption.Required)
            {
                // A zero timeout selects the constructor without a timeout argument.
                transactionScope = (TimeSpan.Zero == scopeTimeout) ? new TransactionScope(Transaction.Current) 
                                                                   : new TransactionScope(Transaction.Current, scopeTimeout);
                return transactionScope;
            }

            // Reached with no ambient transaction, or with RequiresNew or Suppress. Suppress runs
            // the scope with no transaction.
            TransactionOptions options = new TransactionOptions();

            options.IsolationLevel = level;
            // Timeout is set only when the caller gave one; otherwise the TransactionOptions
            // default is left unchanged.
            if (scopeTimeout != TimeSpan.Zero) options.Timeout = scopeTimeout;

            // The caller owns the scope: call Complete and then Dispose, on the thread that
            // created it. Disposing without Complete rolls the transaction back.
            transactionScope = new TransactionScope(scopeOption, options);
            return transactionScope;
        }
    }
}
