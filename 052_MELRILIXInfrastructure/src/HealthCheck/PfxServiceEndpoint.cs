/*
 * Builds a client endpoint for a service health check from configured names: the binding is made
 * by a static helper evaluated in the base constructor's arguments, so the endpoint gets its
 * contract, binding and address at once.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

namespace MELRILIX.Infrastructure.HealthCheck
{
    /// <summary>
    /// An endpoint of the given contract at the service's address, whose binding is built from the
    /// binding name and binding configuration of a service configuration (the application's own
    /// when none is given).
    /// </summary>
    public class PfxServiceEndpoint : ServiceEndpoint
    {
        public PfxServiceEndpoint(ContractDescription contract, System.Configuration.Configuration serviceConfiguration,
            string serviceName, Uri serviceUri, string bindingConfiguration, string bindingName)
            : base(contract, CreateBinding(serviceConfiguration, bindingName, bindingConfiguration), new EndpointAddress(serviceUri))
        {
            Name = serviceName;
        }

        private static Binding CreateBinding(System.Configuration.Configuration configuration, string bindingName, string bindingConfiguration)
        {
            // With no configuration given, the bindings section comes from the application's own
            // configuration file; otherwise it comes from the given configuration's
            // system.serviceModel group.
            BindingsSection bindings = configuration != null
                ? ServiceModelSectionGroup.GetSectionGroup(configuration).Bindings
                : (BindingsSection)ConfigurationManager.GetSection("system.serviceModel/bindings");

            BindingCollectionElement collection = bindings[bindingName];
            Binding binding = (Binding)Activator.CreateInstance(collection.BindingType);
            // With no binding configuration name, the binding keeps its type's defaults, and a
            // name that matches no configured element leaves those defaults as well.
            if (!string.IsNullOrEmpty(bindingConfiguration))
            {
                foreach (IBindingConfigurationElement element in collection.ConfiguredBindings)
                {
                    if (element.Name == bindingConfiguration)
                        element.ApplyConfiguration(binding);
                }
            }
            return binding;
        }
    }
}
