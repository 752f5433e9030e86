using System.Collections.Generic;
using System.Xml.Linq;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// Keeps the editors and lists of one property grid up to date: it knows the lists that show
    /// elements and the expanded properties (element and property name), so that a rebuilt grid
    /// opens the same rows again.
    /// </summary>
    public class PropertyEditorUpdater
    {
        private readonly List<ICAEXCollection> _collections = new List<ICAEXCollection>();

        public PropertyEditorUpdater(HashSet<(XElement, string)> expansions)
        {
            Expansions = expansions ?? new HashSet<(XElement, string)>();
        }

        /// <summary>
        /// The expanded properties of the grid.
        /// </summary>
        public HashSet<(XElement, string)> Expansions { get; }

        /// <summary>
        /// Adds a list that is rebuilt on each update.
        /// </summary>
        public void Subscribe(ICAEXCollection collection)
        {
            if (collection != null && !_collections.Contains(collection))
            {
                _collections.Add(collection);
            }
        }

        /// <summary>
        /// Removes a list that is no longer shown.
        /// </summary>
        public void Unsubscribe(ICAEXCollection collection)
        {
            _collections.Remove(collection);
        }

        /// <summary>
        /// Rebuilds every subscribed list.
        /// </summary>
        public void Update()
        {
            foreach (var collection in _collections.ToArray())
            {
                collection.UpdateCollection();
            }
        }
    }
}
