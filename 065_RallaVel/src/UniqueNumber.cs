using System.Threading;

namespace RallaVel
{
    /// <summary>Numbers that differ on each call, to keep the radio button groups of each form instance apart.</summary>
    internal static class UniqueNumber
    {
        static int _last;

        public static int getNextNumber()
        {
            return Interlocked.Increment(ref _last);
        }
    }
}
