// Stand-in for the Xero .NET SDK models (not served): the tenant (organisation) a Xero
// connection reaches. The Xero cloud is not here.
namespace Xero.NetStandard.OAuth2.Models
{
    using System;

    public class Tenant
    {
        public Guid TenantId { get; set; }

        public string TenantName { get; set; }

        public string TenantType { get; set; }
    }
}
