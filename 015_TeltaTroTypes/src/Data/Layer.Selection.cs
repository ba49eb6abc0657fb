using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// The members of the ILayer half in ILayer.MapBasicLayer.cs: read through LayerInfo, written through
    /// Set Map Window commands, like the rest of this class.
    /// </summary>
    internal partial class Layer
    {
        private bool _active;
        private int _targetFeatureCount;
        private Point _targetCentroid;
        private Rect _targetBounds = Rect.Empty;

        public string Name => Type == LayerType.Group ? Title : TableName;

        public Rect Bounds
        {
            get
            {
                if (_active && !_targetBounds.IsEmpty)
                {
                    return _targetBounds;
                }
                double minX = GetLayerInfoDouble("LAYER_INFO_BOUNDS_MINX"), minY = GetLayerInfoDouble("LAYER_INFO_BOUNDS_MINY");
                double maxX = GetLayerInfoDouble("LAYER_INFO_BOUNDS_MAXX"), maxY = GetLayerInfoDouble("LAYER_INFO_BOUNDS_MAXY");
                return new Rect(new Point(minX, minY), new Point(maxX, maxY));
            }
        }

        public string CoordSysClause
        {
            get => GetLayerInfoString("LAYER_INFO_COORDSYS_CLAUSE");
            set => RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} {2}", _windowId, Id, value));
        }

        public bool CanInformationWindow => GetLayerInfoString("LAYER_INFO_INFOTIP") != "F" && TableName != null;

        public bool IsCosmetic => GetLayerInfoString("LAYER_INFO_COSMETIC") == "T";

        /// <summary>
        /// True while this layer is the map's target layer (see SetTarget).
        /// </summary>
        public bool Active
        {
            get => _active;
            set => SetTarget(value, _targetFeatureCount, _targetCentroid, _targetBounds);
        }

        public ILayerDisplayProperties LayerDisplayProperties => DisplayProperties;

        public IEnumerable<ITable> BaseTables
        {
            get
            {
                var table = TableName == null ? null : TeltaTroProApplication.ApplicationInstance?.Catalog?.Tables[TableName];
                return table == null ? Enumerable.Empty<ITable>() : new[] { table };
            }
        }

        public DateTime[] VisibleStart { get => new[] { TimeVisibleStart }; set => TimeVisibleStart = value?.FirstOrDefault() ?? DateTime.MinValue; }

        public DateTime[] VisibleEnd { get => new[] { TimeVisibleEnd }; set => TimeVisibleEnd = value?.FirstOrDefault() ?? DateTime.MaxValue; }

        public bool[] VisibleStartInclusive { get => new[] { true }; set { } }

        public bool[] VisibleEndInclusive { get => new[] { TimeVisibleInclusive }; set => TimeVisibleInclusive = value?.FirstOrDefault() ?? false; }

        public bool TimeEnabled
        {
            get => TimeConfigType != LayerTimeConfigType.None;
            set
            {
                if (!value)
                {
                    RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Time Off", _windowId, Id));
                }
            }
        }

        public DateTime TimeVisibleStart
        {
            get => TimeExtentBegin;
            set => SetTimeExtent(value, TimeExtentEnd);
        }

        public DateTime TimeVisibleEnd
        {
            get => TimeExtentEnd;
            set => SetTimeExtent(TimeExtentBegin, value);
        }

        public bool TimeVisibleInclusive
        {
            get => GetLayerInfoString("LAYER_INFO_TIME_END_INCLUSIVE") == "T";
            set => RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Time End Inclusive {2}", _windowId, Id, value ? "On" : "Off"));
        }

        public string TimeFilter
        {
            get => TimeBeginExpr;
            set => SetTimeExpressions(value, null, TimeEndExpr, null, false, DateTimeUnit.None, TimeConfigType);
        }

        public LayerTimeType TimeType
        {
            get => TimeBeginType;
            set { }
        }

        public string TimeColumn1
        {
            get => TimeBeginExpr;
            set => SetTimeExpressions(value, TimeBeginExpr2, TimeEndExpr, TimeEndExpr2, TimeEndIsDuration, TimeDurationUnit, TimeConfigType);
        }

        public string TimeColumn2
        {
            get => TimeBeginExpr2;
            set => SetTimeExpressions(TimeBeginExpr, value, TimeEndExpr, TimeEndExpr2, TimeEndIsDuration, TimeDurationUnit, TimeConfigType);
        }

        public string TimeColumn3
        {
            get => TimeEndExpr;
            set => SetTimeExpressions(TimeBeginExpr, TimeBeginExpr2, value, TimeEndExpr2, TimeEndIsDuration, TimeDurationUnit, TimeConfigType);
        }

        public LayerVisibilityExpressionState VisibilityExpressionStatus
        {
            get => LayerVisibilityExpressionState;
            set => LayerVisibilityExpressionState = value;
        }

        /// <summary>
        /// The selected features of this layer's table, as the layer of the map that shows them;
        /// null when nothing of it is selected.
        /// </summary>
        public ILayer GetSelection()
        {
            CheckIfDisposed();
            return IsSelected ? this : null;
        }

        public void SetTarget(bool target, int featureCount, Point featureCentroid, Rect bounds)
        {
            CheckIfDisposed();
            _active = target;
            _targetFeatureCount = featureCount;
            _targetCentroid = featureCentroid;
            _targetBounds = bounds;
        }

        private double GetLayerInfoDouble(string attr)
        {
            double.TryParse(GetLayerInfoString(attr), NumberStyles.Float, CultureInfo.InvariantCulture, out var value);
            return value;
        }
    }
}
