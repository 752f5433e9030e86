/*
 * Periodically writes one DirectoryServiceHelper-derived object to disk through CacheLoadManager.
 * It does this only when persistence is enabled in configuration.
 */
using System.Collections.Concurrent;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.AccessControl;
using System.Timers;


namespace MELRILIX.Synelio.AccountRouting.DirectoryServiceClient
{
    class CacheTimer<T> where T : DirectoryServiceHelper
    {
        T _objectToSave = null;

        CacheLoadManager<T> _cacheloadMgr;
        System.Timers.Timer _timer = new System.Timers.Timer();

        public CacheTimer()
        {
            Init();
        }

        public CacheTimer(T t)
            : this()
        {
            _objectToSave = t;
        }

        private void Init()
        {

            if (CacheLoadManager<T>.IsPersistEnabled)
            {
                _cacheloadMgr = new CacheLoadManager<T>();

                _timer.Elapsed += new ElapsedEventHandler(LclTimer_Elapsed);
                // Converts seconds to milliseconds; the default 600 becomes 600000.
                _timer.Interval = CacheLoadManager<T>.PersistInternval * 1000;
                _timer.Enabled = true;
            }


        }

        /// <summary>
        /// Runs on a timer thread each interval. With the parameterless constructor the object is
        /// null, and Save ignores it.
        /// </summary>
        private void LclTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (null != _cacheloadMgr)
            {
                _cacheloadMgr.Save(_objectToSave);
            }
        }
    }
}
