namespace Melrilix.Pfx.OfficeAddin.Document.Library
{
    using Melrilix.ProSystemFx.Security;
    using MELRILIX.CommonUIFramework.Infrastructure.Interface.Services;
    using System;

    /// <summary>
    /// Authentication class
    /// </summary>
    public class DocumentAuthenticationService : IAuthenticationService
    {
        /// <summary>
        /// Lazily created by Instance; there is no lock, so first access from two threads at once
        /// can create two instances.
        /// </summary>
        private static DocumentAuthenticationService _singleTonInstance = null;

        /// <summary>
        /// Prevents a default instance of the <see cref="DocumentAuthenticationService"/> class from being created.
        /// </summary>
        private DocumentAuthenticationService() { }

        /// <summary>
        /// Gets the Instance.
        /// </summary>
        public static DocumentAuthenticationService Instance
        {
            get
            {
                // The first read creates the instance and later reads return the same one, since
                // nothing resets the field.
                if (_singleTonInstance == null)
                {
                    _singleTonInstance = new DocumentAuthenticationService();
                }

                return _singleTonInstance;
            }
        }

        /// <summary>
        /// Gets the current user.
        /// </summary>
        public PfxIdentity CurrentUser
        {
            get
            {
                // Read on every access rather than stored, so it reflects whoever PfxUserAccessor
                // holds as current user at call time.
                return ProSystemFx.Security.PfxUserAccessor.CurrentUser.PfxIdentity;
            }

        }

        /// <summary>
        /// Gets the firm GUID.
        /// </summary>
        public Guid FirmGuid
        {
            get
            {
                // Firm, name and user GUID all come from LoginInfo.Instance, so they change when
                // that login state changes.
                return LoginInfo.Instance.FirmGuid;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is authenticated.
        /// </summary>
        public bool IsAuthenticated
        {
            get
            {
                // Delegates to the main add-in's authentication service instead of keeping a login
                // flag here.
                return Melrilix.Pfx.OfficeAddin.Main.AuthenticationService.IsAuthenticated;
            }

        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return LoginInfo.Instance.UserName;
            }
        }

        /// <summary>
        /// Gets the user GUID.
        /// </summary>
        public string UserGUID
        {
            get
            {
                // Returned as a string to satisfy IAuthenticationService, which exposes UserGUID
                // as text.
                return LoginInfo.Instance.UserGuid.ToString();
            }
        }
    }
}
