/*
 * Gives impulse penalty values display text and checks whether a penalty fits a given MidsList.
 * GetAvailable uses the description as a lookup key: it splits the description on '-' and looks
 * each part up by name in midsList.All.
 */
namespace DataExplorer.DAL
{
    using System.Linq;

    internal static class ImpulsePenaltyExtensions
    {
        internal static string GetDescription(this ImpulsePenalty penalty)
        {
            var penaltyName = typeof(ImpulsePenalty)
                .GetField(penalty.ToString())
                .GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true)
                .Cast<System.ComponentModel.DescriptionAttribute>()
                .FirstOrDefault();
            return penaltyName != null ? penaltyName.Description : penalty.ToString();
        }

        internal static ImpulsePenalty GetAvailable(this ImpulsePenalty penalty, MidsList midsList)
        {
            // A description with no dash gives one part, and the penalty is kept only if
            // "ImpPen_max" is listed. A description like "A-B" gives two parts, and both A and B
            // must be listed. Any other outcome, including a description with two dashes, returns
            // None.
            string[] processedPenalty = penalty.GetDescription().Split('-');
            if (processedPenalty.Length == 1)
            {
                if (midsList.All.Any(x => x.Name == "ImpPen_max"))
                    return penalty;
            }

            if (processedPenalty.Length == 2)
            {
                if (midsList.All.Any(x => x.Name == processedPenalty[0]) && midsList.All.Any(x => x.Name == processedPenalty[1]))
                    return penalty;
            }

            return ImpulsePenalty.None;
        }
    }
}
