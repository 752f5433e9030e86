using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using System;
using System.Collections.Generic;

namespace Dalrilia.ViewModel
{
	/// <summary>
	/// Dialog for choosing the SQL Server and database of the forecast's integration, writing the
	/// connection string back to the parent forecast on each edit.
	/// </summary>
	public class SelectIntegrationDatabaseViewModel : DialogViewModel, IParentSelectDatabase
    {
        private IIntegrationSettings _parent;

        #region Construction
        public SelectIntegrationDatabaseViewModel(IIntegrationSettings parent)
            : base(null)
        {
            _parent = parent;
            _sqlAuth = SqlAuth;
			BrowseServerCommand = new RelayCommand(param => BrowseServer());
			BrowseDatabaseCommand = new RelayCommand(param => BrowseDatabase());
		}
        #endregion

        #region Model
        public override string EnglishName
        {
            get { return "Select Database"; }
        }
        public override bool CanCancel
        {
            get { return true; }
        }

		/// <summary>
		/// get and set the connectionstring
		/// </summary>
		string ConnectionString
		{
			get { return _parent.Forecast.IntegrationSettings.DbConnectionString; }
			// The setter ignores its value; changes go through SaveConnectionString.
			set { }
		}
        /// <summary>
        /// Company selection only appears for Great Plains integrations.
        /// </summary>
        public bool ShowCompanySelection => Forecast.SoftwareIntegrationType == SoftwareIntegrationType.GreatPlains;
		#endregion

		#region string
		private string _curentServer;
		public string CurrentServer
		{
			get
			{
				// Read once from the stored string and cached, so later edits to it do not change
				// this value.
				if (_curentServer == null)
				{
					_curentServer = GetValue("Data Source");
				}
				return _curentServer;
			}
		}

		private string _newServer;
		public string NewServer
		{
			get
			{
				return _newServer;
			}
			set
			{
				_newServer = value;
				OnPropertyChanged(() => NewServer);
			}
		}

		private string _newDatabase;
		public string NewDatabase
		{
			get
			{
				if (_newDatabase == null)
				{
					_newDatabase = GetValue("Initial Catalog");
				}
				return _newDatabase;
			}
			set
			{
				_newDatabase = value;
				OnPropertyChanged(() => NewDatabase);
				OnPropertyChanged(() => CanUpdateDatabase);
				SaveConnectionString();
			}
		}



		/// <summary>
		/// Gets the value for the key from the connection string, splitting it by ; and =
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		private string GetValue(string key)
		{
			if (ConnectionString != null && key != null)
			{
				string[] values = this.ConnectionString.Split(';');
				foreach (string tag in values)
				{
					string[] split = tag.Split('=');
					// Keys match without case or outer spaces; a value containing '=' is cut at
					// it, and a key with no '=' throws on split[1].
					if (split[0].ToLower().Trim() == key.ToLower().Trim())
					{
						return split[1];
					}
				}
			}
			return null;
		}

		private void SaveConnectionString()
		{
			// Called by every setter, so the stored string is rebuilt at each edit; values not
			// yet edited are taken from the stored string.
			string server = string.IsNullOrEmpty(_newServer) ? CurrentServer : _newServer;
			_parent.Forecast.IntegrationSettings.DbConnectionString = GetConnectionString(server, NewDatabase, _sqlAuth, LogIn, Password);
		}
		#endregion

		#region object
		public IEnumerable<object> AvailableServersVM
		{
			get
			{
				try
				{
					return SqlServerInfo.GetDataSources();
				}
				catch (Exception ex)
				{
					Utilities.ShowException(ex, "Error", false);
					// Null is returned after the error is shown, so the binding sees no servers.
					return null;
				}
			}
		}
		#endregion

		#region Checks
		/// <summary>
		/// property to check if new database and server has been selected
		/// </summary>
		public bool CanSelectDB
		{
			get
			{
				bool c = !string.IsNullOrEmpty(NewServer);
				// A server is needed, plus a login when SQL authentication is in use.
				return c && (!SqlAuth || LogIn != null && LogIn != "");
			}
		}

