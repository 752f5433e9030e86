/*
 * Checks that a SortedSet using EdgeComparer yields edges by rising Length and keeps both 1.0
 * edges, which it would drop if the comparer returned zero for them.
 */
using System.Collections.Generic;
using System.Linq;
using Aml.Toolkit.ViewModel.Graph;
using Xunit;

namespace Aml.Toolkit.Tests
{
    public class EdgeComparerTests
    {
        [Fact]
        public void SortedEdgesRunByLengthAndKeepEqualLengths()
        {
            var edges = new SortedSet<Edge>(new EdgeComparer());
            foreach (var length in new[] { 3.5, 1.0, 2.0, 1.0 })
                edges.Add(new Edge { Length = length });

            Assert.Equal(new[] { 1.0, 1.0, 2.0, 3.5 }, edges.Select(e => e.Length));
        }
    }
}
