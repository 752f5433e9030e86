using System;

namespace Fenrevel.Core.Extensions
{
    public static class DoubleExtensions
    {
        /// <summary>True when the value is zero, or so close to it that the difference is rounding noise.</summary>
        public static bool IsZero(this double value)
        {
            return Math.Abs(value) < double.Epsilon * 8;
        }
    }
}
