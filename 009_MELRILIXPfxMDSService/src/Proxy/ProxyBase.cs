/*
 * Wraps a WCF ChannelFactory<T> and the one channel it creates, building both lazily from endpoint
 * settings read from appSettings at construction. Because _factory and _channel are static, all
 * instances of one closed type share them, so the settings of whichever instance first reads
 * Channel decide how the factory is built. Callers read Channel to invoke operations and assign
 * it, usually null, after a failure, which aborts any part not in the Opened state so the next
 * read rebuilds it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Configuration;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    public abstract class ProxyBase<T> where T : class
    {
        public ProxyBase(string endpointAppSettingsKey)
            : this(endpointAppSettingsKey, null, true, true)
        {
        }

        public ProxyBase(string endpointAppSettingsKey, string remoteAddressAppSettingsKey)
            : this(endpointAppSettingsKey, remoteAddressAppSettingsKey, true, true)
        {
        }

        public ProxyBase(string endpointAppSettingsKey, bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : this(endpointAppSettingsKey, null, retryOnCommunicationException, retryOnChannelTimeout)
        {
        }

        /// <summary>
        /// Every shorter constructor chains here. An empty or null endpoint key throws, while a
        /// null or empty remote-address key just leaves the address unset.
        /// </summary>
        public ProxyBase(string endpointAppSettingsKey, string remoteAddressAppSettingsKey, bool retryOnCommunicationException, bool retryOnChannelTimeout)
        {
            if (string.IsNullOrEmpty(endpointAppSettingsKey))
            {
                throw new ArgumentNullException("endpointAppSettingsKey");
            }
            
            // What is stored is the configuration name found under the key, not the key itself.
            _endpointConfigurationName = System.Configuration.ConfigurationSettings.AppSettings[endpointAppSettingsKey];
            
            if (!string.IsNullOrEmpty(remoteAddressAppSettingsKey))
            {
                _remoteAddress = System.Configuration.ConfigurationSettings.AppSettings[remoteAddressAppSettingsKey];
            }
           
            _retryOnCommunicationException = retryOnCommunicationException;
            _retryOnChannelTimeout = retryOnChannelTimeout;
        }

        /// <summary>
        /// A static field in a generic class exists once per closed type, so this lock guards the
        /// factory and channel shared by all proxies over the same T.
        /// </summary>
        private static object _channelLock = new object();

        private bool _retryOnCommunicationException;
        private bool _retryOnChannelTimeout;
        private string _endpointConfigurationName;
        private string _remoteAddress;

        private static ChannelFactory<T> _factory;

        private static T _channel;

        public T Channel
        {
            get
            { 
                // Double-checked creation: the unlocked test skips the lock once a channel exists,
                // and the repeated test inside the lock keeps two first callers from creating two
                // channels.
                if (_channel == null)
                {
                    lock (_channelLock)
                    {
                        if (_factory == null)
                        {
                            // Without a remote address the endpoint comes wholly from
                            // configuration. Otherwise the configured endpoint is used with its
                            // address replaced by the appSettings value.
                            if (string.IsNullOrEmpty(_remoteAddress))
                            {
                                _factory = new ChannelFactory<T>(_endpointConfigurationName);
                            }
                            else
                            {
                                EndpointAddress address = new EndpointAddress(_remoteAddress);
                                _factory = new ChannelFactory<T>(_endpointConfigurationName, address);
                            }
                        }
                        
                        if (_channel == null)
                        {
                             _channel = _factory.CreateChannel();
                        }
                        return _channel;
                    }
                }
                else
                {
                    return _channel;
                }
            }
            set
            {
                lock (_channelLock)
                {
                    // A channel in any state other than Opened, such as Faulted, is aborted first.
                    // An Opened channel is not aborted but is still replaced by value below.
                    if (_channel != null &&  (_channel as IChannel).State != CommunicationState.Opened)
                    {
                        (_channel as IChannel).Abort();
                        _channel = null;
                    }
                 
                    // An Opened factory is kept, so the next read of Channel only creates a new
                    // channel on it.
                    if (_factory != null && _factory.State != CommunicationState.Opened)
                    {
                        _factory.Abort();
                        _factory = null;
                    }

                    _channel = value;
                }
            }
        }

        public string EndpointConfigurationName
        {
            get
            {
                return _endpointConfigurationName;
            }
        }
        public string RemoteAddress
        {
            get
            {
                return _remoteAddress;
            }
        }

        /// <summary>
        /// The retry flags are only stored and exposed; nothing in this class reads them.
        /// </summary>
        public bool RetryOnCommunicationException
        {
            get
            {
                return _retryOnCommunicationException;
            }
        }

        public bool RetryOnChannelTimeout
        {
            get
            {
                return _retryOnChannelTimeout;
            }
        }
    }

}
