namespace Melrilix.ProSystemFx.Common
{
    /// <summary>
    /// <see cref="Condition"/> maintains a condition for a specific feature or permission.
    /// </summary>
    public abstract class Condition
    {
        /// <summary>
        /// Determines if the condition is satisfied or not.
        /// </summary>
        /// <param name="target">A string or object used to determine if a condition is satisfied.</param>
        /// <returns>A bool indicating if the target satisfies the condition or not.</returns>
        public abstract bool IsSatisfied(object target);
    }
}
