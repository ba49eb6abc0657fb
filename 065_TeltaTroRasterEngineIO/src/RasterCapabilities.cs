/*
 * Turns a driver's packed capability record into typed read-only properties. There are two ways
 * in: one constructor takes a record that was already fetched, and the other takes a dataset
 * handle and asks the native layer for the record through Init. Both paths end in
 * InitFromCapsInternal. That method copies the text fields, joins the two 32-bit words into one
 * 64-bit vector and reads each flag or small enum from it with a shift and a mask. The setters are
 * private and are only assigned in InitFromCapsInternal.
 */
using TeltaTro.RasterEngine.Common;
using System;
using System.Linq;

namespace TeltaTro.RasterEngine.IO
{
    internal class RasterCapabilities : IRasterCapabilities
    {
        public bool SupportsMultipleField { get; private set; }
        public bool SupportsMultipleBand { get; private set; }
        public bool SupportsMultipleEvent { get; private set; }
        public bool SupportsClassifiedField { get; private set; }
        public bool SupportsImageField { get; private set; }
        public bool SupportsImagePaletteField { get; private set; }
        public bool SupportsContinuousField { get; private set; }
        public bool SupportsEditCell { get; private set; }
        public bool SupportsEditStructure { get; private set; }
        public bool SupportsCreate { get; private set; }
        public bool SupportsRandomRead { get; private set; }
        public bool SupportsRandomWrite { get; private set; }
        public LoadOnDemand SupportsLoadOnDemand { get; private set; }
        public bool SupportsStoredOverviews { get; private set; }
        public bool SuppliesUnderviews { get; private set; }
        public bool RequiresStoringOverviews { get; private set; }
        public bool AllowPermanentCache { get; private set; }
        public RasterStatisticsMode RequiresStatisticsPriorWriting { get; private set; }
        public RasterStatisticsMode StoresStatistics { get; private set; }
        public bool RequiresStoringStatistics { get; private set; }
        public bool SupportsVariableCellExtent { get; private set; }
        public bool SupportsSparseTile { get; private set; }
        public bool HasFixedAnchor { get; private set; }
        public bool HasPower2CellSize { get; private set; }
        public bool HasDataAscii { get; private set; }
        public CellValidityMethod CellValidity { get; private set; }
        public bool ExtendedValidity { get; private set; }
        public CellArrangementStorage CellArrangement { get; private set; }
        public XDirectionOrder XTileOrder { get; private set; }
        public YDirectionOrder YTileOrder { get; private set; }
        public XDirectionOrder XCellOrder { get; private set; }
        public YDirectionOrder YCellOrder { get; private set; }
        public InterleaveLayout FieldInterleaveLayout { get; private set; }
        public InterleaveLayout BandInterleaveLayout { get; private set; }
        public uint IdentificationStrength { get; private set; }
        public bool IsNativeCacheModeThreadSafe { get; private set; }
        public bool IsBaseCacheModeThreadSafe { get; private set; }
        public bool IsFullCacheModeThreadSafe { get; private set; }
        public string UniqueID { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Extension { get; private set; }
        public string ExtensionList { get; private set; }
        public bool SupportsCompression { get; private set; }
        public bool SupportsFixedTableStructure { get; private set; }
        public Endian EndianSupport { get; private set; }

        /// <summary>
        /// Only the public constructor assigns this, so it stays 0 when the object is built from a
        /// record that was already fetched.
        /// </summary>
        private readonly uint DatasetHandle;
        /// <summary>
        /// Raw record that all properties are decoded from; Init passes it as the out target of the
        /// native query.
        /// </summary>
        private DriverCapabilitiesInternal _rawValue;

        /// <summary>
        /// Decodes the given record directly and makes no native call.
        /// </summary>
        internal RasterCapabilities(DriverCapabilitiesInternal rawVal)
        {
            _rawValue = rawVal;
            InitFromCapsInternal();
        }

        /// <summary>
        /// Queries the driver for the dataset behind the handle, then decodes the returned record.
        /// </summary>
        public RasterCapabilities(uint datasetHandle)
        {
            DatasetHandle = datasetHandle;
            Init();
        }

        /// <summary>
        /// Reads only _rawValue, so calling it again re-derives every property from the current
        /// record.
        /// </summary>
        internal void InitFromCapsInternal()
        {
            // Keeps elements only up to the first one that is not greater than zero, so a buffer
            // like A, B, 0, C yields "AB"; a buffer with no such element is decoded whole.
            UniqueID = System.Text.Encoding.ASCII.GetString(_rawValue.sUniqueID.TakeWhile(x => x > 0).ToArray());
            IdentificationStrength = _rawValue.nIdentificationStrength;
            Name = _rawValue.sName;
            Description = _rawValue.sDescription;
            Extension = _rawValue.sExtension;
            ExtensionList = _rawValue.sExtensionList;

            // bitVector2 is widened to ulong before the shift because a 32-bit shift count on a
            // uint is masked to 0, which would OR the high word onto the low bits. For example,
            // bitVector1 = 0x1 and bitVector2 = 0x1 give 0x1_0000_0001.
            ulong bitvector = _rawValue.bitVector1 | ((ulong)(_rawValue.bitVector2) << 32);

            // Single-bit flags shift their bit to position 0 and mask with 1; Convert.ToBoolean
            // maps the nonzero result to true.
            SupportsMultipleField = Convert.ToBoolean(bitvector & 0x1);
            SupportsMultipleBand = Convert.ToBoolean((bitvector >> 1) & 0x1);
            SupportsMultipleEvent = Convert.ToBoolean((bitvector >> 2) & 0x1);
            SupportsClassifiedField = Convert.ToBoolean((bitvector >> 3) & 0x1);
            SupportsImageField = Convert.ToBoolean((bitvector >> 4) & 0x1);
            SupportsImagePaletteField = Convert.ToBoolean((bitvector >> 5) & 0x1);
            SupportsContinuousField = Convert.ToBoolean((bitvector >> 6) & 0x1);
            SupportsEditCell = Convert.ToBoolean((bitvector >> 7) & 0x1);
            SupportsEditStructure = Convert.ToBoolean((bitvector >> 8) & 0x1);
            SupportsCreate = Convert.ToBoolean((bitvector >> 9) & 0x1);
            SupportsRandomRead = Convert.ToBoolean((bitvector >> 10) & 0x1);
            SupportsRandomWrite = Convert.ToBoolean((bitvector >> 11) & 0x1);
            // Two-bit field at bits 12–13: masking with 0x3 limits the value to 0–3 before the
            // enum cast, so bits 10 (binary) give 2.
            SupportsLoadOnDemand = (LoadOnDemand)(byte)((bitvector >> 12) & 0x3);
            SupportsStoredOverviews = Convert.ToBoolean((bitvector >> 14) & 0x1);
            SuppliesUnderviews = Convert.ToBoolean((bitvector >> 15) & 0x1);
            RequiresStoringOverviews = Convert.ToBoolean((bitvector >> 16) & 0x1);
            AllowPermanentCache = Convert.ToBoolean((bitvector >> 17) & 0x1);
            // Three-bit fields occupy bits 18–20 and 21–23; for example, bits 21–23 set to 101
            // give StoresStatistics a raw value of 5.
            RequiresStatisticsPriorWriting = (RasterStatisticsMode)(byte)((bitvector >> 18) & 0x7);
            StoresStatistics = (RasterStatisticsMode)(byte)((bitvector >> 21) & 0x7);
            RequiresStoringStatistics = Convert.ToBoolean((bitvector >> 24) & 0x1);
            SupportsVariableCellExtent = Convert.ToBoolean((bitvector >> 25) & 0x1);
            SupportsSparseTile = Convert.ToBoolean((bitvector >> 26) & 0x1);
            HasFixedAnchor = Convert.ToBoolean((bitvector >> 27) & 0x1);
            HasPower2CellSize = Convert.ToBoolean((bitvector >> 28) & 0x1);
            HasDataAscii = Convert.ToBoolean((bitvector >> 29) & 0x1);
            // Bits 30–31 are the top of bitVector1.
            CellValidity = (CellValidityMethod)(byte)((bitvector >> 30) & 0x3);
            // Bit 32 is the lowest bit supplied by bitVector2.
            ExtendedValidity = Convert.ToBoolean((bitvector >> 32) & 0x1);
            // Bits 33–46 hold seven consecutive two-bit fields, each starting two bits after the
            // previous one.
            CellArrangement = (CellArrangementStorage)(byte)((bitvector >> 33) & 0x3);
            XTileOrder = (XDirectionOrder)(byte)((bitvector >> 35) & 0x3);
            YTileOrder = (YDirectionOrder)(byte)((bitvector >> 37) & 0x3);
            XCellOrder = (XDirectionOrder)(byte)((bitvector >> 39) & 0x3);
            YCellOrder = (YDirectionOrder)(byte)((bitvector >> 41) & 0x3);
            FieldInterleaveLayout = (InterleaveLayout)(byte)((bitvector >> 43) & 0x3);
            BandInterleaveLayout = (InterleaveLayout)(byte)((bitvector >> 45) & 0x3);
            IsNativeCacheModeThreadSafe = Convert.ToBoolean((bitvector >> 47) & 0x1);
            IsBaseCacheModeThreadSafe = Convert.ToBoolean((bitvector >> 48) & 0x1);
            IsFullCacheModeThreadSafe = Convert.ToBoolean((bitvector >> 49) & 0x1);
            SupportsCompression = Convert.ToBoolean((bitvector >> 50) & 0x1);
            SupportsFixedTableStructure = Convert.ToBoolean((bitvector >> 51) & 0x1);
            // Bits 52–53 are the last bits read; anything above them is ignored.
            EndianSupport = (Endian)(byte)((bitvector >> 52) & 0x3);
        }

        private void Init()
        {
            // The native call fills _rawValue, and its return code goes to VerifyRetValue before
            // the record is decoded.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetDriverCapabilities(DatasetHandle, out _rawValue));
            InitFromCapsInternal();
        }                
    }
}
