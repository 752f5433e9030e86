/*
 * Declares an exception type carrying either a caller's message or a default timespan-collision
 * message.
 */
using System;

namespace ElneRel.SmartDispo.DBLogic
{
    public class TimespanCollisionException : Exception
    {
        public TimespanCollisionException(string msg) : base(msg)
        {

        }
        /// <summary>
        /// Parameterless form supplies the fixed default message.
        /// </summary>
        public TimespanCollisionException() : base("Timespan Collision detected")
        {

        }
    }
}
