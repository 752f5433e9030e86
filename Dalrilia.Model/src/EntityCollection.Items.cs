namespace Dalrilia.Model
{
    /// <summary>Adding, removing and selecting the items of a collection.</summary>
    public partial class EntityCollection<T>
    {
        public int SelectedIndex { get; set; }

        /// <summary>The index of the default item, or -1.</summary>
        public int DefaultIndex { get; set; } = -1;

        public T AddItem(T item)
        {
            items.Add(item);
            return item;
        }

        /// <summary>Adds a new item of the collection's type.</summary>
        public T AddItem()
        {
            return AddItem((T)System.Activator.CreateInstance(typeof(T), new object[0]));
        }

        public T DefaultItem
        {
            get { return DefaultIndex >= 0 && DefaultIndex < items.Count ? items[DefaultIndex] : null; }
        }

        /// <summary>Removes the item at the index unless it may not be deleted; true when removed.</summary>
        public bool RemoveItemAt(int index)
        {
            if (index < 0 || index >= items.Count || !items[index].CanDelete)
            {
                return false;
            }

            items.RemoveAt(index);
            if (DefaultIndex == index)
            {
                DefaultIndex = -1;
            }
            else if (DefaultIndex > index)
            {
                DefaultIndex--;
            }

            return true;
        }
    }
}
