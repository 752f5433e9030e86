/*
 * Maps registration code keys to the product codes each key covers; the PFCR list is the PFC list
 * with one extra code appended.
 */
using System.Collections.Generic;
using System.Linq;

namespace RallaVel
{
    #region RegCodes
    public class RegCodes
    {
        public const string PFC = "PFC";
        public const string PFCR = "PFCR";
        public const string PFC6075ENG = "PFC6075ENG";
    }
    #endregion //RegCodes

    #region RegCodeLookup
    public class RegCodeLookup
    {
        private static string[] PFC = new string[] { "PFC6030", "PFC6075", "PFC6200", "PFC6800", "PFC6006" };
        /// <summary>
        /// Relies on PFC being set first, since static field initialisers run in declaration order.
        /// </summary>
        private static string[] PFCR = PFC.Concat(new string[] { "PFC6075R" }).ToArray();
        private static Dictionary<string, string[]> _regCodeMap = new Dictionary<string, string[]> { { RegCodes.PFC, PFC }, { RegCodes.PFCR, PFCR } };
        public static Dictionary<string, string[]> RegCodeMap { get { return _regCodeMap; } }
    }
    #endregion //RegCodeLookup
}
