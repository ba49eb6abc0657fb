using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Brush and pen of a contour line or region. Colours go to the native side red in the low byte.
    /// </summary>
    public class ContourStyle
    {
        public uint BrushPattern { get; set; }
        public Color BrushForeColor { get; set; }
        public Color BrushBackColor { get; set; }
        public uint LinePattern { get; set; }
        public Color LineColor { get; set; }
        public uint LineWidth { get; set; }

        internal ContourStyling GetMarshalData()
        {
            return new ContourStyling
            {
                nBrushPattern = BrushPattern,
                nBrushForeColor = ToRgb(BrushForeColor),
                nBrushBackColor = ToRgb(BrushBackColor),
                nLinePattern = LinePattern,
                nLineColor = ToRgb(LineColor),
                nLineWidth = LineWidth
            };
        }

        private static uint ToRgb(Color color)
        {
            return (uint)(color.R | (color.G << 8) | (color.B << 16));
        }
    }

    /// <summary>
    /// A contour level given by hand, with its own style.
    /// </summary>
    public class ManualLevel
    {
        public double Level { get; set; }
        public ContourStyle Style { get; set; }
    }

    /// <summary>
    /// How contour levels are chosen: by constant spacing or by the manual list.
    /// </summary>
    public enum ContourLevelType
    {
        ConstantSpacing = 0,
        Manual = 1
    }

    public class ContourLevels
    {
        public ContourLevelType Type { get; set; }
        public double Spacing { get; set; }
        public IList<ManualLevel> ManualLevels { get; set; }
    }

    public class ContourStyles
    {
        public bool ColorFromSourceRaster { get; set; }
        public uint MajorStep { get; set; }
        public ContourStyle MajorStyle { get; set; }
        public ContourStyle MinorStyle { get; set; }
    }

    public class ContourLevelRange
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; }
    }

    public enum ContourCoordinateRangeType
    {
        All = 0,
        Cell = 1,
        World = 2
    }

    public class ContourCoordinateRange
    {
        public ContourCoordinateRangeType Type { get; set; }
        public double MinimumX { get; set; }
        public double MinimumY { get; set; }
        public double MaximumX { get; set; }
        public double MaximumY { get; set; }
    }

    public class ContourMinimumPolygonArea
    {
        public bool Apply { get; set; }
        public double Area { get; set; }
    }

    public class ContourAutoRegions
    {
        public bool Apply { get; set; }
        public uint CellCountX { get; set; }
        public uint CellCountY { get; set; }
    }

    /// <summary>
    /// Settings of RasterAnalysis.Contour. The manual levels are copied into unmanaged memory by
    /// GetMarshalData and stay allocated until the next GetMarshalData or the finalizer.
    /// </summary>
    public class ContourOptions
    {
        private IntPtr _manualLevelsPtr = IntPtr.Zero;

        public bool SeamlessTABCreation { get; set; }
        public InterpolationMethod InterpolationMethod { get; set; }
        public ContourLevels Levels { get; set; }
        public ContourStyles Styles { get; set; }
        public ContourLevelRange LevelRange { get; set; }
        public ContourCoordinateRange CoordinateRange { get; set; }
        public ContourMinimumPolygonArea MinimumPolygonArea { get; set; }
        public ContourAutoRegions AutoRegions { get; set; }

        public ContourOptions()
        {
            Levels = new ContourLevels();
            Styles = new ContourStyles();
        }

        ~ContourOptions()
        {
            FreeUnmanagedMemory();
        }

        private void FreeUnmanagedMemory()
        {
            if (IntPtr.Zero != _manualLevelsPtr)
            {
                Marshal.FreeHGlobal(_manualLevelsPtr);
                _manualLevelsPtr = IntPtr.Zero;
            }
        }

        internal ContourOptionsInternal GetMarshalData()
        {
            FreeUnmanagedMemory();
            var data = new ContourOptionsInternal
            {
                bSeamlessTAB = SeamlessTABCreation,
                nInterpolationMethod = InterpolationMethod,
                nLevelType = (uint)Levels.Type,
                dSpacing = Levels.Spacing,
                bColorFromSourceRaster = Styles.ColorFromSourceRaster,
                nMajorStep = Styles.MajorStep,
                cMajorStyle = Styles.MajorStyle != null ? Styles.MajorStyle.GetMarshalData() : new ContourStyling(),
                cMinorStyle = Styles.MinorStyle != null ? Styles.MinorStyle.GetMarshalData() : new ContourStyling()
            };
            if (Levels.ManualLevels != null && Levels.ManualLevels.Count > 0)
            {
                int size = Marshal.SizeOf(typeof(ManualContourLevelInternal));
                _manualLevelsPtr = Marshal.AllocHGlobal(size * Levels.ManualLevels.Count);
                IntPtr position = _manualLevelsPtr;
                foreach (ManualLevel level in Levels.ManualLevels)
                {
                    var levelData = new ManualContourLevelInternal
                    {
                        dLevel = level.Level,
                        cStyle = level.Style != null ? level.Style.GetMarshalData() : new ContourStyling()
                    };
                    Marshal.StructureToPtr(levelData, position, false);
                    position = IntPtr.Add(position, size);
                }
                data.nManualLevels = (uint)Levels.ManualLevels.Count;
                data.pManualLevels = _manualLevelsPtr;
            }
            if (LevelRange != null)
            {
                data.bLevelRange = true;
                data.dLevelMinimum = LevelRange.Minimum;
                data.dLevelMaximum = LevelRange.Maximum;
            }
            if (CoordinateRange != null)
            {
                data.nCoordinateRangeType = (uint)CoordinateRange.Type;
                data.dMinimumX = CoordinateRange.MinimumX;
                data.dMinimumY = CoordinateRange.MinimumY;
                data.dMaximumX = CoordinateRange.MaximumX;
                data.dMaximumY = CoordinateRange.MaximumY;
            }
            if (MinimumPolygonArea != null)
            {
                data.bMinimumPolygonArea = MinimumPolygonArea.Apply;
                data.dMinimumPolygonArea = MinimumPolygonArea.Area;
            }
            if (AutoRegions != null)
            {
                data.bAutoRegions = AutoRegions.Apply;
                data.nCellCountX = AutoRegions.CellCountX;
                data.nCellCountY = AutoRegions.CellCountY;
            }
            return data;
        }
    }

    /// <summary>
    /// Style of the polygons of RasterAnalysis.ClassifiedPolygonContour.
    /// </summary>
    public class ClassifiedContourPolygonStyle
    {
        public bool ColorFromClassTable { get; set; }
        public bool FillColor { get; set; }
        public bool Outline { get; set; }
    }
}
