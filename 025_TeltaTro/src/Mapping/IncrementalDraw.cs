/*
 * A serializable value pair holding a first value and an interval. The constructor and both
 * setters reject negatives, so every constructed value stays at zero or above; a default instance
 * has both values at zero.
 */
using System;

namespace TeltaTro.Mapping
{
    [Serializable]
    public struct IncrementalDraw
    {
        private int _first;
        private int _next;

        public IncrementalDraw(int first, int interval)
        {
            if (first < 0)
                throw new ArgumentOutOfRangeException("first");
            if (interval < 0)
                throw new ArgumentOutOfRangeException("interval");
            _first = first;
            // The interval is kept in the _next field, and the Interval property reads and writes
            // it.
            _next = interval;
        }
        
        public int First
        {
            get { return _first; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("First");
                _first = value;
            }
        }
        
        public int Interval
        {
            get { return _next; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Interval");
                _next = value;
            }
        }
    }
}
