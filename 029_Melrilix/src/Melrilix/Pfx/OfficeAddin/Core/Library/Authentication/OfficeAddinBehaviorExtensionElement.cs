/*
 * Lets WCF configuration register OfficeAddinEndPointBehavior by type, and each CreateBehavior
 * call returns a new instance.
 */
namespace Melrilix.Pfx.OfficeAddin.Core.Library.Authentication
{
    using System;
    using System.ServiceModel.Configuration;

    public class OfficeAddinBehaviorExtensionElement : BehaviorExtensionElement
    {
        protected override Object CreateBehavior()
        {
            return new OfficeAddinEndPointBehavior();
        }

        public override Type BehaviorType
        {
            get
            {
                return typeof(OfficeAddinEndPointBehavior);
            }
        }
    }
}
