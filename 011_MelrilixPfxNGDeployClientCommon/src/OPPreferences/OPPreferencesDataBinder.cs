using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Melrilix.Pfx.NGDeploy.Client.Common.OPPreferences
{
    /// <summary>
    /// Custom binder to add the methods and member variables Melrilix.Pfx.NGDeploy.Client.PonctarFramework.OPPreferencesData serilized in 7.5
    /// which are deleted in 8.0 onwards
    /// 1.Location
    /// 2.Size
    /// 3.Debug
    /// 4.NotifyOnBoot
    /// To support operable class method changes and providing backward compatbility
    /// </summary>
    internal sealed class OPPreferencesDataBinder : SerializationBinder
    {
        /// <summary>
        /// Accepts only the OPPreferencesData type name and throws for anything else, so a stream
        /// cannot name other types. The type is then bound to the current OPPreferencesData class.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName != typeof(OPPreferencesData).Name
                && typeName != typeof(OPPreferencesData).FullName
                && typeName != "Melrilix.Pfx.NGDeploy.Client.PonctarFramework.OPPreferencesData")
            {
                throw new SerializationException("Incorrect type");
            }
            return typeof(OPPreferencesData);
        }

    }
}
