/*
 * Two disposable classes collect raster output details and pack them into structs laid out for a
 * C++ side. RasterOutputEventDetails pairs one or more band details with an event time and type.
 * RasterOutputFieldDetails holds a field name, compression options and either band details or
 * event details. Each GetMarshalData first frees the block from its previous call, then allocates
 * one unmanaged HGlobal array and writes one struct per element into it. It returns a struct
 * carrying that pointer and the element count, and field marshaling calls event marshaling once
 * per event. Every returned pointer stays valid only until the owning object's next
 * GetMarshalData, Dispose or finalization.
 */
namespace TeltaTro.RasterEngine.Common
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A class to represent the raster output attribute details
    /// </summary>
    public class RasterOutputEventDetails : IDisposable
    {
        /// <summary>
        /// Head of the unmanaged band array written by GetMarshalData; it is zero when nothing is
        /// allocated, and the pointer handed out in CombinedEventsInternals stops being valid once
        /// FreeUnmanagedMemory releases it.
        /// </summary>
        private IntPtr _combinedBandsInternalPtr = IntPtr.Zero;

        #region Ctor
        /// <summary>
        /// Output raster attribute details ctor.
        /// Defines output raster attribute specific values
        /// </summary>
        public RasterOutputEventDetails(RasterInputDetails inputRasterDetail, DateTime eventTime, EventType eventType)
        {
            // Single-input case: the event carries exactly one band built from the given details.
            this.OutputRasterBandDetails = new RasterOutputBandDetails[1];
            this.OutputRasterBandDetails[0] = new RasterOutputBandDetails(inputRasterDetail);

            this.EventTime = eventTime;
            this.Event = eventType;
        }

        public RasterOutputEventDetails(string inputRasterFilePath, DateTime eventTime, EventType eventType)
        {
            this.OutputRasterBandDetails = new RasterOutputBandDetails[1];
            // The path is wrapped in RasterInputDetails with two zero arguments, whose meaning is
            // set by RasterInputDetails.
            this.OutputRasterBandDetails[0] = new RasterOutputBandDetails(new RasterInputDetails(inputRasterFilePath, 0, 0));

            this.EventTime = eventTime;
            this.Event = eventType;
        }

        public RasterOutputEventDetails(RasterInputDetails[] inputRasterDetails, DateTime eventTime, EventType eventType)
        {
            // One band detail per input, in the same order; a null array throws at Length, and an
            // empty one gives zero bands, so GetMarshalData then allocates nothing and passes a
            // zero pointer.
            this.OutputRasterBandDetails = new RasterOutputBandDetails[inputRasterDetails.Length];
            for (var i = 0; i < inputRasterDetails.Length; i++)
            {
                this.OutputRasterBandDetails[i] = new RasterOutputBandDetails(inputRasterDetails[i]);
            }

            this.EventTime = eventTime;
            this.Event = eventType;
        }
        #endregion

        #region Protected
        /// <summary>
        /// Destructor
        /// NOTE: Done via IDispoable's Dispose method.
        /// </summary>
        ~RasterOutputEventDetails()
        {
            // The finalizer path does the same work as Dispose, because Dispose(bool) ignores its
            // flag and only frees the HGlobal block.
            Dispose(false);
        }
        #endregion

        #region IDisposable interface

        /// <summary>
        /// IDispoable interface Dispose method. 
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // After explicit disposal the block is already freed, so finalization is skipped.
            GC.SuppressFinalize(this);
        }

        private DateTime EventTime { get; set; }

        private EventType Event { get; set; }

        private RasterOutputBandDetails[] OutputRasterBandDetails { get; set; }

        protected virtual void Dispose(bool disposing)
        {
            // The disposing flag is not consulted; the only resource is the unmanaged block,
            // released on both paths.
            FreeUnmanagedMemory();
        }

        private void FreeUnmanagedMemory()
        {
            // The zero check together with the reset below means a second Dispose, or Dispose
            // after finalization work, frees the block only once.
            if (IntPtr.Zero != _combinedBandsInternalPtr)
            {
                Marshal.FreeHGlobal(_combinedBandsInternalPtr);
                _combinedBandsInternalPtr = IntPtr.Zero;
            }
        }
        #endregion

        #region Internal Interface
        /// <summary>
        /// Internal accessor for packaging up members so they match an identical
        /// structure defined in a C++ file.
        /// </summary>
        internal CombinedEventsInternals GetMarshalData()
        {
            // Freeing the prior block first keeps repeated calls from leaking, but any struct
            // returned by an earlier call now points at freed memory.
            FreeUnmanagedMemory();

            if (this.OutputRasterBandDetails.Length > 0)
            {
                // Block size is count times the marshaled size of CombinedBandsInternals; if that
                // struct marshals to S bytes, three bands need 3 × S bytes.
                this._combinedBandsInternalPtr =
                    Marshal.AllocHGlobal(this.OutputRasterBandDetails.Length * Marshal.SizeOf(typeof(CombinedBandsInternals)));
                var position = this._combinedBandsInternalPtr;
                foreach (var rasterOutputBandDetails in this.OutputRasterBandDetails)
                {
                    // fDeleteOld is false because the block is fresh from AllocHGlobal and holds
                    // no earlier structure to release.
                    Marshal.StructureToPtr(rasterOutputBandDetails.GetMarshalData(), position, false);

                    // Stepping by one struct size places element i at offset i × S from the head,
                    // forming a contiguous array.
                    position = IntPtr.Add(position, Marshal.SizeOf(typeof(CombinedBandsInternals)));
                }
            }

            // Start and end times both derive from the same EventTime and differ only in the
            // second argument passed to MIRasterHelper.GetUnixTime.
            return new CombinedEventsInternals
            {
                eventType = this.Event,
                startTime = MIRasterHelper.GetUnixTime(this.EventTime, long.MinValue),
                endTime = MIRasterHelper.GetUnixTime(this.EventTime, long.MaxValue),
                bandCount = (uint)this.OutputRasterBandDetails.Length,
                combinedBandsInternal = this._combinedBandsInternalPtr
            };
        }
        #endregion
    }
    /// <summary>
    /// A class to represent the raster field output details
    /// </summary>
    public class RasterOutputFieldDetails : IDisposable
    {
        /// <summary>
        /// Copied as-is into validFlagPerBand of CombinedFieldsInternals by GetMarshalData.
        /// </summary>
        internal bool ValidFlagPerBand;

        /// <summary>
        /// Band array block and, below, event array block; both are owned by this object and
        /// released together by FreeUnmanagedMemory.
        /// </summary>
        private IntPtr _combinedBandsInternalPtr = IntPtr.Zero;
        private IntPtr _combinedEventsInternalPtr = IntPtr.Zero;
        #region Public

        /// <summary>
        /// Raster field output.  Declares all specific details for 1 resulting output nField
        /// associated the field that's output.
        /// </summary>
        public RasterOutputFieldDetails(string fieldName = null, RasterCompressionOptions fieldCompression = null, RasterInputDetails[] inputRasterDetail = null, Boolean validFlagPerBand = true)
        {
            // Every argument is optional; when inputRasterDetail is null, OutputRasterBandDetails
            // stays null and the field marshals with a zero band count and zero pointer.
            this.Init(fieldName, fieldCompression, validFlagPerBand, inputRasterDetail);
        }

        public RasterOutputFieldDetails(string fieldName, RasterCompressionOptions fieldCompression, RasterOutputEventDetails[] eventDetail, Boolean validFlagPerBand = true)
        {
            // Event-based field: only OutputRasterEventDetails is set, and band details stay null
            // unless assigned later through the public property.
            this.Init(fieldName, fieldCompression, validFlagPerBand, eventDetail);
        }

        public RasterOutputFieldDetails(string inputRasterFilePath, string fieldName, RasterCompressionOptions fieldCompression = null)
        {
            // Single-file shortcut building one band from the path, with validFlagPerBand fixed at
            // true.
            var rdi = new RasterInputDetails[1];
            rdi[0] = new RasterInputDetails(inputRasterFilePath, 0, 0);
            this.Init(fieldName, fieldCompression, true, rdi);
        }

        /// <summary>
        /// IDisposable interface dispose method must call this
        /// to resolve memory left allocated by GetMarshalData().
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // As in the event class, the flag is ignored and only the two unmanaged blocks are
            // freed; the event objects themselves are not disposed here.
            FreeUnmanagedMemory();
        }
        #endregion

        #region Output raster field details properties

        internal string FieldName { get; set; }

        internal RasterCompressionOptions FieldCompressionOptions { get; set; }

        /// <summary>
        /// The public setter lets callers replace the array after construction; GetMarshalData
        /// reads whatever array is present at call time.
        /// </summary>
        public RasterOutputBandDetails[] OutputRasterBandDetails { get; set; }

        /// <summary>
        /// Holds the caller's array reference, so later changes to its elements show up in the next
        /// GetMarshalData.
        /// </summary>
        internal RasterOutputEventDetails[] OutputRasterEventDetails { get; private set; }
        #endregion

        #region Protected
        /// <summary>
        /// Destructor
        /// NOTE: Done via IDispoable's Dispose method.
        /// </summary>
        ~RasterOutputFieldDetails()
        {
            Dispose(false);
        }

        /// <summary>
        /// Modular inner constructor.
        /// </summary>        
        /// <param name="fieldName">Field name which will output raster(s) from BuildRasterMap()</param>
        /// <param name="fieldCompression">(default is new RasterCompressionOptions())</param>
        /// <param name="validFlagPerBand">(default is true)</param>
        /// <param name="inputRasterDetail">RasterInputDetails object, file of which will be used as the output file</param>
        internal void Init(string fieldName, RasterCompressionOptions fieldCompression, Boolean validFlagPerBand, RasterInputDetails[] inputRasterDetail)
        {
            FieldName = fieldName;
            // A null compression argument falls back to a default instance, so GetMarshalData can
            // call FieldCompressionOptions.GetMarshalData without a null check.
            FieldCompressionOptions = fieldCompression ?? new RasterCompressionOptions();
            ValidFlagPerBand = validFlagPerBand;
            if (inputRasterDetail != null)
            {
                // Length is cast to uint to match the loop index; a null array skips this block
                // and leaves any existing band details untouched.
                uint inputRasterFile = (uint)inputRasterDetail.Length;

                OutputRasterBandDetails = new RasterOutputBandDetails[inputRasterFile];
                for (uint rasterFile = 0; rasterFile < inputRasterFile; rasterFile++)
                {
                    OutputRasterBandDetails[rasterFile] =
                        new RasterOutputBandDetails(inputRasterDetail[rasterFile]);
                }
            }
        }
        /// <summary>
        /// Modular inner constructor.
        /// </summary>        
        /// <param name="fieldName">Field name which will output raster(s) from BuildRasterMap()</param>
        /// <param name="fieldCompression">(default is new RasterCompressionOptions())</param>
        /// <param name="validFlagPerBand">(default is true)</param>
        /// <param name="rasterOutputEventDetail">The RasterOutputEventDetails object, file of which will be used as the output file</param>
        internal void Init(string fieldName, RasterCompressionOptions fieldCompression, Boolean validFlagPerBand, RasterOutputEventDetails[] rasterOutputEventDetail)
        {
            FieldName = fieldName;
            FieldCompressionOptions = fieldCompression ?? new RasterCompressionOptions();
            ValidFlagPerBand = validFlagPerBand;
            // Band details are not touched here, so a field may end up with bands, events or both.
            OutputRasterEventDetails = rasterOutputEventDetail;
        }
        #endregion
        
        #region private
        private void FreeUnmanagedMemory()
        {
            if (IntPtr.Zero != this._combinedBandsInternalPtr)
            {
                Marshal.FreeHGlobal(_combinedBandsInternalPtr);
                _combinedBandsInternalPtr = IntPtr.Zero;
            }
            // Freed independently of the band block, since either array may be absent and leave
            // its pointer zero.
            if (IntPtr.Zero != this._combinedEventsInternalPtr)
            {
                Marshal.FreeHGlobal(this._combinedEventsInternalPtr);
                this._combinedEventsInternalPtr = IntPtr.Zero;
            }
        }
        #endregion

        #region Internal
        /// <summary>
        /// Internal accessor for packaging up members so they match an identical
        /// structure defined in a C++ file.
        /// </summary>
        internal CombinedFieldsInternals GetMarshalData()
        {
            // Releases both blocks from the previous call before rebuilding; structs returned
            // earlier become invalid.
            FreeUnmanagedMemory();

            // A null or empty band array leaves the band pointer at zero, which pairs with the
            // zero bandCount computed below.
            if (null != this.OutputRasterBandDetails && this.OutputRasterBandDetails.Length > 0)
            {
                this._combinedBandsInternalPtr =
                    Marshal.AllocHGlobal(this.OutputRasterBandDetails.Length * Marshal.SizeOf(typeof(CombinedBandsInternals)));
                var position = this._combinedBandsInternalPtr;
                foreach (var rasterOutputBandDetails in this.OutputRasterBandDetails)
                {
                    Marshal.StructureToPtr(rasterOutputBandDetails.GetMarshalData(), position, false);

                    position = IntPtr.Add(position, Marshal.SizeOf(typeof(CombinedBandsInternals)));
                }
            }
            if (null != this.OutputRasterEventDetails && this.OutputRasterEventDetails.Length > 0)
            {
                this._combinedEventsInternalPtr =
                    Marshal.AllocHGlobal(this.OutputRasterEventDetails.Length * Marshal.SizeOf(typeof(CombinedEventsInternals)));
                var position = this._combinedEventsInternalPtr;
                foreach (var rasterOutputEventDetails in this.OutputRasterEventDetails)
                {
                    // Each event's GetMarshalData allocates its own band block owned by that
                    // event, and the struct written here holds that pointer, so the events must
                    // not be disposed or re-marshaled while this data is in use.
                    Marshal.StructureToPtr(rasterOutputEventDetails.GetMarshalData(), position, false);

                    position = IntPtr.Add(position, Marshal.SizeOf(typeof(CombinedEventsInternals)));
                }
            }

            CombinedFieldsInternals combinedFieldInternals = new CombinedFieldsInternals
            {
                fieldName = this.FieldName,
                fieldCompressionOptions = this.FieldCompressionOptions.GetMarshalData(),
                validFlagPerBand = ValidFlagPerBand,
                bandCount = (uint)(null != this.OutputRasterBandDetails ? this.OutputRasterBandDetails.Length : 0),
                combinedBandsInternal = this._combinedBandsInternalPtr,
                eventCount = (uint)(null != this.OutputRasterEventDetails ? this.OutputRasterEventDetails.Length : 0),
                combinedEventsInternal = this._combinedEventsInternalPtr
            };

            return combinedFieldInternals;
        }
        #endregion        
    }
}
