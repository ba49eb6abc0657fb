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

        /// <summary>
        /// Writes a TAB file beside the raster so it opens with the given coordinate system.
        /// </summary>
        public static void CreateTABFile(string rasterFilePath, string coordSys, bool overwriteFile = false)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_CreateTABFile(rasterFilePath, coordSys, overwriteFile));
        }

        /// <summary>
        /// Changes one property (name, unit, metadata ...) of the raster, a field or a band in the file.
        /// </summary>
        public static void EditRasterProperty(string rasterFilePath, RasterProperty property, string value, uint fieldIndex, uint bandIndex)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_EditRasterProperty(rasterFilePath, property, value, fieldIndex, bandIndex));
        }

        /// <summary>
        /// Rewrites the label and colour of the given classes in the class table of a field.
        /// </summary>
        public static void EditClassTable(string rasterFilePath, uint fieldIndex, ClassRecordInfo[] classRecords)
        {
            var records = new TableRecordInfoInternal[classRecords.Length];
            for (int i = 0; i < classRecords.Length; i++)
            {
                records[i].nClass = classRecords[i].Class;
                records[i].sLabel = classRecords[i].Label;
                // RGB packed with R in the low byte, as the other class colours are passed.
                records[i].nColor = (uint)(classRecords[i].Color.B << 16 | classRecords[i].Color.G << 8 | classRecords[i].Color.R);
            }
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ClassTableModify(rasterFilePath, fieldIndex, (uint)records.Length, records));
        }
    }
}
