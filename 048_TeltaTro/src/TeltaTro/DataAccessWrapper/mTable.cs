/*
 * Defines enums for table access, spatial operators, bounding rectangles, packing and modification
 * masks; several Flags members are unions of others.
 */
namespace TeltaTro.DataAccessWrapper
{
    using System;
    using TeltaTro.CoordSysWrapper;
    using TeltaTro.GeoObjectWrapper;
    using TeltaTro.Geometry;
    
    [Flags]
    public enum mBeginAccessType
    {
        /// <summary>
        /// Read and Write are separate bits, so read-write access is Read | Write = 3, while None
        /// is 0.
        /// </summary>
        mBeginAccessNone = 0,
        mBeginAccessRead = 1,
        mBeginAccessWrite = 2
    }

    public enum EMIOperator
    {
        miEqual,
        miWithin,
        miContains,
        miIntersects,
        miCentroidWithin,
        miContainsCentroid,
        miEnvelopesIntersect,
        // Names by which the engine API and other parts call these values (aliases).
        EMIOpNoOp = miEqual,
        EMIOpWithin = miWithin,
        EMIOpContains = miContains,
        EMIOpIntersects = miIntersects,
        EMIOpCentroidWithin = miCentroidWithin,
        EMIOpContainsCentroid = miContainsCentroid,
        EMIOpEnvelopesIntersect = miEnvelopesIntersect,
    }

    [Flags]
    public enum eMBRType
    {
        MBR_ALTERNATE = 1,
        MBR_DEFAULT = 2,
        /// <summary>
        /// MBR_ENTIRE is 3, the bits of MBR_ALTERNATE (1) and MBR_DEFAULT (2) together.
        /// </summary>
        MBR_ENTIRE = 3,
        // Names by which the engine API and other parts call these values (aliases).
        COMBINED = MBR_ENTIRE,
        Extremes = MBR_ENTIRE,
        INITIAL_DISPLAY = MBR_DEFAULT,
        TRACK_MODE = MBR_ALTERNATE,
    }

    [Flags]
    public enum mETablePackType
    {
        /// <summary>
        /// 0x15 is 0x10 | 0x04 | 0x01, so All combines RemoveDeletedRecords, PackIndex and
        /// PackGraphics, without either Rebuild flag or CompactDB.
        /// </summary>
        meTablePackTypeAll = 0x15,
        meTablePackTypeCompactDB = 0x20,
        meTablePackTypePackGraphics = 1,
        meTablePackTypePackIndex = 4,
        meTablePackTypeRebuildGraphics = 2,
        meTablePackTypeRebuildIndex = 8,
        meTablePackTypeRemoveDeletedRecords = 0x10
    }

    [Flags]
    internal enum eModifyMask
    {
        /// <summary>
        /// eModifyAll 7 is Insert 1 | Update 2 | Delete 4.
        /// </summary>
        eModifyAll = 7,
        eModifyDelete = 4,
        eModifyInsert = 1,
        eModifyUpdate = 2
    }
}
