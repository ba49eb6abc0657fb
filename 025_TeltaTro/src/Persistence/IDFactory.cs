namespace TeltaTro.Persistence
{
    public class IDFactory
    {
        private int _idCounter=0;

        /// <summary>
        /// Constructor
        /// </summary>
        public IDFactory()
        {
        }

        /// <summary>
        /// Get the next ID. A lock is issued to ensure an unique ID is used. 
        /// </summary>
        /// <returns>The next Id.</returns>
        public string GetNextID()
        {
            int id;
            lock(this)
            {
                // Increment and read happen inside one lock, so concurrent callers never see the
                // same value; the first ID after construction or Reset is "id1".
                _idCounter++;
                id = _idCounter;
            }
            return "id" + id;
        }

        /// <summary>
        /// Reset the ID factory for next rendering usage. 
        /// </summary>
        public void Reset()
        {
            // The lock keeps a reset from interleaving with an increment in GetNextID.
            lock(this)
            {
                _idCounter = 0;
            }
        }
    }
}
