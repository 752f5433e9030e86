// The code imports Unity 2's namespace, Microsoft.Practices.Unity. The served Unity 5.11.10 holds the
// same container (IUnityContainer) under the namespace Unity, its lifetime managers under Unity.Lifetime:
// this project imports those everywhere, and the old namespace stands here with Unity 2's Teardown, which
// Unity 5 no longer has.
global using Unity;
global using Unity.Lifetime;

namespace Microsoft.Practices.Unity
{
    public static class UnityContainerTeardown
    {
        /// <summary>Ends an object that the container built: a disposable one is disposed.</summary>
        public static void Teardown(this IUnityContainer container, object o)
        {
            var disposable = o as System.IDisposable;
            if (disposable != null) disposable.Dispose();
        }
    }
}
