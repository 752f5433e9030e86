// Stand-in for the Infragistics code-generation attributes, which no served package provides. 059 writes them as
// System.Runtime.CompilerServices.X inside namespace Infragistics.Controls.Description, which resolves to
// Infragistics.System.Runtime.CompilerServices. They mark members for the obfuscator and the client-side name;
// they carry no behaviour.
using System;

namespace Infragistics.System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DontObfuscateAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class DontHideAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ClientNameAttribute : Attribute
    {
        public ClientNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
