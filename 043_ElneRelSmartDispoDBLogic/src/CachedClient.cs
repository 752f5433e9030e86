/*
 * Builds the CachedClient over a DataCache. The constructor registers business-object helpers in
 * BusinessObjects.Common, creates the local read services on the cache's database and reader, and
 * relays property-change notifications from the cache's remote client. DatabaseChanged has to be
 * called after the cache's DB or Reader is replaced, since the services are rebuilt only there and
 * in the constructor.
 */
namespace ElneRel.SmartDispo.DBLogic
{
    public partial class CachedClient : PELLERIX.Common.PropertyNotifyBase
    {
        private DataCache _cache;
        private UserService _userService;
        private MetaService _metaService;
        private AssetService _assetService;
        private PersonnelService _personnelService;

        private PELLERIX.Trace.TraceChannel Tracer = new PELLERIX.Trace.TraceChannel("CachedClient");

        private bool blockUpdateConfig;

        internal CachedClient(DataCache cache)
        {
            this._cache = cache;
            //Set DbHelper to Client, because in Business Objects we need this.
            BusinessObjects.Common.SetClientDBHelper(new BODatabaseHelper(this._cache, this));
            // This is a static assignment, so each CachedClient constructed assigns the helper
            // again.
            BusinessObjects.Common.PropertyNotifyBase = new PropertyNotifyBaseHelper();
            this._userService = new UserService(this._cache.DB, this._cache.Reader);
            this._metaService = new MetaService(this._cache.DB, this._cache.Reader);
            this._assetService = new AssetService(this._cache.DB, this._cache.Reader);
            this._personnelService = new PersonnelService(this._cache.DB, this._cache.Reader);

            this._cache.InternalClient.PropertyChanged += Client_PropertyChanged;
        }

        public void DatabaseChanged()
        {
            // Recreates each service so that later reads use the cache's current DB and Reader.
            this._userService = new UserService(this._cache.DB, this._cache.Reader);
            this._metaService = new MetaService(this._cache.DB, this._cache.Reader);
            this._assetService = new AssetService(this._cache.DB, this._cache.Reader);
            this._personnelService = new PersonnelService(this._cache.DB, this._cache.Reader);
        }

        private void Client_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reflection keeps only names that CachedClient declares as public properties: a
            // change to CurrentUser is re-raised, while a name with no matching property here is
            // dropped.
            if (typeof(CachedClient).GetProperty(e.PropertyName) != null)
                OnPropertyChanged(e.PropertyName, false);
        }
    }
}
