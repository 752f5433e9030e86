namespace Dalrilia.DataAccessLayer
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SqlServerInfo
    {
        public SqlServerInfo(params object[] args)
        {
        }

        public dynamic GetCatalogs(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetDataSources(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic IntegratedSecurity { get; set; }

        public dynamic Password { get; set; }

        public dynamic UserId { get; set; }
    }
}
