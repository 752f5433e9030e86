using System;

namespace Fenrevel.Core.Extensions
{
    public static class StringExtensions
    {
        /// <summary>Splits the text at one separator character (String.Split of a single char with options).</summary>
        public static string[] Split(this string text, char separator, StringSplitOptions options)
        {
            return text.Split(new[] { separator }, options);
        }
    }
}
