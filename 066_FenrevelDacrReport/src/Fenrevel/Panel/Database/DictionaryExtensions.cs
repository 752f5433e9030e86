using System.Collections.Generic;

namespace Fenrevel.Panel.Database
{
    /// <summary>
    /// Dictionary.GetValueOrDefault, which .NET Framework 4.8 lacks (it came with .NET Core 2.0).
    /// </summary>
    internal static class DictionaryExtensions
    {
        public static TValue GetValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.TryGetValue(key, out var value) ? value : default(TValue);
        }
    }
}
