namespace MELRILIX.Infrastructure
{
    using System.Reflection;

    /// <summary>
    /// Class providing the implementation of Singleton Pattern in C#.This implementation
    /// is not thread safe.It applies more to the classes that dont have publicly defined
    /// constructors.Connection Manager and Service Client Endpoint class is an example.  
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal sealed class Singleton<T> where T : class
    {
        private Singleton()
        {
        }

        public static T Instance
        {
            get
            {
                return Nested.instance;
            }
        }

        private class Nested
        {
            /// <summary>
            /// Created by reflection with only the NonPublic flag, so T needs a non-public
            /// parameterless constructor. A failure there surfaces as TypeInitializationException
            /// on reading Instance.
            /// </summary>
            internal static readonly T instance = typeof(T).InvokeMember(
                typeof(T).Name,
                BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.NonPublic, null, null, null) as T;

            public Nested()
            {
            }
        }
    }
}
