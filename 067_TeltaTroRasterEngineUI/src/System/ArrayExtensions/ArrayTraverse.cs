using System;

namespace System.ArrayExtensions
{
    /// <summary>
    /// Class to traverse c# array
    /// </summary>
    internal class ArrayTraverse
    {
        /// <summary>
        /// Current position of traverser in array 
        /// </summary>
        public int[] Position;

        /// <summary>
        /// Max permitted length for each dimension of array 
        /// </summary>
        private int[] maxLengths;

        /// <summary>
        /// Constructor setups max lengths for each dimension of target 
        /// array
        /// </summary>
        public ArrayTraverse(Array array)
        {
            maxLengths = new int[array.Rank]; // prepare array to store max length for each dimension
            for (int i = 0; i < array.Rank; ++i)
            {
                // Stored as the last valid index, not the length, so a dimension of length 5 gives
                // 4 and Step can compare with "<".
                maxLengths[i] = array.GetLength(i) - 1; // store max length of dimension
            }

            Position = new int[array.Rank]; // Declare current position

        }
        /// <summary>
        /// Take single step where first dimension in array is advanced first;
        /// once a dimension reaches its max it is reset and the next dimension
        /// is advanced
        /// </summary>
        public bool Step()
        {
            // Dimension 0 moves fastest: for a 2x3 array the order is
            // [0,0],[1,0],[0,1],[1,1],[0,2],[1,2], and after that Step returns false.
            for (int i = 0; i < Position.Length; ++i)
            {
                if (Position[i] < maxLengths[i])
                {
                    Position[i]++;
                    for (int j = 0; j < i; j++)
                    {
                        // Every lower dimension goes back to zero once a higher one advances, as
                        // digits do when a counter carries.
                        Position[j] = 0;
                    }
                    return true;
                }
            }
            // Every dimension is at its last index; the starting position [0,...] was never
            // produced by Step, so callers must handle it before the first call.
            return false;
        }
    }


}
