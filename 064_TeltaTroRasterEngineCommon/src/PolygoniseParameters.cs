using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Settings of RasterAnalysis.Polygonise. With user breaks the cells are grouped by the value
    /// ranges given, otherwise by Type. The breaks are copied into unmanaged memory by
    /// GetMarshalData and stay allocated until the next GetMarshalData or the finalizer.
    /// </summary>
    public class PolygoniseParameters
    {
        private readonly List<Tuple<double, double, ContourStyle>> _userBreaks = new List<Tuple<double, double, ContourStyle>>();
        private IntPtr _userBreaksPtr = IntPtr.Zero;

        public PolygoniseType Type { get; set; }
        public bool FillColorFromSourceRaster { get; set; }
        public bool OutlineColorFromSourceRaster { get; set; }

        public PolygoniseParameters(PolygoniseType type = PolygoniseType.SameValueCells)
        {
            Type = type;
        }

        ~PolygoniseParameters()
        {
            FreeUnmanagedMemory();
        }

        public void AddUserBreak(double minimum, double maximum, ContourStyle style)
        {
            _userBreaks.Add(Tuple.Create(minimum, maximum, style));
        }

        public IList<Tuple<double, double, ContourStyle>> GetUserBreaks()
        {
            return _userBreaks.Count > 0 ? _userBreaks.AsReadOnly() : null;
        }

        internal PolygoniseTypeInternals GetPolygoniseType()
        {
            return _userBreaks.Count > 0 ? PolygoniseTypeInternals.UserDefinedRange : (PolygoniseTypeInternals)Type;
        }

        private void FreeUnmanagedMemory()
        {
            if (IntPtr.Zero != _userBreaksPtr)
            {
                Marshal.FreeHGlobal(_userBreaksPtr);
                _userBreaksPtr = IntPtr.Zero;
            }
        }

        internal PolygoniseParametersInternals GetMarshalData()
        {
            FreeUnmanagedMemory();
            var data = new PolygoniseParametersInternals
            {
                bFillColorFromSourceRaster = FillColorFromSourceRaster,
                bOutlineColorFromSourceRaster = OutlineColorFromSourceRaster,
                nUserBreaks = (uint)_userBreaks.Count
            };
            if (_userBreaks.Count > 0)
            {
                int size = Marshal.SizeOf(typeof(PolygoniseUserBreakInternal));
                _userBreaksPtr = Marshal.AllocHGlobal(size * _userBreaks.Count);
                IntPtr position = _userBreaksPtr;
                foreach (var userBreak in _userBreaks)
                {
                    var breakData = new PolygoniseUserBreakInternal
                    {
                        dMinimum = userBreak.Item1,
                        dMaximum = userBreak.Item2,
                        cStyle = userBreak.Item3 != null ? userBreak.Item3.GetMarshalData() : new ContourStyling()
                    };
                    Marshal.StructureToPtr(breakData, position, false);
                    position = IntPtr.Add(position, size);
                }
                data.pUserBreaks = _userBreaksPtr;
            }
            return data;
        }
    }
}
