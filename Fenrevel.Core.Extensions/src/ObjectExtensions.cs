using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Fenrevel.Core
{
    public static class ObjectExtensions
    {
        /// <summary>A deep copy of a [Serializable] object: its serialized fields, without those marked NonSerialized.</summary>
        public static T Clone<T>(this T source)
        {
            using (var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(ms, source);
                ms.Position = 0;
                return (T)formatter.Deserialize(ms);
            }
        }
    }
}
