using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// A .NET object for defining data conditioning ranges in RasterDataConditioning
    /// </summary>
    public class RasterDataConditioningRanges
    {
        /// <summary>
        /// One lock shared by both lists and the free path.
        /// </summary>
        private readonly object _lockable = new object();

        private SynchronizedCollection<double> _ConvertRangeValuesMin;
        private IList<double> ConvertRangeValuesMin
        {
            get { return _ConvertRangeValuesMin; }
            // Copies the given list into a new synchronized collection on the same lock.
            set { _ConvertRangeValuesMin = new SynchronizedCollection<double>(_lockable, value); }
        }

        private SynchronizedCollection<double> _ConvertRangeValuesMax;
        private IList<double> ConvertRangeValuesMax
        {
            get { return _ConvertRangeValuesMax; }
            set { _ConvertRangeValuesMax = new SynchronizedCollection<double>(_lockable, value); }
        }

        /// <summary>
        /// Blocks from the latest GetMarshalData, one per bound. They are released by the next
        /// GetMarshalData, Dispose or the finalizer.
        /// </summary>
        private IntPtr _ConvertRangeValuesMinPtr = IntPtr.Zero;
        private IntPtr _ConvertRangeValuesMaxPtr = IntPtr.Zero;

        /// <summary>
        /// Constructor.  Create with empty minimum and maximum range holder lists of double values.  
        /// </summary>
        public RasterDataConditioningRanges()
        {
            _ConvertRangeValuesMin = new SynchronizedCollection<double>(_lockable);
            _ConvertRangeValuesMax = new SynchronizedCollection<double>(_lockable);
        }

        private void FreeUnmanagedMemory()
        {
            if (IntPtr.Zero != this._ConvertRangeValuesMinPtr)
            {
                Marshal.FreeHGlobal(_ConvertRangeValuesMinPtr);
                _ConvertRangeValuesMinPtr = IntPtr.Zero;
            }

            if (IntPtr.Zero != this._ConvertRangeValuesMaxPtr)
            {
                Marshal.FreeHGlobal(_ConvertRangeValuesMaxPtr);
                _ConvertRangeValuesMaxPtr = IntPtr.Zero;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Frees when either block is set. FreeUnmanagedMemory checks each pointer again under
            // the lock.
            if (IntPtr.Zero != this._ConvertRangeValuesMinPtr || IntPtr.Zero != this._ConvertRangeValuesMaxPtr)
            {
                lock (_lockable)
                    FreeUnmanagedMemory();
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~RasterDataConditioningRanges()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }

        /// <summary>
        /// Add new condition range pair(s) in calling code with code that calls .Load() on RasterDataConditioning.  
        /// E.g. myRasterDataConditioning.AddConditions(ranges)
        /// </summary>
        public void AddRange(double minimum, double maximum)
        {
            // Minimum and maximum are appended together, so index i in both lists forms one pair.
            // Within this class only this method adds, so the two lengths stay equal.
            lock (_lockable)
            {
                ConvertRangeValuesMin.Add(minimum);
                ConvertRangeValuesMax.Add(maximum);
            }
        }

        /// <summary>
        /// Get count of condition pair range value(s) in calling code.
        /// </summary>
        /// <returns>Count of range pairs</returns>
        public int Count()
        {
            // The minimum list stands for the pair count, since both lists grow together.
            return ConvertRangeValuesMin.Count;
        }

        /// <summary>
        /// Get a minimum value using an index between 0 - (Count - 1).  For Count = 3, 0, 1, or 2 must be used as index.
        /// </summary>
        /// <returns>Condition minimum value at index</returns>
        public double ValueMin(int index)
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
            return ConvertRangeValuesMin[index];
        }

        /// <summary>
        /// Get a maximum value using an index between 0 - (Count - 1).  For Count = 3, 0, 1, or 2 must be used as index.
        /// </summary>
        /// <returns>Condition max value at index</returns>
        public double ValueMax(int index)
        {
            return ConvertRangeValuesMax[index];
        }

        /// <summary>
        /// Internal accessor for packaging up members so they match an identical
        /// structure defined in a C++ file.
        /// </summary>
        internal unsafe RasterDataConditioningRangesInternal GetMarshalData()
        {
            lock (_lockable)
            {
            FreeUnmanagedMemory();
            RasterDataConditioningRangesInternal marshalMeData = new RasterDataConditioningRangesInternal();
            // The native side gets one count for both arrays, taken from the minimum list.
            marshalMeData.nConvertRangeValues = ConvertRangeValuesMin.Count;
            marshalMeData.pConvertRangeValuesMin = IntPtr.Zero;

            if (ConvertRangeValuesMin.Count > 0)
            {
                // For example, 3 ranges take 3 * 8 = 24 bytes here, plus another 24 for the
                // maximum array.
                _ConvertRangeValuesMinPtr = Marshal.AllocHGlobal(ConvertRangeValuesMin.Count * Marshal.SizeOf(typeof(double)));

                double* p = (double*)_ConvertRangeValuesMinPtr;
                for (var i = 0; i < ConvertRangeValuesMin.Count; i++)
                {
                    p[i] = ConvertRangeValuesMin[i];
                }

                marshalMeData.pConvertRangeValuesMin = _ConvertRangeValuesMinPtr;
            }

            // Starts as Zero, so an empty maximum list reaches the native side as a Zero pointer.
            marshalMeData.pConvertRangeValuesMax = IntPtr.Zero;

            if (ConvertRangeValuesMax.Count > 0)
            {
                _ConvertRangeValuesMaxPtr = Marshal.AllocHGlobal(ConvertRangeValuesMax.Count * Marshal.SizeOf(typeof(double)));

                // Writes through a raw pointer, so the project must allow unsafe code.
                double* p = (double*)_ConvertRangeValuesMaxPtr;
                for (var i = 0; i < ConvertRangeValuesMax.Count; i++)
                {
                    p[i] = ConvertRangeValuesMax[i];
                }

                marshalMeData.pConvertRangeValuesMax = _ConvertRangeValuesMaxPtr;
            }

            return marshalMeData;
            }
        }
    }
}
