namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; methods are not written.</summary>
    public partial class EmployeeDetailImporter
    {
        public EmployeeDetailImporter(params object[] args)
        {
        }

        public static dynamic CanImportFromClipboard(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic ImportFromClipboard(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic UpdateEmployeeMemo(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
