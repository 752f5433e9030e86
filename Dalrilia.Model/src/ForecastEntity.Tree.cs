namespace Dalrilia.Model
{
    /// <summary>Finds an entity's relatives in the forecast tree by their class.</summary>
    public partial class ForecastEntity
    {
        /// <summary>The entity's name, as labels show it.</summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>The first child entity of type T, or null.</summary>
        public T GetChild<T>()
            where T : ForecastEntity
        {
            if (Node == null)
            {
                return null;
            }

            foreach (Node child in Node.Children)
            {
                if (child.ForecastEntity is T)
                {
                    return (T)child.ForecastEntity;
                }
            }

            return null;
        }

        /// <summary>The nearest ancestor entity of type T, or null.</summary>
        public T GetParent<T>()
            where T : ForecastEntity
        {
            for (Node parent = Node == null ? null : Node.Parent; parent != null; parent = parent.Parent)
            {
                if (parent.ForecastEntity is T)
                {
                    return (T)parent.ForecastEntity;
                }
            }

            return null;
        }
    }
}
