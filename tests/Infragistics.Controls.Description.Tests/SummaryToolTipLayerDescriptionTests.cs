/*
 * Checks that SummaryToolTipLayerDescriptionModule.Register lets a TypeDescriptionContext create a
 * SummaryToolTipLayerDescription by its type name. The context must also answer property-type
 * queries for it. Registering into several contexts, or twice into one, must not throw.
 */
using Infragistics.Controls.Description;
using Xunit;

namespace Infragistics.Controls.Description.Tests
{
    public class SummaryToolTipLayerDescriptionTests
    {
        [Fact]
        public void Register_makes_the_layer_creatable_with_its_metadata()
        {
            var context = new TypeDescriptionContext();
            SummaryToolTipLayerDescriptionModule.Register(context);

            var description = Assert.IsType<SummaryToolTipLayerDescription>(context.CreateDescription("SummaryToolTipLayer"));
            Assert.Equal("SummaryToolTipLayer", description.Type);
            // Property types come back as type-name strings, such as Boolean and String.
            Assert.Equal("Boolean", context.GetPropertyType(description.Type, "UseInterpolation"));
            Assert.Equal("String", context.GetPropertyType(description.Type, "Type"));
        }

        [Fact]
        public void Every_context_sees_the_shared_metadata_and_may_register_twice()
        {
            var first = new TypeDescriptionContext();
            var second = new TypeDescriptionContext();
            SummaryToolTipLayerDescriptionModule.Register(first);
            SummaryToolTipLayerDescriptionModule.Register(second);
            // A second Register on the same context must not throw. The first context is checked
            // afterwards, so registering into another context must not disturb it.
            SummaryToolTipLayerDescriptionModule.Register(second);

            Assert.Equal("Boolean", second.GetPropertyType("SummaryToolTipLayer", "UseInterpolation"));
            Assert.NotNull(first.CreateDescription("SummaryToolTipLayer"));
        }

    }
}
