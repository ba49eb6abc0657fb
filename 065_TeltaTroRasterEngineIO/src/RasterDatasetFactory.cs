using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Arguments of RasterDatasetFactory.Open. The defaults open read-only, mounting each field
    /// as its own type.
    /// </summary>
    public class RasterOpenArgs : IRasterOpenArgs
    {
        public RasterAccessMode AccessMode { get; set; }
        public RasterCacheMode CacheMode { get; set; }
        public RasterFieldType MountAs { get; set; }
        public IRasterProgressTracker ProgressTracker { get; set; }

        public RasterOpenArgs()
        {
            AccessMode = RasterAccessMode.Read;
            CacheMode = RasterCacheMode.Base;
            MountAs = RasterFieldType.Default;
            ProgressTracker = null;
        }
    }

    /// <summary>
    /// Arguments of IRasterDataset.Close.
    /// </summary>
    public class RasterFinalizationArgs : IRasterFinalizationArgs
    {
        public IRasterFinalizationOptions Options { get; set; }
        public IRasterProgressTracker ProgressTracker { get; set; }
    }

    /// <summary>
    /// Opens and creates raster datasets.
    /// </summary>
    public static class RasterDatasetFactory
    {
        /// <summary>
        /// Opens a raster file, read-only or for cell editing as the arguments say.
        /// </summary>
        public static IRasterDataset Open(string filePath, IRasterOpenArgs openArgs = null)
        {
            IRasterOpenArgs args = openArgs ?? new RasterOpenArgs();
            uint datasetHandle;
            uint trackerHandle = RasterProgressFactory.GetHandle(args.ProgressTracker);
            if (args.AccessMode == RasterAccessMode.EditCell)
            {
                MIRasterError.VerifyRetValue(NativeMethods.MIR_OpenRasterEditCell(filePath, out datasetHandle, trackerHandle));
            }
            else
            {
                MIRasterError.VerifyRetValue(NativeMethods.MIR_OpenRasterReadOnly(filePath, out datasetHandle, args.CacheMode, args.MountAs, trackerHandle));
            }
            return new RasterDataset(datasetHandle, filePath);
        }

        /// <summary>
        /// Creates a raster file with the driver and the fields and bands described by info.
        /// </summary>
        public static IRasterDataset Create(string filePath, string driverId, RasterInfo info, IRasterCreationArgs creationArgs = null)
        {
            IRasterCreationArgs args = creationArgs ?? new RasterCreationArgs();
            uint datasetHandle;
            MIRasterError.VerifyRetValue(NativeMethods.MIR_CreateRaster(out datasetHandle, filePath, driverId, info._infoHandle, args.CacheMode,
                RasterProgressFactory.GetHandle(args.ProgressTracker)));
            return new RasterDataset(datasetHandle, filePath);
        }
    }
}
