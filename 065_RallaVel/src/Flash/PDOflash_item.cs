using System.IO;

namespace RallaVel
{
    /// <summary>
    /// One flash record of a panel configuration, held as its marshalled struct in it. A record
    /// whose layout is not a single fixed struct (variable-length arrays) overrides the read and
    /// the write.
    /// </summary>
    public class PDOflash_item<T> : IPDOFlashItem where T : struct
    {
        public T it;

        public virtual void WriteStruct(MemoryStream ms)
        {
            PDOPanel.WriteStruct(it, ms, typeof(T));
        }

        public virtual void ReadStruct(MemoryStream ms)
        {
            it = (T)PDOPanel.ReadStruct(ms, typeof(T));
        }
    }
}
