// Stand-in for Enterprise Library Exception Handling (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling),
// which no served package provides. Policies come from the "exceptionHandling" section of the application's .config:
//   <section name="exceptionHandling" type="Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration.ExceptionHandlingSettings, Microsoft.Practices.EnterpriseLibrary.ExceptionHandling"/>
//   <exceptionHandling><exceptionPolicies><add name="Policy" postHandlingAction="NotifyRethrow" logCategory="General"/></exceptionPolicies></exceptionHandling>
// A policy may list custom handlers (<exceptionHandlers><add name="..." type="Type, Assembly"/></exceptionHandlers>):
// each gets the exception the previous one returned; with postHandlingAction="ThrowNewException" the last result is thrown.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    /// <summary>What the caller is told to do after a policy has handled an exception.</summary>
    public enum PostHandlingAction { None, NotifyRethrow, ThrowNewException }

    /// <summary>A handler of a policy's chain: returns the exception handed to the next handler.</summary>
    public interface IExceptionHandler
    {
        Exception HandleException(Exception exception, Guid handlingInstanceId);
    }

    /// <summary>Thrown when the named policy is not configured.</summary>
    [Serializable]
    public class ExceptionHandlingException : Exception
    {
        public ExceptionHandlingException(string message) : base(message) { }
    }

    public static class ExceptionPolicy
    {
        /// <summary>
        /// Applies the named policy: logs the exception to the policy's log category, if it has one, and
        /// returns true when the policy asks the caller to rethrow.
        /// </summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            if (exceptionToHandle == null) throw new ArgumentNullException("exceptionToHandle");
            var settings = ConfigurationManager.GetSection(ExceptionHandlingSettings.SectionName) as ExceptionHandlingSettings;
            var policy = settings == null ? null : settings.ExceptionPolicies[policyName];
            if (policy == null)
                throw new ExceptionHandlingException("The exception policy '" + policyName + "' is not configured.");

            if (!string.IsNullOrEmpty(policy.LogCategory) && Logger.IsLoggingEnabled())
            {
                var entry = new LogEntry
                {
                    Message = new ExceptionFormatter().GetMessage(exceptionToHandle),
                    Title = policyName,
                    Severity = TraceEventType.Error,
                    MachineName = Environment.MachineName
                };
                entry.Categories.Add(policy.LogCategory);
                if (Logger.ShouldLog(entry)) Logger.Write(entry);
            }
            Exception handled = exceptionToHandle;
            Guid handlingInstanceId = Guid.NewGuid();
            foreach (CustomHandlerData handlerData in policy.ExceptionHandlers)
                handled = handlerData.CreateHandler().HandleException(handled, handlingInstanceId);
            if (policy.PostHandlingAction == PostHandlingAction.ThrowNewException)
                throw handled;
            return policy.PostHandlingAction == PostHandlingAction.NotifyRethrow;
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    public class ExceptionHandlingSettings : ConfigurationSection
    {
        public const string SectionName = "exceptionHandling";

        [ConfigurationProperty("exceptionPolicies")]
        public ExceptionPolicyCollection ExceptionPolicies
        {
            get { return (ExceptionPolicyCollection)this["exceptionPolicies"]; }
        }
    }

    public class ExceptionPolicyData : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name { get { return (string)this["name"]; } }

        [ConfigurationProperty("postHandlingAction", DefaultValue = PostHandlingAction.NotifyRethrow)]
        public PostHandlingAction PostHandlingAction { get { return (PostHandlingAction)this["postHandlingAction"]; } }

        [ConfigurationProperty("logCategory", DefaultValue = "")]
        public string LogCategory { get { return (string)this["logCategory"]; } }

        [ConfigurationProperty("exceptionHandlers")]
        public CustomHandlerDataCollection ExceptionHandlers { get { return (CustomHandlerDataCollection)this["exceptionHandlers"]; } }
    }

    /// <summary>A custom handler: its type is built with the element's other attributes as a NameValueCollection.</summary>
    public class CustomHandlerData : ConfigurationElement
    {
        private readonly NameValueCollection attributes = new NameValueCollection();

        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name { get { return (string)this["name"]; } }

        [ConfigurationProperty("type", IsRequired = true)]
        public string TypeName { get { return (string)this["type"]; } }

        public NameValueCollection Attributes { get { return attributes; } }

        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            attributes[name] = value;
            return true;
        }

        public IExceptionHandler CreateHandler()
        {
            return (IExceptionHandler)Activator.CreateInstance(Type.GetType(TypeName, true), attributes);
        }
    }

    [ConfigurationCollection(typeof(CustomHandlerData))]
    public class CustomHandlerDataCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement() { return new CustomHandlerData(); }
        protected override object GetElementKey(ConfigurationElement element) { return ((CustomHandlerData)element).Name; }
    }

    [ConfigurationCollection(typeof(ExceptionPolicyData))]
    public class ExceptionPolicyCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement() { return new ExceptionPolicyData(); }
        protected override object GetElementKey(ConfigurationElement element) { return ((ExceptionPolicyData)element).Name; }
        public new ExceptionPolicyData this[string name] { get { return (ExceptionPolicyData)BaseGet(name); } }
    }
}
