/*
 * Makes a list of forecast entities an entity itself, with a count, index access and enumeration
 * over the same list that the class's add and remove methods change.
 */
namespace Dalrilia.Model
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>A forecast entity that holds a list of child entities.</summary>
    public partial class EntityCollection<T> : ForecastEntity, IEnumerable<T>
        where T : ForecastEntity
    {
        protected readonly List<T> items = new List<T>();

        public EntityCollection(params object[] args)
        {
        }

        /// <summary>The nodes of the items that have one.</summary>
        public List<Node> Children
        {
            // Items without a node are skipped, so this can have fewer entries than Count.
            get { return items.Where(i => i.Node != null).Select(i => i.Node).ToList(); }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public T this[int index]
        {
            get { return items[index]; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
