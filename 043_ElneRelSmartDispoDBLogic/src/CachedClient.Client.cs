/*
 * Exposes the remote service client held by the data cache through CachedClient: every event here
 * adds and removes handlers directly on _cache.InternalClient, and every property reads its value
 * from it on each access, so nothing is stored in this class. The session methods forward to the
 * same client. Those that return a User run ServiceBase.DecryptAttributes on it before handing it
 * back, while Logout, ChangePassword and the notification subscription calls pass results through
 * unchanged. None of these members touch the local cache or take its lock.
 */
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.Client;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class CachedClient
    {
        #region Events

        /// <summary>
        /// Handlers are stored on the inner client, not here, so a remove must pass the same
        /// delegate that was added, and the inner client decides when they fire and with what
        /// arguments.
        /// </summary>
        public event ServiceClient.ServiceErrorHandler OnServiceError
        {
            add { this._cache.InternalClient.OnServiceError += value; }
            remove { this._cache.InternalClient.OnServiceError -= value; }
        }
        public event ServiceClient.ServiceErrorHandler OnSessionError
        {
            add { this._cache.InternalClient.OnSessionError += value; }
            remove { this._cache.InternalClient.OnSessionError -= value; }
        }
        public event ServiceClient.ServiceErrorHandler OnUserAlreadyExistsError
        {
            add { this._cache.InternalClient.OnUserAlreadyExistsError += value; }
            remove { this._cache.InternalClient.OnUserAlreadyExistsError -= value; }
        }
        public event ServiceClient.ServiceErrorHandler OnPermissionError
        {
            add { this._cache.InternalClient.OnPermissionError += value; }
            remove { this._cache.InternalClient.OnPermissionError -= value; }
        }
        public event ServiceClient.ServiceErrorHandler OnDatabaseError
        {
            add { this._cache.InternalClient.OnDatabaseError += value; }
            remove { this._cache.InternalClient.OnDatabaseError -= value; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each LastError_ value is read live from the inner client, so it reflects whatever call
        /// last failed there, including calls made by other CachedClient methods.
        /// </summary>
        public string LastError_Service
        {
            get { return this._cache.InternalClient.LastError_Service; }
        }

        public string LastError_Operation
        {
            get { return this._cache.InternalClient.LastError_Operation; }
        }

        public int LastError_Status
        {
            get { return this._cache.InternalClient.LastError_Status; }
        }

        public string LastError_Message
        {
            get { return this._cache.InternalClient.LastError_Message; }
        }

        public string LastError_StackTrace
        {
            get { return this._cache.InternalClient.LastError_StackTrace; }
        }

        /// <summary>
        /// Returned as the inner client holds it; unlike the results of Login, SessionInfo and
        /// Relogin, this getter does not run DecryptAttributes on it.
        /// </summary>
        public User CurrentUser
        {
            get { return this._cache.InternalClient.CurrentUser; }
        }

        public bool? ServiceUpdateAvailable
        {
            get { return this._cache.InternalClient.ServiceUpdateAvailable; }
        }

        public string ServiceUpdateVersion
        {
            get { return this._cache.InternalClient.ServiceUpdateVersion; }
        }

        public int ClientVersionState
        {
            get { return this._cache.InternalClient.ClientVersionState; }
        }

        public string AvailableClientVersion
        {
            get { return this._cache.InternalClient.AvailableClientVersion; }
        }

        /// <summary>
        /// Identifier for installer
        /// </summary>
        public string ClientInstaller
        {
            // Read-through like the other properties: ClientInstaller, InstanceIdentifier,
            // InventoryRunning and License all come from the inner client at the moment of access.
            get { return this._cache.InternalClient.ClientInstaller; }
        }

        public string InstanceIdentifier
        {
            get { return this._cache.InternalClient.InstanceIdentifier; }
        }

        public bool InventoryRunning
        {
            get { return this._cache.InternalClient.InventoryRunning; }
        }

        public LicenseInfo License
        {
            get { return this._cache.InternalClient.License; }
        }
        #endregion

        #region Eventhandling

        /// <summary>
        /// Entity and subscription notifications forward like the error events; adding a handler
        /// only registers it on the inner client and makes no service call of its own.
        /// </summary>
        public event NotificationHandler EntityUpdatedNotification
        {
            add { this._cache.InternalClient.EntityUpdatedNotification += value; }
            remove { this._cache.InternalClient.EntityUpdatedNotification -= value; }
        }

        public event NotificationHandler EntityCreatedNotification
        {
            add { this._cache.InternalClient.EntityCreatedNotification += value; }
            remove { this._cache.InternalClient.EntityCreatedNotification -= value; }
        }

        public event NotificationHandler EntityDeletedNotification
        {
            add { this._cache.InternalClient.EntityDeletedNotification += value; }
            remove { this._cache.InternalClient.EntityDeletedNotification -= value; }
        }

        public event NotificationHandler EntityLockedNotification
        {
            add { this._cache.InternalClient.EntityLockedNotification += value; }
            remove { this._cache.InternalClient.EntityLockedNotification -= value; }
        }

        public event NotificationHandler EntityUnlockedNotification
        {
            add { this._cache.InternalClient.EntityUnlockedNotification += value; }
            remove { this._cache.InternalClient.EntityUnlockedNotification -= value; }
        }

        public event ActionNotificationHandler EntityActionNotification
        {
            add { this._cache.InternalClient.EntityActionNotification += value; }
            remove { this._cache.InternalClient.EntityActionNotification -= value; }
        }

        public event SubscriptionHandler SubscribedNotification
        {
            add { this._cache.InternalClient.SubscribedNotification += value; }
            remove { this._cache.InternalClient.SubscribedNotification -= value; }
        }

        public event SubscriptionHandler UnsubscribedNotification
        {
            add { this._cache.InternalClient.UnsubscribedNotification += value; }
            remove { this._cache.InternalClient.UnsubscribedNotification -= value; }
        }

        public event PingHandler PingNotification
        {
            add { this._cache.InternalClient.PingNotification += value; }
            remove { this._cache.InternalClient.PingNotification -= value; }
        }

        #endregion

        #region Offline

        /// <summary>
        /// Only the subscription request is forwarded; this class adds no bookkeeping, so calling
        /// it twice does whatever the inner client does on a repeated subscribe.
        /// </summary>
        public void SubscribeNotifications()
        {
            this._cache.InternalClient.SubscribeNotifications();
        }

        public async System.Threading.Tasks.Task SubscribeNotificationsAsync()
        {
            // Awaits the inner client's task, so an exception that faults it surfaces from this
            // await.
            await this._cache.InternalClient.SubscribeNotificationsAsync();
        }

        public void UnsubscribeNotifications()
        {
            this._cache.InternalClient.UnsubscribeNotifications();
        }

        public async System.Threading.Tasks.Task UnsubscribeNotificationsAsync()
        {
            await this._cache.InternalClient.UnsubscribeNotificationsAsync();
        }

        #endregion

        #region OnlineOnly

        /// <summary>
        /// This usermethod returns the current version of the service. You do not need a login to 
        /// this service, so you can use this method to check the service availability
        /// </summary>
        /// <returns>The version string</returns>
        public string GetVersion()
        {
            Description tmp = this._cache.InternalClient.GetVersion();
            // A null Description from the service gives a null version rather than a
            // NullReferenceException.
            return tmp == null ? null : tmp.Version;
        }

        public async System.Threading.Tasks.Task<string> GetVersionAsync2()
        {
            Description tmp = await this._cache.InternalClient.GetVersionAsync2();
            // Awaits the inner client, then applies the same null check as GetVersion.
            return tmp == null ? null : tmp.Version;
        }

        public User Relogin()
        {
            var obj = this._cache.InternalClient.Relogin();
            // Decrypt the returned user's attributes before the caller sees them; the same step
            // follows Login, SessionInfo and their async forms.
            ServiceBase.DecryptAttributes(obj);
            return obj;
        }

        /// <summary>
        /// This usermethod returns a User object including all attributes currently assigned to this user. In addition it returns the cumulated permissions the user has through its groupmemberships
        /// </summary>
        /// <param name="version">The version of your client application.</param>
        /// <returns></returns>
        public User SessionInfo(string version)
        {
            var obj = this._cache.InternalClient.SessionInfo(version);
            ServiceBase.DecryptAttributes(obj);
            return obj;
        }

        public async System.Threading.Tasks.Task<User> SessionInfoAsync(string version)
        {
            var obj = await this._cache.InternalClient.SessionInfoAsync(version);
            // Decryption happens only after the awaited call returns, so a failed call throws
            // before DecryptAttributes runs.
            ServiceBase.DecryptAttributes(obj);
            return obj;
        }

        public User Login(string username, string password, ClientType type, string version)
        {
            // Credentials and client type go to the inner client as given; only the returned User
            // is post-processed, by DecryptAttributes.
            var obj = this._cache.InternalClient.Login(username, password, type, version);
            ServiceBase.DecryptAttributes(obj);
            return obj;
        }

        public async System.Threading.Tasks.Task<User> LoginAsync2(string username, string password, ClientType type, string version)
        {
            // Same as Login but awaits the inner client's task; decryption runs after the await
            // completes.
            var obj = await this._cache.InternalClient.LoginAsync2(username, password, type, version);
            ServiceBase.DecryptAttributes(obj);
            return obj;
        }

        public bool Logout()
        {
            // Returns the inner client's result directly; no cached data is cleared here.
            return this._cache.InternalClient.Logout();
        }

        public async System.Threading.Tasks.Task<bool> LogoutAsync2()
        {
            // Async form of Logout; the bool comes straight from the awaited task.
            return await this._cache.InternalClient.LogoutAsync2();
        }

        public bool ChangePassword(string oldPassword, string newPassword)
        {
            // The password change is forwarded as is, with no EncryptAttributes step and no cache
            // update.
            return this._cache.InternalClient.ChangePassword(oldPassword, newPassword);
        }

        public async System.Threading.Tasks.Task<bool> ChangePasswordAsync2(string oldPassword, string newPassword)
        {
            return await this._cache.InternalClient.ChangePasswordAsync2(oldPassword, newPassword);
        }

        #endregion
    }
}
