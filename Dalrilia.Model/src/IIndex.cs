namespace Dalrilia.Model
{
    using System.Collections.Generic;

    /// <summary>A read-only list looked up by position, such as a forecast's periods.</summary>
    public interface IIndex<T> : IReadOnlyList<T>
    {
    }

    /// <summary>An IIndex over a list.</summary>
    public class Index<T> : List<T>, IIndex<T>
    {
        public Index()
        {
        }

        public Index(IEnumerable<T> items)
            : base(items)
        {
        }
    }
}
