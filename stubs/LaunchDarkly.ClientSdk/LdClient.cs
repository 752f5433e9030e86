// Stand-in for the LaunchDarkly client SDK (feature flags from the LaunchDarkly service, not served): the
// service is not here, so the client never initialises and each flag answers the default its caller passes.
using System;

namespace LaunchDarkly.Sdk
{
    public sealed class Context
    {
        private Context(string key, string name)
        {
            Key = key;
            Name = name;
        }

        public string Key { get; private set; }

        public string Name { get; private set; }

        public static ContextBuilder Builder(string key)
        {
            return new ContextBuilder(key);
        }

        public sealed class ContextBuilder
        {
            private readonly string _key;
            private string _name;

            internal ContextBuilder(string key)
            {
                _key = key;
            }

            public ContextBuilder Name(string name)
            {
                _name = name;
                return this;
            }

            public Context Build()
            {
                return new Context(_key, _name);
            }
        }
    }
}

namespace LaunchDarkly.Sdk.Client
{
    public static class ConfigurationBuilder
    {
        public enum AutoEnvAttributes
        {
            Enabled,
            Disabled
        }
    }

    public sealed class LdClient : IDisposable
    {
        private LdClient(Context context)
        {
            Context = context;
        }

        public Context Context { get; private set; }

        /// <summary>False: no flag data ever arrives from the service.</summary>
        public bool Initialized
        {
            get { return false; }
        }

        public static LdClient Init(string mobileKey, ConfigurationBuilder.AutoEnvAttributes autoEnvAttributes, Context context, TimeSpan maxWaitTime)
        {
            if (mobileKey == null) throw new ArgumentNullException("mobileKey");
            return new LdClient(context);
        }

        public bool BoolVariation(string key, bool defaultValue = false)
        {
            return defaultValue;
        }

        public void Dispose()
        {
        }
    }
}
