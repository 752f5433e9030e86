using System;
using Microsoft.Practices.TransientFaultHandling;

namespace MELRILIX.Infrastructure.ELExtension.TransientFaultHandling
{
    /// <summary>
    /// Retries a service call with an incremental retry policy: up to MaxRetry retries, the first after
    /// initialIntervalSeconds, each further one retryIncrementSeconds later than the one before. Only failures
    /// that the given strategy finds transient are retried; the last failure propagates.
    /// </summary>
    public static class RetryOperation
    {
        public static void RetryAction<TChannel>(Action<TChannel> code, int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, TChannel channel, ITransientErrorDetectionStrategy errorDetectionStrategy)
        {
            GetPolicy(MaxRetry, initialIntervalSeconds, retryIncrementSeconds, errorDetectionStrategy).ExecuteAction(() => code(channel));
        }

        public static TReturn RetryAction<TChannel, TReturn>(Func<TChannel, TReturn> code, int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, TChannel channel, ITransientErrorDetectionStrategy errorDetectionStrategy)
        {
            return GetPolicy(MaxRetry, initialIntervalSeconds, retryIncrementSeconds, errorDetectionStrategy).ExecuteAction(() => code(channel));
        }

        public static TReturn RetryAction<TReturn>(Func<TReturn> code, int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, ITransientErrorDetectionStrategy errorDetectionStrategy)
        {
            return GetPolicy(MaxRetry, initialIntervalSeconds, retryIncrementSeconds, errorDetectionStrategy).ExecuteAction(code);
        }

        private static RetryPolicy GetPolicy(int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, ITransientErrorDetectionStrategy errorDetectionStrategy)
        {
            var strategy = new Incremental(MaxRetry, new TimeSpan(0, 0, initialIntervalSeconds), new TimeSpan(0, 0, retryIncrementSeconds));
            strategy.FastFirstRetry = false;
            return new RetryPolicy(errorDetectionStrategy, strategy);
        }
    }
}
