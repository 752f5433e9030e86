/*
 * Immutable pair of an integer value and a message, both fixed by the constructor and exposed only
 * through read-only properties.
 */
namespace DataExplorer.DAL
{
    public class ProgressWithMessage
    {
        private readonly int _value;
        private readonly string _message;

        public int Value
        {
            get { return this._value; }
        }

        public string Message
        {
            get { return this._message; }
        }

        public ProgressWithMessage(int value, string message) {
            this._value = value;
            this._message = message;
        }
    }
}
