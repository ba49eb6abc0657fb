using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// A .NET object for defining data conditioning values in RasterDataConditioning
    /// </summary>
    public class RasterDataConditioningValues
    {
        /// <summary>
        /// One lock shared by the collection and the free path.
        /// </summary>
        private readonly object _lockable = new object();

        private SynchronizedCollection<double> _ConditionValues;
        private IList<double> ConditionValues
        {
            get { return _ConditionValues; }
            // Copies the given list into a new synchronized collection on the same lock.
            set { _ConditionValues = new SynchronizedCollection<double>(_lockable, value); }
        }

        /// <summary>
        /// Block from the latest GetMarshalData. It is released by the next GetMarshalData, Dispose or the finalizer.
        /// </summary>
        private IntPtr _ConditionValuesPtr = IntPtr.Zero;

        /// <summary>
        /// Constructor.  Create with an empty list of condition value(s).   
        /// </summary>
        public RasterDataConditioningValues()
        {
            _ConditionValues = new SynchronizedCollection<double>(_lockable);
        }

        private void FreeUnmanagedMemory()
        {
            if (IntPtr.Zero != this._ConditionValuesPtr)
            {
                Marshal.FreeHGlobal(_ConditionValuesPtr);
                _ConditionValuesPtr = IntPtr.Zero;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Tested outside the lock. FreeUnmanagedMemory tests again under it, so two callers
            // cannot free the same block.
            if (IntPtr.Zero != this._ConditionValuesPtr)
            {
                lock (_lockable)
                    FreeUnmanagedMemory();
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~RasterDataConditioningValues()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }

        /// <summary>
        /// Add new condition value(s) in calling code with code that calls .Load() on RasterDataConditioning.  
        /// E.g. myRasterDataConditioning.AddConditions(values)
        /// </summary>
        /// <param name="value">Condition value to add</param>
        public void AddValue(double value)
        {
            // Insertion order is kept, so Value(i) matches slot i of the native array.
            ConditionValues.Add(value);
        }

        /// <summary>
        /// Get count of condition value(s) in calling code.
        /// </summary>
        /// <returns>Count of values</returns>
        public int Count()
        {
            return ConditionValues.Count;
        }

        /// <summary>
        /// Get a value using an index between 0 - (Count - 1).  For Count = 3, 0, 1, or 2 must be used as index.
        /// </summary>
        /// <param name="index">Index of value to get.  Index is between 0 - (Count - 1).</param>
        /// <returns>Condition value at index</returns>
        public double Value(int index)
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
            return ConditionValues[index];
        }

        /// <summary>
        /// Internal accessor for packaging up members so they match an identical
        /// structure defined in a C++ file.
        /// </summary>
        internal unsafe RasterDataConditioningValuesInternal GetMarshalData()
        {
            lock (_lockable)
            {
            RasterDataConditioningValuesInternal marshalMeData = new RasterDataConditioningValuesInternal();
            marshalMeData.nConditionValues = ConditionValues.Count;
            marshalMeData.pConditionValues = IntPtr.Zero;

            // With an empty list no memory is allocated, and the native side gets count 0 with a
            // Zero pointer.
            if (ConditionValues.Count > 0)
            {
                FreeUnmanagedMemory();
                // For example, 4 values take 4 * 8 = 32 bytes.
                _ConditionValuesPtr = Marshal.AllocHGlobal(ConditionValues.Count * Marshal.SizeOf(typeof(double)));

                // Writes through a raw pointer, so the project must allow unsafe code.
                double* p = (double*)_ConditionValuesPtr;
                for (var i = 0; i < ConditionValues.Count; i++)
                {
                    p[i] = ConditionValues[i];
                }

                marshalMeData.pConditionValues = _ConditionValuesPtr;
            }

            return marshalMeData;
            }
        }
    }
}
