using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// The output raster of an interpolation.
    /// </summary>
    public class RasterInterpolationOutputDetails
    {
        private IntPtr _dataTypesPtr = IntPtr.Zero;

        public string FilePath { get; set; }
        public string DriverId { get; set; }
        public bool AutoDataType { get; set; }
        public IList<RasterBandDataType> DataTypes { get; set; }
        public string CoordSysString { get; set; }
        public bool AllowMultiBand { get; set; }

        public RasterInterpolationOutputDetails()
        {
            FilePath = "";
            DriverId = "";
            AutoDataType = true;
            CoordSysString = "";
        }

        ~RasterInterpolationOutputDetails()
        {
            FreeUnmanagedMemory();
        }

        private void FreeUnmanagedMemory()
        {
            if (IntPtr.Zero != _dataTypesPtr)
            {
                Marshal.FreeHGlobal(_dataTypesPtr);
                _dataTypesPtr = IntPtr.Zero;
            }
        }

        internal RasterInterpolationOutputInternal GetMarshalData()
        {
            FreeUnmanagedMemory();
            var data = new RasterInterpolationOutputInternal
            {
                sFile = FilePath,
                sDriverId = DriverId,
                bAutoDataType = AutoDataType,
                sCoordinateSystem = CoordSysString,
                bAllowMutliBand = AllowMultiBand
            };
            if (DataTypes != null && DataTypes.Count > 0)
            {
                int[] types = new int[DataTypes.Count];
                for (int i = 0; i < types.Length; i++)
                {
                    types[i] = (int)DataTypes[i];
                }
                _dataTypesPtr = Marshal.AllocHGlobal(types.Length * sizeof(int));
                Marshal.Copy(types, 0, _dataTypesPtr, types.Length);
                data.nDataTypes = types.Length;
                data.pDataTypes = _dataTypesPtr;
            }
            return data;
        }
    }

    /// <summary>
    /// Everything an interpolation shares whatever its method: input files and their filtering,
    /// output raster, grid geometry and preferences. The input file and data conditioning records
    /// are copied into unmanaged memory by GetMarshalData and stay allocated until the next
    /// GetMarshalData or the finalizer.
    /// </summary>
    public class RasterInterpolationOptions
    {
        private IntPtr _inputFilesPtr = IntPtr.Zero;
        private IntPtr _dataConditioningPtr = IntPtr.Zero;
        private readonly object _lockable = new object();

        public RasterInterpolationPreferences Preferences { get; set; }
        public IList<RasterInterpolationInputFileDetails> InputDetails { get; set; }
        public bool InterpolateFeatures { get; set; }
        public IList<RasterDataConditioning> DataConditioning { get; set; }
        public RasterInterpolationLASFilter LASFilter { get; set; }
        public RasterInterpolationCoincidentPoint CoincidentPoint { get; set; }
        public RasterInterpolationCoordinateConditioning CoordinateConditioning { get; set; }
        public RasterInterpolationOutputDetails OutputDetails { get; set; }
        public RasterInterpolationGeometry Geometry { get; set; }

        public RasterInterpolationOptions()
        {
            Preferences = new RasterInterpolationPreferences();
            InputDetails = new List<RasterInterpolationInputFileDetails>();
            DataConditioning = new List<RasterDataConditioning>();
            CoincidentPoint = new RasterInterpolationCoincidentPoint();
            CoordinateConditioning = new RasterInterpolationCoordinateConditioning();
            OutputDetails = new RasterInterpolationOutputDetails();
            Geometry = new RasterInterpolationGeometry();
        }

        ~RasterInterpolationOptions()
        {
            FreeUnmanagedMemory();
        }

        private void FreeUnmanagedMemory()
        {
            if (IntPtr.Zero != _inputFilesPtr)
            {
                Marshal.FreeHGlobal(_inputFilesPtr);
                _inputFilesPtr = IntPtr.Zero;
            }
            if (IntPtr.Zero != _dataConditioningPtr)
            {
                Marshal.FreeHGlobal(_dataConditioningPtr);
                _dataConditioningPtr = IntPtr.Zero;
            }
        }

        internal RasterInterpolationParametersInternal GetMarshalData()
        {
            lock (_lockable)
            {
                FreeUnmanagedMemory();
                var input = new RasterInterpolationInputInternal
                {
                    bInterpolateFeatures = InterpolateFeatures,
                    cLASFilter = (LASFilter ?? new RasterInterpolationLASFilter()).GetMarshalData(),
                    cCoincidentPoint = (CoincidentPoint ?? new RasterInterpolationCoincidentPoint()).GetMarshalData(),
                    cCoordinateConditioning = (CoordinateConditioning ?? new RasterInterpolationCoordinateConditioning()).GetMarshalData()
                };
                if (InputDetails != null && InputDetails.Count > 0)
                {
                    int size = Marshal.SizeOf(typeof(RasterInterpolationInputFileInternal));
                    _inputFilesPtr = Marshal.AllocHGlobal(size * InputDetails.Count);
                    IntPtr position = _inputFilesPtr;
                    foreach (RasterInterpolationInputFileDetails file in InputDetails)
                    {
                        Marshal.StructureToPtr(file.GetMarshalData(), position, false);
                        position = IntPtr.Add(position, size);
                    }
                    input.nInputFiles = (uint)InputDetails.Count;
                    input.pInputFiles = _inputFilesPtr;
                }
                if (DataConditioning != null && DataConditioning.Count > 0)
                {
                    int size = Marshal.SizeOf(typeof(RasterDataConditioningInternal));
                    _dataConditioningPtr = Marshal.AllocHGlobal(size * DataConditioning.Count);
                    IntPtr position = _dataConditioningPtr;
                    foreach (RasterDataConditioning conditioning in DataConditioning)
                    {
                        Marshal.StructureToPtr(conditioning.GetMarshalData(), position, false);
                        position = IntPtr.Add(position, size);
                    }
                    input.nDataConditioning = (uint)DataConditioning.Count;
                    input.pDataConditioning = _dataConditioningPtr;
                }
                return new RasterInterpolationParametersInternal
                {
                    cPreferences = (Preferences ?? new RasterInterpolationPreferences()).GetMarshalData(),
                    cInput = input,
                    cOutput = (OutputDetails ?? new RasterInterpolationOutputDetails()).GetMarshalData(),
                    cGeometry = (Geometry ?? new RasterInterpolationGeometry()).GetMarshalData()
                };
            }
        }
    }

    /// <summary>
    /// Grid geometry the engine proposes for an interpolation, from ComputeDefaults.
    /// </summary>
    public class RasterInterpolationDefaults
    {
        public double CellSize { get; set; }
        public double MinimumX { get; set; }
        public double MinimumY { get; set; }
        public double MaximumX { get; set; }
        public double MaximumY { get; set; }
        public uint Rows { get; set; }
        public uint Columns { get; set; }

        internal void SetMarshalData(IntPtr pDefaults)
        {
            var data = (RasterInterpolationDefaultsInternal)Marshal.PtrToStructure(pDefaults, typeof(RasterInterpolationDefaultsInternal));
            CellSize = data.dCellSize;
            MinimumX = data.dMinimumX;
            MinimumY = data.dMinimumY;
            MaximumX = data.dMaximumX;
            MaximumY = data.dMaximumY;
            Rows = data.nRows;
            Columns = data.nColumns;
        }
    }
}
