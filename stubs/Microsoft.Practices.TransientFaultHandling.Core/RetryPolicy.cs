// Stand-in for the Transient Fault Handling Application Block (Microsoft.Practices.TransientFaultHandling), which no
// served package provides: a retry policy that repeats an action after transient failures, waiting as its retry
// strategy says.
using System;
using System.Threading;

namespace Microsoft.Practices.TransientFaultHandling
{
    /// <summary>Tells transient failures, worth a retry, from permanent ones.</summary>
    public interface ITransientErrorDetectionStrategy
    {
        bool IsTransient(Exception ex);
    }

    /// <summary>How many retries are made and how long to wait before each.</summary>
    public abstract class RetryStrategy
    {
        protected RetryStrategy(int retryCount)
        {
            if (retryCount < 0) throw new ArgumentOutOfRangeException("retryCount");
            RetryCount = retryCount;
        }

        public int RetryCount { get; private set; }

        /// <summary>When true, the first retry is made at once.</summary>
        public bool FastFirstRetry { get; set; }

        /// <summary>The wait before retry number <paramref name="retry"/> (1 for the first).</summary>
        public abstract TimeSpan GetDelay(int retry);
    }

    /// <summary>Waits the initial interval, then one increment longer before each further retry.</summary>
    public class Incremental : RetryStrategy
    {
        private readonly TimeSpan initialInterval;
        private readonly TimeSpan increment;

        public Incremental(int retryCount, TimeSpan initialInterval, TimeSpan increment)
            : base(retryCount)
        {
            this.initialInterval = initialInterval;
            this.increment = increment;
        }

        public override TimeSpan GetDelay(int retry)
        {
            if (retry == 1 && FastFirstRetry) return TimeSpan.Zero;
            return initialInterval + TimeSpan.FromTicks(increment.Ticks * (retry - 1));
        }
    }

    public class RetryPolicy
    {
        /// <summary>A policy that never retries.</summary>
        public static readonly RetryPolicy NoRetry = new RetryPolicy(new NeverTransient(), new Incremental(0, TimeSpan.Zero, TimeSpan.Zero));

        public RetryPolicy(ITransientErrorDetectionStrategy errorDetectionStrategy, RetryStrategy retryStrategy)
        {
            if (errorDetectionStrategy == null) throw new ArgumentNullException("errorDetectionStrategy");
            if (retryStrategy == null) throw new ArgumentNullException("retryStrategy");
            ErrorDetectionStrategy = errorDetectionStrategy;
            RetryStrategy = retryStrategy;
        }

        public ITransientErrorDetectionStrategy ErrorDetectionStrategy { get; private set; }
        public RetryStrategy RetryStrategy { get; private set; }

        public void ExecuteAction(Action action)
        {
            if (action == null) throw new ArgumentNullException("action");
            ExecuteAction(() => { action(); return true; });
        }

        /// <summary>
        /// Runs the function; after a transient failure waits and runs it again, up to RetryCount retries. A
        /// permanent failure, or the failure after the last retry, propagates.
        /// </summary>
        public TResult ExecuteAction<TResult>(Func<TResult> func)
        {
            if (func == null) throw new ArgumentNullException("func");
            for (int retry = 0; ; )
            {
                try
                {
                    return func();
                }
                catch (Exception ex)
                {
                    if (retry >= RetryStrategy.RetryCount || !ErrorDetectionStrategy.IsTransient(ex))
                        throw;
                    retry++;
                    TimeSpan delay = RetryStrategy.GetDelay(retry);
                    if (delay > TimeSpan.Zero) Thread.Sleep(delay);
                }
            }
        }

        private sealed class NeverTransient : ITransientErrorDetectionStrategy
        {
            public bool IsTransient(Exception ex) { return false; }
        }
    }

    /// <summary>A retry policy whose detection strategy is a new <typeparamref name="T"/>.</summary>
    public class RetryPolicy<T> : RetryPolicy where T : ITransientErrorDetectionStrategy, new()
    {
        public RetryPolicy(RetryStrategy retryStrategy)
            : base(new T(), retryStrategy)
        {
        }
    }
}
