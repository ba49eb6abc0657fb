using System;
using System.Collections;
using System.Text;

namespace TeltaTro.Routing
{
    /// <summary>
    /// The origin, the intermediate points and the destination of a route.
    /// </summary>
    public class WayPointList
    {
        private readonly TeltaTro.Geometry.Point _startPoint;
        private readonly TeltaTro.Geometry.Point _endPoint;
        private ViaPointList _viaPointList;

        /// <summary>
        /// A route straight from the start point to the end point.
        /// </summary>
        public WayPointList(TeltaTro.Geometry.Point startPoint, TeltaTro.Geometry.Point endPoint)
            : this(startPoint, null, endPoint)
        {
        }

        /// <summary>
        /// A route from the start point through the via points, in their order, to the end point.
        /// </summary>
        public WayPointList(TeltaTro.Geometry.Point startPoint, ViaPointList viaPoints, TeltaTro.Geometry.Point endPoint)
        {
            if (startPoint == null)
                throw new ArgumentNullException("startPoint");
            if (endPoint == null)
                throw new ArgumentNullException("endPoint");
            _startPoint = startPoint;
            _endPoint = endPoint;
            _viaPointList = viaPoints;
        }

        public TeltaTro.Geometry.Point StartPoint
        {
            get { return _startPoint; }
        }

        public TeltaTro.Geometry.Point EndPoint
        {
            get { return _endPoint; }
        }

        /// <summary>
        /// The intermediate points; null when the route has none.
        /// </summary>
        public ViaPointList ViaPointList
        {
            get { return _viaPointList; }
            set { _viaPointList = value; }
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("StartPoint=").Append(_startPoint);
            if (_viaPointList != null)
                s.Append(",ViaPoints=").Append(_viaPointList.Count);
            s.Append(",EndPoint=").Append(_endPoint);
            return s.ToString();
        }
    }

    /// <summary>
    /// An intermediate point of a route, and whether and how long the trip stops there.
    /// </summary>
    public class ViaPoint
    {
        private readonly TeltaTro.Geometry.Point _point;
        private bool _stop;
        private TimeSpan _stopTime;

        public ViaPoint(TeltaTro.Geometry.Point point)
        {
            if (point == null)
                throw new ArgumentNullException("point");
            _point = point;
        }

        public ViaPoint(TeltaTro.Geometry.Point point, TimeSpan stopTime) : this(point)
        {
            _stop = true;
            _stopTime = stopTime;
        }

        public TeltaTro.Geometry.Point Point
        {
            get { return _point; }
        }

        public bool Stop
        {
            get { return _stop; }
            set { _stop = value; }
        }

        public TimeSpan StopTime
        {
            get { return _stopTime; }
            set { _stopTime = value; }
        }
    }

    /// <summary>
    /// The via points of a route, in travel order.
    /// </summary>
    public class ViaPointList : CollectionBase
    {
        public ViaPoint this[int index]
        {
            get { return (ViaPoint)List[index]; }
        }

        public int Append(ViaPoint viaPoint)
        {
            if (viaPoint == null) throw new ArgumentNullException("viaPoint");
            return List.Add(viaPoint);
        }

        public void Insert(int index, ViaPoint viaPoint)
        {
            if (viaPoint == null) throw new ArgumentNullException("viaPoint");
            List.Insert(index, viaPoint);
        }

        public void Remove(ViaPoint viaPoint)
        {
            List.Remove(viaPoint);
        }
    }
}
