// The code imports Unity 2's namespace, Microsoft.Practices.Unity. The served Unity 5.11.10 holds the
// same container (IUnityContainer) under the namespace Unity: this project imports that one everywhere,
// and the old namespace stands here, empty, so the code's usings of it stay as they are.
global using Unity;

namespace Microsoft.Practices.Unity
{
}
