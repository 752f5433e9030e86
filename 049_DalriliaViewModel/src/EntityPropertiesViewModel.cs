/*
 * Base for view models that read single entity properties straight from the database. The
 * constructor resolves the table name for the model object, which subclasses can override through
 * Table. GetProperty fetches one named column for the object's Id from that table, and SetProperty
 * saves one column value.
 */
using Dalrilia.DataAccessLayer;
using System;
using System.Linq.Expressions;

namespace Dalrilia.ViewModel
{
    public abstract class EntityPropertiesViewModel : NodeViewModel
    {
        public EntityPropertiesViewModel(Dalrilia.Model.Node node)
            : base(node)
        {
            _table = DalriliaDb.GetTableName(this.ModelObject);
        }

        protected virtual string Table => _table;
        private string _table;

        protected object GetProperty(string prop)
        {
            return ((object[])DalriliaDb.GetEntityProperty(this.ModelObject.Id, this.Table, new string[] { prop }))[0];
        }
        /// <summary>
        /// Takes the property name from a lambda such as () =&gt; this.X. If the body is not a
        /// member access or the lookup fails, it returns null instead of throwing.
        /// </summary>
        protected object GetProperty<T>(Expression<Func<T>> propertyExpression)
        {
            try
            {
                return this.GetProperty((((MemberExpression)propertyExpression.Body).Member.Name));
            }
            catch
            {
                return null;
            }
        }
        protected object SetProperty(string prop, string value)
        {
            // Writes to the "Forecast" table keyed on ID, whatever Table returns.
            return DalriliaDb.Save("Forecast", prop, value, "ID",this.ModelObject.Id.ToString());
        }
    }
}
