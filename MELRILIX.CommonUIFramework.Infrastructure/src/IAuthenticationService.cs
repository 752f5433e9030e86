using System;
using Melrilix.ProSystemFx.Security;

namespace MELRILIX.CommonUIFramework.Infrastructure.Interface.Services
{
    /// <summary>The signed-in user as the common UI reads them; the host (an add-in) implements it.</summary>
    public interface IAuthenticationService
    {
        PfxIdentity CurrentUser { get; }
        Guid FirmGuid { get; }
        bool IsAuthenticated { get; }
        string Name { get; }
        string UserGUID { get; }
    }
}
