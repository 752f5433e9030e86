using System;
using System.Collections;
using System.Reflection;
using System.ServiceModel;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Tests
{
    /// <summary>
    /// Test-process arrangement for Mono's WCF (does nothing on .NET Framework, which has no such lookup).
    /// A client made from a configured endpoint (`new XClient()`) goes through Mono's
    /// ChannelFactory.ApplyConfiguration, which, after matching the endpoint by the contract's
    /// ConfigurationName as .NET does, also resolves that name to a Type (ConfigUtil.GetTypeFromConfigString):
    /// Type.GetType fails on a configuration name, so it calls Assembly.GetTypes() on every loaded assembly
    /// until a [ServiceContract] with that ConfigurationName turns up. GetTypes() throws
    /// ReflectionTypeLoadException for any assembly holding a type built on PresentationFramework, which
    /// Mono lacks; the generated contracts of 012 and 063 live in such assemblies (their dialogs derive
    /// from Window), so the scan can never find them, and the exception leaves the client's constructor.
    /// The type found is only checked for null unless the endpoint names a standard endpoint "kind".
    /// This puts the contracts into the cache that the scan fills (ConfigUtil.cached_named_config_types),
    /// as the scan itself would have, so the lookup is answered before any assembly is scanned.
    /// </summary>
    public static class MonoWcfContracts
    {
        public static void Register(params Type[] contracts)
        {
            Assembly serviceModel = typeof(ChannelFactory).Assembly;
            Type configUtil = serviceModel.GetType("System.ServiceModel.Configuration.ConfigUtil");
            FieldInfo cacheField = configUtil == null ? null : configUtil.GetField("cached_named_config_types", BindingFlags.NonPublic | BindingFlags.Static);
            if (cacheField == null)
            {
                return;
            }
            Type named = serviceModel.GetType("System.ServiceModel.Configuration.NamedConfigType");
            var cache = (IList)cacheField.GetValue(null);
            lock (cache)
            {
                foreach (Type contract in contracts)
                {
                    object entry = Activator.CreateInstance(named, true);
                    PropertyInfo category = named.GetProperty("Category");
                    named.GetProperty("Name").SetValue(entry, contract.GetCustomAttribute<ServiceContractAttribute>().ConfigurationName);
                    category.SetValue(entry, Enum.Parse(category.PropertyType, "Contract"));
                    named.GetProperty("Type").SetValue(entry, contract);
                    cache.Add(entry);
                }
            }
        }
    }
}
