using System;
using System.Collections.Generic;

namespace Melrilix.ProSystemFx.Common
{
    /// <summary>
    /// <see cref="Feature"/> maintains the availability of a specific feature or permission.
    /// </summary>
    public class Feature
    {
        /// <summary>
        /// Both lists are copied from the constructor arguments, so later changes to the caller's
        /// sequences do not affect this feature. A null sequence throws from the List constructor.
        /// </summary>
        private readonly List<Condition> conditions;
        private readonly List<Feature> dependentFeatures;

        /// <summary>
        /// Initializes an instance of the Feature class.
        /// </summary>
        public Feature()
        {
            conditions = new List<Condition>();
            dependentFeatures = new List<Feature>();
        }

        /// <summary>
        /// Initializes an instance of the Feature class with Conditions provided.
        /// </summary>
        /// <param name="conditions">Conditions to determine if the feature is available.</param>
        public Feature(IEnumerable<Condition> conditions)
        {
            this.conditions = new List<Condition>(conditions);
            this.dependentFeatures = new List<Feature>();
        }

        /// <summary>
        /// Initializes an instance of the Feature class with Conditions provided.
        /// </summary>
        /// <param name="conditions">Conditions to determine if the feature is available.</param>
        /// <param name="dependentFeatures">Other features this feature depends on whose availability is needed to determine the availability of this feature.</param>
        public Feature(IEnumerable<Condition> conditions, IEnumerable<Feature> dependentFeatures)
        {
            this.conditions = new List<Condition>(conditions);
            this.dependentFeatures = new List<Feature>(dependentFeatures);
        }

        /// <summary>
        /// Conditions the determines if this feature is available.
        /// </summary>
        public IList<Condition> Conditions
        {
            get
            {
                // The live list is returned, so callers adding or removing conditions change this
                // feature's availability directly.
                return this.conditions;
            }
        }

        /// <summary>
        /// Other features this feature depends on whose availability is needed to determine the availability of this feature.
        /// </summary>
        public IList<Feature> DependentFeatures
        {
            get
            {
                return this.dependentFeatures;
            }
        }

        /// <summary>
        /// Determines whether a feature can be used or not.
        /// </summary>
        /// <param name="target">The object/string that determines the availability of the feature.</param>
        /// <returns>True if the feature is available, otherwise false.</returns>
        public virtual bool IsAvailable(Object target)
        {
            // Conditions are checked in list order and the first failure stops evaluation, so
            // later conditions are not called. An empty list counts as satisfied.
            foreach (Condition condition in this.conditions)
            {
                if (!condition.IsSatisfied(target))
                    return false;
            }

            // Dependents are checked only after every condition has passed, each with the same
            // target.
            foreach (Feature dependent in this.dependentFeatures)
            {
                // prevent weird potential infinite recursion
                if (dependent == this)
                    continue;

                // Only a direct self-reference is skipped. A longer cycle, such as A depending on
                // B and B on A, still recurses until the stack overflows.
                if (!dependent.IsAvailable(target))
                    return false;
            }

            // A feature with no conditions and no dependents is always available.
            return true;
        }
    }
}
