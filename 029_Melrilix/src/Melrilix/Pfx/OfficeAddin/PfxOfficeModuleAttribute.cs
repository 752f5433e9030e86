/*
 * An assembly-level attribute, allowed once per assembly, that names the module type an add-in
 * assembly supplies and the Office application that type targets.
 */
using System;
using Melrilix.Pfx.OfficeAddin.Types;

namespace Melrilix.Pfx.OfficeAddin
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class PfxOfficeModuleAttribute : Attribute
    {
        public PfxOfficeModuleAttribute(Type addinImplementationType, AppType supportedApplicationType)
        {
            AddinImplementationType = addinImplementationType;
            SupportedApplicationType = supportedApplicationType;
        }

        private Type _addinImplementationType;

        public Type AddinImplementationType 
        {
            get
            {
                return _addinImplementationType;
            }
            set
            {
                // The constructor also goes through this setter. Any type not assignable to
                // IPfxOfficeModule, null included, throws NotSupportedException.
                if (typeof(IPfxOfficeModule).IsAssignableFrom( value ))
                    _addinImplementationType = value;
                else
                    throw new NotSupportedException("The given type is not supported as a PfxOfficeAddin Implementation.");
            }
        }

        public AppType SupportedApplicationType { get; set; }
    }
}
