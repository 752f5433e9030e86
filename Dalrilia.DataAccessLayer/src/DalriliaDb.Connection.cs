namespace Dalrilia.DataAccessLayer
{
    using System;
    using System.Data.SqlClient;

    /// <summary>Which store Dalrilia uses and whether its database can be reached.</summary>
    public static partial class DalriliaDb
    {
        private static Type providerType = typeof(DalriliaDb_SQL2008);

        private static DalriliaDb_SQL2008 provider;

        /// <summary>The database in use; null until one is chosen.</summary>
        public static DatabaseDetails DatabaseDetails { get; private set; }

        /// <summary>Whether the last Init reached the database.</summary>
        public static bool IsValid { get; private set; }

        /// <summary>The version of the running client.</summary>
        public static string ProgramVersion
        {
            get { return (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(DalriliaDb).Assembly).GetName().Version.ToString(); }
        }

        /// <summary>The version the database was made for (kept by Seed); null while no database is reached.</summary>
        public static string GetDatabaseVersion()
        {
            if (!IsValid)
            {
                return null;
            }

            return (string)Scalar("SELECT TOP 1 Version FROM DatabaseVersion");
        }

        /// <summary>Chooses the store class.</summary>
        public static void Init(Type storeType)
        {
            providerType = storeType;
            provider = null;
        }

        /// <summary>
        /// Connects again to the database in use, else (at the start) to the one the program's settings
        /// name (DalriliaServer, DalriliaDatabase; Windows sign-in), if any.
        /// </summary>
        public static void Init()
        {
            string server = System.Configuration.ConfigurationManager.AppSettings["DalriliaServer"];
            DatabaseDetails details = DatabaseDetails ?? (string.IsNullOrEmpty(server) ? null
                : new DatabaseDetails(server, System.Configuration.ConfigurationManager.AppSettings["DalriliaDatabase"], false, null, null));
            if (details != null)
            {
                Init(details, false);
            }
        }

        /// <summary>Switches to the database, creating it (with its tables) first when asked; IsValid tells whether it was reached.</summary>
        public static void Init(DatabaseDetails details, bool createDatabase)
        {
            DatabaseDetails = details;
            provider = provider ?? (DalriliaDb_SQL2008)Activator.CreateInstance(providerType);
            try
            {
                if (createDatabase)
                {
                    provider.Create(details);
                }

                using (SqlConnection connection = provider.Open(details))
                {
                    IsValid = true;
                }

                if (createDatabase)
                {
                    Seed();
                }
            }
            catch (SqlException)
            {
                IsValid = false;
            }
            catch (InvalidOperationException)
            {
                IsValid = false;
            }
        }
    }
}
