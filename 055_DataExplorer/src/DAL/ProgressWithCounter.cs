/*
 * Immutable pair of a progress value and a counter, both fixed at construction and exposed
 * read-only, with no range checks on either value.
 */
namespace DataExplorer.DAL
{
    public class ProgressWithCounter
    {
        private readonly int _value;
        private readonly int _counter;

        public int Value
        {
            get { return _value; }
        }

        public int Counter
        {
            get { return _counter; }
        }

        public ProgressWithCounter(int value, int counter)
        {
            _value = value;
            _counter = counter;
        }
    }
}
