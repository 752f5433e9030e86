namespace Dalrilia.Model
{
    using System;
    using System.Text;

    /// <summary>Number helpers of the forecast calculation.</summary>
    public static class Calculator
    {
        /// <summary>Set when the application exits, so background calculation stops.</summary>
        public static bool TerminateBackground { get; set; }

        /// <summary>Rounds to the nearest multiple of rounding (1, 10, 100, 1000), halves away from zero.</summary>
        public static decimal RoundOff(decimal value, int rounding)
        {
            if (rounding <= 0)
            {
                return value;
            }

            return Math.Round(value / rounding, MidpointRounding.AwayFromZero) * rounding;
        }

        /// <summary>The Excel column name of a zero-based column index: 0 is A, 26 is AA.</summary>
        public static string GetColumnName(int columnIndex)
        {
            StringBuilder name = new StringBuilder();
            for (int index = columnIndex + 1; index > 0; index = (index - 1) / 26)
            {
                name.Insert(0, (char)('A' + (index - 1) % 26));
            }

            return name.ToString();
        }
    }
}
