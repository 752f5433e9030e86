// This is the behavior aspect
using System;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Configuration;
using System.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace MELRILIX.Infrastructure.Services.BehaviorExtensions
{
    /// <summary>
    /// Attaches the diagnosis message inspector to WCF services and clients. Placed as an attribute
    /// on a service class, it acts through IServiceBehavior. When created from configuration by
    /// PfxServicesDiagnosisBehaviorExtn, it acts through IEndpointBehavior. The three constructor
    /// settings are copied into each PfxServicesDiagnosisProcessor it creates, so every inspector
    /// gets the same flags and limit in its own fields.
    /// </summary>
    public class PfxServicesDiagnosisBehavior : Attribute , IServiceBehavior, IEndpointBehavior
    {
        bool includeServiceInfo = false;
        bool instrumentTheshold = false;
        /// <summary>
        /// Limit in milliseconds; the processor compares it with the elapsed time of a request.
        /// </summary>
        double thresholdLimit = 0;
        public PfxServicesDiagnosisBehavior(bool _includeServiceInfo, bool _instrumentTheshold, double _thresholdLimit)
        {
            includeServiceInfo = _includeServiceInfo;
            instrumentTheshold = _instrumentTheshold;
            thresholdLimit = _thresholdLimit;
        }

        #region IServiceBehavior Members

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {

        }

        /// <summary>
        /// Adds a separate inspector to the dispatch runtime of every endpoint dispatcher on every
        /// channel dispatcher the host holds at this point, so each endpoint of the service is
        /// covered.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher cDispatcher in serviceHostBase.ChannelDispatchers)
            {
                foreach (EndpointDispatcher eDispatcher in cDispatcher.Endpoints)
                {
                    eDispatcher.DispatchRuntime.MessageInspectors.Add(new PfxServicesDiagnosisProcessor(includeServiceInfo,instrumentTheshold,thresholdLimit));
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {

        }

        #endregion

        #region IEndpointBehavior Members

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {

        }

        /// <summary>
        /// Client side: the inspector's BeforeSendRequest adds the diagnosis and threshold headers
        /// to each outgoing request.
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new PfxServicesDiagnosisProcessor(includeServiceInfo, instrumentTheshold, thresholdLimit));
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // Server side for this endpoint only.
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new PfxServicesDiagnosisProcessor(includeServiceInfo, instrumentTheshold, thresholdLimit));
        }

        public void Validate(ServiceEndpoint endpoint)
        {

        }

        #endregion
    }

    /// <summary>
    /// Exposes the behavior as a configuration extension. It reads the IncludeServiceInfo,
    /// InstrumentThreshold and ThresholdLimit attributes and passes them to a new
    /// PfxServicesDiagnosisBehavior.
    /// </summary>
    public class PfxServicesDiagnosisBehaviorExtn : BehaviorExtensionElement
    {
        #region Fields
        /// <summary>
        /// These strings are both the attribute names in configuration and the keys used by the
        /// indexers below, so renaming one changes what the configuration must contain.
        /// </summary>
        const string includeServiceInfo = "IncludeServiceInfo";
        const string instrumentThreshold = "InstrumentThreshold";
        const string thresholdLimit = "ThresholdLimit";
        #endregion Fields

        #region Properties
        /// <summary>
        /// This property can be used to identify if service operation needs to include service info
        /// </summary>
        [ConfigurationProperty(includeServiceInfo, IsRequired = false)]
        public bool IncludeServiceInfo
        {
            get
            {
                return (bool)this[includeServiceInfo];
            }
            set
            {
                this[includeServiceInfo] = value;
            }
        }

        /// <summary>
        ///  This property can be used to identify if service operation needs to include check threshold exceeded
        /// </summary>
        [ConfigurationProperty(instrumentThreshold, IsRequired = false)]
        public bool InstrumentThershold
        {
            get
            {
                return (bool)this[instrumentThreshold];
            }
            set
            {
                this[instrumentThreshold] = value;
            }
        }

        /// <summary>
        ///  This property holds the threshold limit in milliseconds for the service operation
        /// </summary>
        [ConfigurationProperty(thresholdLimit, IsRequired = false)]
        public double ThresholdLimit
        {
            get
            {
                return (double)this[thresholdLimit];
            }
            set
            {
                this[thresholdLimit] = value;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Returns the type of the behavior
        /// </summary>
        public override Type BehaviorType
        {
            get
            {
                return typeof(PfxServicesDiagnosisBehavior);
            }
        }
        /// <summary>
        /// creates the object of the behavior element and passes the values from the configuration
        /// </summary>
        /// <returns>created behavior element</returns>
        protected override object CreateBehavior()
        {
            // The three values are read when the behavior is created; later changes to this
            // element do not reach behaviors that already exist.
            return new PfxServicesDiagnosisBehavior(IncludeServiceInfo, InstrumentThershold, ThresholdLimit);
        }
        #endregion
    }
}
