namespace Melrilix.ProSystemFx.Common
{
    /// <summary>
    /// Marks an object that a <see cref="Condition"/> can be evaluated against.
    /// </summary>
    public interface IConditionEvaluationTarget
    {
    }
}
