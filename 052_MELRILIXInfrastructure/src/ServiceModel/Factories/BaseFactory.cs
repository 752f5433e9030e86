using System;
using System.Collections.Generic;
using System.Threading;
using MELRILIX.Infrastructure.ServiceModel.Interfaces;

namespace MELRILIX.Infrastructure.ServiceModel.Factories
{
    /// <summary>
    ///     Base factory cache by <see cref="System.Type" /> and trait, implements Dispose pattern
    /// </summary>
    /// <typeparam name="TCacheTrait">Trait to key the cache</typeparam>
    internal abstract class BaseFactory<TCacheTrait> : IDisposable
    {
        private bool disposed;
        /// <summary>
        /// Clients are keyed by contract type together with the trait, so the same contract with a
        /// different trait gets its own client.
        /// </summary>
        private readonly IDictionary<KeyValuePair<Type, TCacheTrait>, IServiceClient> factoryCache = new Dictionary<KeyValuePair<Type, TCacheTrait>, IServiceClient>();
        private readonly ReaderWriterLockSlim readerWriterLockSlim = new ReaderWriterLockSlim();

        /// <summary>
        ///     Initializes a new instance of the <see cref="BaseFactory{TCacheTrait}" /> class.
        /// </summary>
        protected BaseFactory()
        {
        }

        /// <summary>
        ///     Gets a value indicating whether [disposed].
        /// </summary>
        /// <value><c>true</c> if [disposed]; otherwise, <c>false</c>.</value>
        public bool Disposed
        {
            get { return disposed; }
        }

        /// <summary>
        ///     Disposes of the specified cached object.
        /// </summary>
        /// <param name="cachedObject">The cached object.</param>
        protected static void DisposeOf(Object cachedObject)
        {
            var disposable = cachedObject as IDisposable;
            if (disposable != null) disposable.Dispose();
        }

        /// <summary>
        ///     Dispose method from IDisposable interface, called to gracefully release any resources.
        /// </summary>
        public void Dispose()
        {
            // This check happens outside the lock, so two concurrent Dispose calls can both
            // proceed; the second then finds an empty cache.
            if (disposed) return;

            // The upgradeable lock is taken before the write lock so that no other upgrader can
            // interleave between them.
            readerWriterLockSlim.EnterUpgradeableReadLock();
            try
            {
                readerWriterLockSlim.EnterWriteLock();
                try
                {
                    // Cached clients are owned by the factory and disposed here; callers must not
                    // use a returned client after the factory is disposed.
                    foreach (var cachedObj in factoryCache) DisposeOf(cachedObj.Value);
                    factoryCache.Clear();
                }
                finally
                {
                    readerWriterLockSlim.ExitWriteLock();
                }
            }
            finally
            {
                readerWriterLockSlim.ExitUpgradeableReadLock();
                // Disposed is set even when disposing a cached client throws, so the factory
                // cannot be reused in a half-cleared state.
                disposed = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        ///     Gets the cached <see cref="IServiceClient" /> or creates it.
        /// </summary>
        /// <typeparam name="TServiceContract">The type of the service contract.</typeparam>
        /// <param name="keyValuePair">The key value pair.</param>
        /// <param name="endpointName">Name of the endpoint.</param>
        /// <returns></returns>
        /// <exception cref="System.ObjectDisposedException">
        ///     when Factory object is disposed
        /// </exception>
        protected IServiceClient GetServiceClientOrCreate<TServiceContract>(KeyValuePair<Type, TCacheTrait> keyValuePair, string endpointName)
        {
            // The disposed check is not under the lock, so a call racing with Dispose can still
            // add a client after the cache was cleared.
            if (disposed) throw new ObjectDisposedException(typeof (BaseFactory<TCacheTrait>).FullName);

            // The shared read lock serves cache hits without blocking other readers.
            readerWriterLockSlim.EnterReadLock();
            try
            {
                if (factoryCache.ContainsKey(keyValuePair))
                {
                    return factoryCache[keyValuePair];
                }
            }
            finally
            {
                readerWriterLockSlim.ExitReadLock();
            }

            // Only one thread can hold the upgradeable lock, so the second lookup and the create
            // below are serialised and a key is never added twice.
            readerWriterLockSlim.EnterUpgradeableReadLock();
            try
            {
                // A concurrent caller may have created the client after the read lock was
                // released; without this second check Add would throw on the duplicate key.
                if (factoryCache.ContainsKey(keyValuePair))
                {
                    return factoryCache[keyValuePair];
                }

                readerWriterLockSlim.EnterWriteLock();
                try
                {
                    // endpointName is used only on first creation; later calls with the same key
                    // get the cached client regardless of the endpoint they pass.
                    var serviceClient = new WcfServiceClient<TServiceContract>(endpointName);
                    factoryCache.Add(keyValuePair, serviceClient);
                    return serviceClient;
                }
                finally
                {
                    readerWriterLockSlim.ExitWriteLock();
                }
            }
            finally
            {
                readerWriterLockSlim.ExitUpgradeableReadLock();
            }
        }
    }
}