		/// <summary>
		/// Get Whether the SQL server uses SQL authenthicaion to log in
		/// </summary>
		public bool SqlAuth
		{
			// Read from the stored string, not from _sqlAuth, so the value set here shows only
			// once it has been saved; with no connection string it is false.
			get { return ConnectionString != null && !ConnectionString.Contains("Integrated Security=SSPI"); }
			set
			{
				_sqlAuth = value;
				SaveConnectionString();
				OnPropertyChanged(() => SqlAuth);
				OnPropertyChanged(() => CanUpdateDatabase);
			}
		}

		/// <summary>
		/// property to check if a database has been selected and the login is given when needed
		/// </summary>
		public bool CanUpdateDatabase
		{
			get
			{
				return NewDatabase != null && NewDatabase != "" && (!SqlAuth || LogIn != null && LogIn != "");
			}
		}

		#region Bool
		private bool _sqlAuth;
		/// <summary>
		/// get and set the sql server authentication
		/// </summary>

		private string _login;
		/// <summary>
		/// Gets and sets the Login of the forecast
		/// </summary>
		/// When this property changes Properties that use username and password are changed, as they are able to be avaliable depending on the the login being null
		public string LogIn
		{
			get
			{
				if (_login == null)
				{
					_login = GetValue("User ID");
				}
				return _login;
			}
			set
			{
				_login = value;
				SaveConnectionString();
				OnPropertyChanged(() => CanUpdateDatabase);
			}
		}

		/// <summary>
		/// gets and sets the saved credential for the password
		/// </summary>
		private string _password;
		public string Password
		{
			get
			{
				if (_password == null)
				{
					_password = GetValue("Password");
				}
				return _password;
			}
			set
			{
				_password = value;
				SaveConnectionString();
			}
		}
		#endregion
		#endregion

		#region RelayCommands
		public RelayCommand BrowseServerCommand { get; private set; }
		public RelayCommand BrowseDatabaseCommand { get; private set; }

		#endregion

		#region Methods
		/// <summary>
		/// The ConnectionString to the SQL Server uses these string
		/// </summary>
		/// <param name="server">The Name of the SQL Servet</param>
		/// <param name="database">The Name of the Database</param>
		/// <param name="sqlAuth">Whether to use SQL authentication</param>
		/// <param name="user">Use name for SQL authentication</param>
		/// <param name="password">Password for SQL authentication</param>
		/// <returns></returns>
		public static string GetConnectionString(string server, string database, bool sqlAuth = false, string user = "", string password = "")
		{
			// Example: ("srv","db") gives "Data Source=srv;Persist Security Info=True;Integrated
			// Security=SSPI;Initial Catalog=db;".
			return GetLogInString(server, sqlAuth, user, password) + "Initial Catalog=" + database + ";";
		}

		/// <summary>
		/// Gets the connection string for a login
		/// </summary>
		/// <param name="server">The Name of the SQL Servet</param>
		/// <param name="sqlAuth">Whether to use SQL authentication</param>
		/// <param name="user">Use name for SQL authentication</param>
		/// <param name="password">Password for SQL authentication</param>
		/// <returns></returns>
		public static string GetLogInString(string server, bool sqlAuth = false, string user = "", string password = "")
		{
			if (sqlAuth)
			{
				return "Data Source=" + server + ";User ID=" + user + ";Password=" + password + ";";
			}
			else
			{
				return "Data Source=" + server + ";" + "Persist Security Info=True;" + "Integrated Security=SSPI;";
			}
		}

        private void BrowseServer()
        {
            
            DialogFactory.ShowDialog(new SelectSqlServerViewModel(this));
        }

        private void BrowseDatabase()
        {
            if (NewServer == null || NewServer.Trim() == "")
            {
                // Falls back to the server from the stored string so the database list has a
                // server to query.
                NewServer = CurrentServer;
            }

            DialogFactory.ShowDialog(new SelectDatabaseViewModel(this));
        }

		protected override void OnClosingOk()
        {
            // Values not edited are taken from the stored string.
            SaveConnectionString();
        }

		protected override void OnClosingCancel()
		{
		}

		protected override void OnNext()
		{
		}
		#endregion
	}
}
