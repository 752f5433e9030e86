namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class EmployeeCollection : EntityCollection<Employee>
    {
        public EmployeeCollection(params object[] args)
        {
        }

        public dynamic AddItemAt(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic Children { get; set; }
    }
}
