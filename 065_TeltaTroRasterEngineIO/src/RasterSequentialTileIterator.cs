/*
 * Exposes a native sequential tile iterator over one field of a raster dataset so its tiles can be
 * walked with foreach. Begin opens the native iterator in read mode (with a time window and
 * resolution) or otherwise in write mode, checks the return value, stores the handle and builds a
 * nested enumerator bound to it. End closes that handle and puts back the uint.MaxValue sentinel.
 * The enumerator advances through the native next-tile call and builds each tile from native
 * coordinate, size and decimation queries. Dispose and the finalizer call End only while a handle
 * is open.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Provides sequental iteration of raster tiles within a storage<br />
    /// </summary>
    public class RasterSequentialTileIterator : IEnumerable<RasterTile>, IDisposable
    {
        /// <summary>
        /// uint.MaxValue means no native iterator is open; Dispose checks for it to decide whether
        /// End must run.
        /// </summary>
        private uint _itHandle             = uint.MaxValue;
        /// <summary>
        /// Created by Begin and then returned by every later GetEnumerator call, so enumerating
        /// twice yields the same enumerator rather than a fresh one.
        /// </summary>
        private RasterTileIterator _tileIterator = null;

        // input arguments
        internal uint _datasetHandle { private get; set; }
        readonly internal IteratorMode _ItMode;
        readonly IList<RasterBandInfo> _BandInfo;
        readonly uint _FieldId;
        /// <summary>
        /// The time window and resolution are passed to the native side only in read mode; write
        /// mode does not use them.
        /// </summary>
        readonly long _startTime;
        readonly long _endTime;
        readonly int _Resolution;

        internal RasterSequentialTileIterator(uint datasetHandle, IteratorMode itMode, IList<RasterBandInfo> bandInfo, uint fieldIndex, long startTime, long endTime, int resolution)
        {
            _datasetHandle = datasetHandle;
            _ItMode        = itMode;
            _BandInfo      = bandInfo;
            _FieldId       = fieldIndex;
            _startTime     = startTime;
            _endTime       = endTime;
            _Resolution    = resolution;
            _tileIterator  = null;
       }

        bool _disposed = false;
        /// <summary>
        /// Dispose
        /// </summary>
        ~RasterSequentialTileIterator()
        {
            // Runs only if Dispose was never called, since the public Dispose suppresses
            // finalization; it still ends a native handle left open.
            Dispose(false);
        }

        /// <summary>
        /// Returns enumerator interface.
        /// </summary>
        /// <returns>An enumeratior object.</returns>
        public System.Collections.Generic.IEnumerator<RasterTile> GetEnumerator()
        {
            // Begins lazily on first enumeration; if Begin was already called directly, its
            // enumerator is reused as is.
            if (_tileIterator == null)
                Begin();
            return _tileIterator;
        }

        /// <summary>
        /// Wraps the generic enumerator and returns an IEnumerator object.
        /// </summary>
        /// <returns>Generic enumerator returned as IEnumerator object.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // This flag makes repeated Dispose calls do nothing after the first.
            if (!this._disposed)
            {
                // release unmanaged resources
                if (_itHandle != uint.MaxValue)
                {
                    End();
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// Begin iteration
        /// </summary>
        public void Begin()
        {
            uint itHandle;
            // Any mode other than Read takes the write branch, which passes only the field index.
            var retVal = _ItMode == IteratorMode.Read
                ? NativeMethods.MIR_STCI_BeginRead(_datasetHandle,
                                                   out itHandle,
                                                   _FieldId,
                                                   _startTime,
                                                   _endTime,
                                                   _Resolution,
                                                   0)
                : NativeMethods.MIR_STCI_BeginWrite(this._datasetHandle,
                                                    out itHandle,
                                                    _FieldId,
                                                    0);
            // The handle and enumerator are assigned only after the return value has been
            // verified.
            MIRasterError.VerifyRetValue(retVal);
            _itHandle = itHandle;

            _tileIterator = new RasterTileIterator(_itHandle, this._BandInfo);
        }

        /// <summary>
        /// End enumeration
        /// </summary>
        public void End()
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_STCI_End(_itHandle));
            // Restoring the sentinel stops a later Dispose from ending the same handle again.
            _itHandle = uint.MaxValue;
        }

        /// <summary>
        /// Enumerator that shares the outer object's native handle but does not own it, which is
        /// why its Dispose is empty and closing is left to End.
        /// </summary>
        private class RasterTileIterator : System.Collections.Generic.IEnumerator<RasterTile>
        {
            private readonly uint _ItHandle;
            private readonly IList<RasterBandInfo> _bandInfo;

            public RasterTileIterator(uint itHandle, IList<RasterBandInfo> bandInfo) 
            {
                _ItHandle = itHandle;
                _bandInfo = bandInfo;
            }

            public RasterTile Current
            {
                get
                {
                    // Current queries the native iterator on every read, so each access builds a
                    // new RasterTile for the tile the handle is positioned on.
                    long coord;
                    long timeT;
                    MIRasterError.VerifyRetValue(NativeMethods.MIR_STCI_TileCoord(_ItHandle,
                                                                                  out coord,
                                                                                  out timeT));
                    uint width;
                    uint height;
                    MIRasterError.VerifyRetValue(NativeMethods.MIR_STCI_TileSize(_ItHandle,
                                                                                 out width,
                                                                                 out height));
                    bool valid;
                    uint decimation;
                    MIRasterError.VerifyRetValue(NativeMethods.MIR_STCI_TileDecimation(_ItHandle,
                                                                                       out valid,
                                                                                       out decimation));
                    return new RasterTile(coord, timeT, width, height, _bandInfo, _ItHandle, valid, decimation);
                }
            }

            public void Dispose()
            {
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                // A zero result means a tile is available; any nonzero result ends the foreach
                // loop.
                return NativeMethods.MIR_STCI_NextTile(_ItHandle) == 0;
            }

            public void Reset()
            {
                // Rewinding is not offered; a new pass needs Begin again, which opens a new handle
                // and enumerator.
                throw new NotSupportedException();
            }
        }
    }
}
