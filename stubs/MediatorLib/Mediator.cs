// Stand-in for MediatorLib (a message mediator library, not served): Register finds the
// [MediatorMessageSink] methods of a colleague, NotifyColleagues calls every live sink of a message.
namespace MediatorLib
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>Marks a method that receives the named message.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class MediatorMessageSinkAttribute : Attribute
    {
        public MediatorMessageSinkAttribute(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }

        /// <summary>The type of the message's argument; null for a sink without parameter.</summary>
        public Type ParameterType { get; set; }
    }

    /// <summary>Passes messages between colleagues that it holds by weak reference.</summary>
    public class Mediator
    {
        private sealed class Sink
        {
            public WeakReference Target;
            public MethodInfo Method;
        }

        private readonly Dictionary<string, List<Sink>> sinks = new Dictionary<string, List<Sink>>();

        /// <summary>Registers every method of the colleague that carries a MediatorMessageSink attribute.</summary>
        public void Register(object colleague)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type type = colleague.GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(flags | BindingFlags.DeclaredOnly))
                {
                    foreach (MediatorMessageSinkAttribute attribute in method.GetCustomAttributes(typeof(MediatorMessageSinkAttribute), true))
                    {
                        int count = method.GetParameters().Length;
                        if (count > 1 || (count == 1) != (attribute.ParameterType != null && method.GetParameters()[0].ParameterType.IsAssignableFrom(attribute.ParameterType)))
                        {
                            throw new InvalidOperationException("Sink " + method.Name + " does not take the message's " + (attribute.ParameterType != null ? attribute.ParameterType.Name : "no parameter"));
                        }

                        lock (sinks)
                        {
                            List<Sink> list;
                            if (!sinks.TryGetValue(attribute.Message, out list))
                            {
                                sinks[attribute.Message] = list = new List<Sink>();
                            }

                            if (!list.Exists(s => s.Target.Target == colleague && s.Method == method))
                            {
                                list.Add(new Sink { Target = new WeakReference(colleague), Method = method });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Calls each live sink of the message with the argument; sinks whose colleague is gone are dropped.</summary>
        public void NotifyColleagues<T>(string message, T parameter)
        {
            List<Sink> live = new List<Sink>();
            lock (sinks)
            {
                List<Sink> list;
                if (!sinks.TryGetValue(message, out list))
                {
                    return;
                }

                list.RemoveAll(s => !s.Target.IsAlive);
                live.AddRange(list);
            }

            foreach (Sink sink in live)
            {
                object target = sink.Target.Target;
                if (target != null)
                {
                    sink.Method.Invoke(target, sink.Method.GetParameters().Length == 0 ? null : new object[] { parameter });
                }
            }
        }

        /// <summary>Sends a message without argument.</summary>
        public void NotifyColleagues(string message)
        {
            NotifyColleagues<object>(message, null);
        }
    }
}
