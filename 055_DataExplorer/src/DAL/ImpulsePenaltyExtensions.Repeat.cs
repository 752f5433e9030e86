/*
 * Gives ImpulsePenalty values a readable label from their Description attribute. A penalty is kept
 * only when the mids its label names are present in a MidsList, and otherwise it is reduced to
 * None.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;


namespace DataExplorer.DAL
{
    static class ImpulsePenaltyExtensions
    {
        internal static string GetDescription(this ImpulsePenalty penalty)
        {
            var f = typeof(ImpulsePenalty).GetField(penalty.ToString());
            var a = f.GetCustomAttributes(typeof(DescriptionAttribute), true).Cast<DescriptionAttribute>().FirstOrDefault();

            return a == null ? penalty.ToString() : a.Description;
        }

        internal static ImpulsePenalty ValidateAgainst(this ImpulsePenalty penalty, MidsList mids)
        {
            // A label such as "A-B" splits into A and B, and the penalty survives only if mids.All
            // holds mids named both A and B. Labels with three or more parts fall through to None.
            var parts = penalty.GetDescription().Split('-');

            // A single-part label is checked against one fixed name from TDXX.UDXD.zDXx, not
            // against the label itself.
            if (parts.Length == 1 && mids.All.Any(mid => mid.Name == TDXX.UDXD.zDXx(1806429299 ^ 1806389359)))
                return penalty;

            if (parts.Length == 2 && mids.All.Any(mid => mid.Name == parts[0]) && mids.All.Any(mid => mid.Name == parts[1]))
                return penalty;

            return ImpulsePenalty.None;
        }
    }
}
