/*
 * Tests when a Feature is available and how BusinessProcessFactory.Create builds a process.
 * Conditions are asked in order, and asking stops at the first one that fails. A feature with no
 * conditions is available for any target, null included. A dependent feature must also be
 * available, while a feature listed among its own dependencies is passed over. Create uses the
 * constructor whose parameters match the given arguments.
 */
using System.Collections.Generic;
using Melrilix.ProSystemFx.Common;
using Xunit;

namespace Melrilix.ProSystemFx.Tests
{
    public class FeatureTests
    {
        /// <summary>
        /// A condition that counts its calls. The two-argument Equals inside is the static
        /// object.Equals.
        /// </summary>
        private sealed class Equals : Condition
        {
            private readonly object expected;
            public int Calls;
            public Equals(object expected) { this.expected = expected; }
            public override bool IsSatisfied(object target) { Calls++; return Equals(expected, target); }
        }

        [Fact]
        public void Available_only_when_every_condition_holds_and_later_conditions_are_not_asked_after_a_failure()
        {
            var tax = new Equals("tax");
            var second = new Equals("tax");
            var feature = new Feature(new Condition[] { tax, second });

            Assert.True(feature.IsAvailable("tax"));
            Assert.False(feature.IsAvailable("fam"));
            // Condition tax is asked on both calls and condition second only on the first, because
            // tax's failure for fam ends the check.
            Assert.Equal(2, tax.Calls);
            Assert.Equal(1, second.Calls);
            Assert.True(new Feature().IsAvailable(null));
        }

        [Fact]
        public void Unavailable_when_a_dependent_feature_is_unavailable_and_a_self_dependency_is_skipped()
        {
            var dependency = new Feature(new Condition[] { new Equals("tax") });
            var feature = new Feature(new Condition[0], new[] { dependency });
            // The feature is passed over as its own dependency, so its availability follows only
            // the real dependency.
            feature.DependentFeatures.Add(feature);

            Assert.True(feature.IsAvailable("tax"));
            Assert.False(feature.IsAvailable("fam"));
        }
    }

    public class BusinessProcessFactoryTests
    {
        public class Greeting : BusinessProcess
        {
            public Greeting(string name, int times) { Text = name + times; }
            public string Text;
            public override void Execute() { }
        }

        [Fact]
        public void Create_builds_the_business_process_with_the_constructor_matching_the_arguments()
        {
            // The arguments "hi" and 2 select Greeting(string, int), which gives Text the value
            // hi2. CanExecute is true without any override.
            var process = BusinessProcessFactory.Create<Greeting>("hi", 2);
            Assert.Equal("hi2", process.Text);
            Assert.True(process.CanExecute());
        }
    }
}
