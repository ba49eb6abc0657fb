/*
 * Moves the selected layout features so they line up with, or spread evenly across, a target
 * rectangle. The constructor wraps each selected Feature in a LayoutFeature and, for distribution,
 * sorts the list by midpoint. CalcDistribution stores the rectangle and works out a start position
 * and a gap. Align then walks the features in list order, computes an x and y shift for each, and
 * moves each one by that shift.
 */
using System.Collections;
using TeltaTro.Data;
using TeltaTro.Geometry;

namespace TeltaTro.Layout
{
    public enum HorizontalAlignment
    {
        None       = 0,
        Center     = 1,
        Left       = 2,
        Right      = 3,
        Distribute = 4
    }

    public enum VerticalAlignment
    {
        None       = 0,
        Center     = 1,
        Top        = 2,
        Bottom     = 3,
        Distribute = 4
    }

    internal enum AlignTo
    {
        None       = 0,
        Layout     = 1,
        Self       = 2
    }

    internal class LayoutAligner
    {
        private HorizontalAlignment _horzAlignment;
        private VerticalAlignment   _vertAlignment;
        private AlignTo             _horzAlignTo;
        private AlignTo             _vertAlignTo;
        /// <summary>
        /// Left and top edge at which the next distributed feature is placed. Align advances it
        /// after each feature.
        /// </summary>
        private DPoint              _distributeStart;
        /// <summary>
        /// Gap left between consecutive distributed features on each axis.
        /// </summary>
        private DPoint              _distributeSpace;
        private ArrayList           _selectedFeatures;
        /// <summary>
        /// Target rectangle. Only CalcDistribution sets it, so that call must come before Align for
        /// every alignment mode, not just Distribute.
        /// </summary>
        private DRect               _totalMBR;

        internal LayoutAligner(IResultSetFeatureCollection selection, Layout layout,
                               HorizontalAlignment horzAlignment, VerticalAlignment vertAlignment,
                               AlignTo horzAlignTo, AlignTo vertAlignTo)
        {
            _horzAlignment = horzAlignment;
            _vertAlignment = vertAlignment;
            _horzAlignTo = horzAlignTo;
            _vertAlignTo = vertAlignTo;
            _selectedFeatures = new ArrayList();
            foreach (Feature feature in selection)
            {
                _selectedFeatures.Add(new LayoutFeature(feature, feature.Key, layout));
            }
            // Distribution places features in list order, so they are sorted by midpoint along its axis.
            if (horzAlignment == HorizontalAlignment.Distribute || vertAlignment == VerticalAlignment.Distribute)
            {
                // The flag is static on LayoutFeature and read by CompareTo, so it must be set
                // just before Sort. When both axes distribute, the sort follows horizontal
                // midpoints only.
                LayoutFeature._bSortHorizontal = horzAlignment == HorizontalAlignment.Distribute;
                _selectedFeatures.Sort();
            }
        }

// broke these into their own methods so as to simplify the code
        
        internal void CalcDistribution(DRect totalMBR)
        {
            _totalMBR = totalMBR;
            DPoint totalSizeOfFeatures = TotalSizeOfSelectedFeatures();

            if (_horzAlignment == HorizontalAlignment.Distribute)
            {
                _distributeStart.x = _totalMBR.x1;
                // Leftover space is the rectangle width minus the summed feature widths. Example:
                // x1 = 0 and x2 = 10 with widths 1, 2 and 1 leaves 6.
                _distributeSpace.x = _totalMBR.x2 - _totalMBR.x1 - totalSizeOfFeatures.x;
                int horzCount = _selectedFeatures.Count;
                if (_horzAlignTo == AlignTo.Layout)
                {
                    // Aligning to the layout puts equal gaps before, between and after the
                    // features. Here 6 / (3 + 1) = 1.5, so the first feature starts at 1.5 and the
                    // last ends at 8.5.
                    _distributeSpace.x /= (horzCount + 1);
                    _distributeStart.x += _distributeSpace.x;
                }
                else if (horzCount > 2)
                {
                    // Any other target keeps the outer features on the edges and splits the space
                    // into count - 1 gaps. Here 6 / 2 = 3, which places the features at 0, 4 and
                    // 9. With two features the single gap takes the whole leftover, and with one
                    // feature no division by zero happens.
                    _distributeSpace.x /= (horzCount - 1);
                }
            }

            if (_vertAlignment == VerticalAlignment.Distribute)
            {
                _distributeStart.y = _totalMBR.y1;
                _distributeSpace.y = _totalMBR.y2 - _totalMBR.y1 - totalSizeOfFeatures.y;
                int vertCount = _selectedFeatures.Count;
                if (_vertAlignTo == AlignTo.Layout)
                {
                    _distributeSpace.y /= (vertCount + 1);
                    _distributeStart.y += _distributeSpace.y;
                }
                else if (vertCount > 2)
                {
                    _distributeSpace.y /= (vertCount - 1);
                }
            }
        }
        /// <summary>
        /// Sums the widths and heights of all selected features; frames are measured through their
        /// port bounds.
        /// </summary>
        internal DPoint TotalSizeOfSelectedFeatures()
        {
            DPoint totalSize = new DPoint(0.0, 0.0);

            foreach (LayoutFeature layoutFeature in _selectedFeatures)
            {
                DRect feature = layoutFeature.Bounds;
                totalSize.x += feature.Width();
                totalSize.y += feature.Height();
            }
            return totalSize;
        }
        internal void Align(Layout layout)
        {
            foreach (LayoutFeature layoutFeature in _selectedFeatures)
            {
                // An axis whose alignment is None keeps a zero shift.
                double dx=0.0, dy=0.0;
                DRect feature = layoutFeature.Bounds;

                switch(_horzAlignment) 
                {
                    case HorizontalAlignment.Left:
                        dx = _totalMBR.x1 - feature.x1;
                        break;
                    case HorizontalAlignment.Center:
                        dx = (_totalMBR.x1 + _totalMBR.x2)/2.0 - (feature.x1 + feature.x2)/2.0; 
                        break;
                    case HorizontalAlignment.Right:
                        dx = _totalMBR.x2 - feature.x2;
                        break;
                    case HorizontalAlignment.Distribute:
                        dx = _distributeStart.x - feature.x1;
                        // Moves the cursor past this feature's width plus one gap, which is why
                        // the list must already be sorted along this axis.
                        _distributeStart.x += (feature.x2 - feature.x1) + _distributeSpace.x;
                        break;
                    }
                switch (_vertAlignment)
                {
                    case VerticalAlignment.Top:
                        dy = _totalMBR.y1 - feature.y1;
                        break;
                    case VerticalAlignment.Center: 
                        dy = (_totalMBR.y1 + _totalMBR.y2)/2.0 - (feature.y1 + feature.y2)/2.0;
                        break;
                    case VerticalAlignment.Bottom:
                        dy = _totalMBR.y2 - feature.y2;
                        break;
                    case VerticalAlignment.Distribute:
                        dy = _distributeStart.y - feature.y1;
                        _distributeStart.y += (feature.y2 - feature.y1) + _distributeSpace.y;
                        break;
                    }
                // OffsetByXY moves frames through the layout and ordinary features through their
                // geometry.
                layoutFeature.OffsetByXY(layout, dx, dy, DistanceUnit.Inch);
            }
        }
    }
}
