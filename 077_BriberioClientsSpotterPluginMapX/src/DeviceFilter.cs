/*
 * Keeps a circular filter for a device map layer: a center point in the layer's coordinate system
 * and a radius in kilometres. UpdateFilterPos turns a screen click into that center, and
 * DrawFilter paints the center icon and the circle. DrawFilter also stores the icon's bounds, used
 * by IsClickOnFilterIcon, and the circle's pixel bounds, exposed as FilterArea. Both are only as
 * current as the last draw.
 */
using System;
using System.Linq;
using System.Drawing;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using System.Drawing.Drawing2D;
using Point = System.Drawing.Point;
using SmoothingMode = System.Drawing.Drawing2D.SmoothingMode;

namespace Briberio.Clients.Spotter.Plugin.MapXtremeControl
{
    public class DeviceFilter : IDisposable
    {
        private bool _disposed;
        private DeviceLayer _deviceLayer;

        public bool IsEnabled { get; set; }
        public int FilterRadius { get; set; }
        public DPoint FilterCenter { get; set; }

        public RectangleF FilterArea { get{ return _filterArea;} }

        // Visual stuff
        private Pen _filterPen = new Pen(Brushes.Black, 2);
        private RectangleF _centerBitmapArea = new RectangleF();
        private RectangleF _filterArea = new RectangleF();
        #region Konstructors
        public DeviceFilter(DeviceLayer aDeviceLayer)
        {
            _deviceLayer = aDeviceLayer;
            IsEnabled = false;
            // The radius is in kilometres, as DrawFilter applies it, so the default circle spans 1
            // km.
            FilterRadius = 1;
        }
        #endregion

        public void UpdateFilterPos(Point aMouseClickPoint)
        {
            DPoint locationPoint = new DPoint();
            // The click goes from pixels to the map's display coordinate system, then into the
            // layer's own system, so FilterCenter matches the layer's device positions.
            _deviceLayer.Map.DisplayTransform.FromDisplay(aMouseClickPoint, out locationPoint);

            CoordinateTransform transform = new CoordinateTransform(_deviceLayer.Map.GetDisplayCoordSys(), _deviceLayer.CoordSys);
            DPoint transformedLocationPoint =  transform.CoordSys1ToCoordSys2(locationPoint);
            // The layer's calculations are cleared only when the center actually moves, so a click
            // that maps to the same point costs nothing.
            if (FilterCenter != transformedLocationPoint)
            {
                FilterCenter = transformedLocationPoint;
                _deviceLayer.ClearCalculations();
            }
        }

        public void DrawFilter(Graphics graphics)
        {
            // When disabled, at radius 0 or with no graphics, nothing is drawn and the stored icon
            // and circle bounds stay from the previous draw.
            if (IsEnabled && FilterRadius != 0 && graphics != null)
            {
                Bitmap filterCenter = BitmapLoader.Instance.FilterCenter;
                PointF pixelPosition = _deviceLayer.DisplayPointFromLocation(FilterCenter.x, FilterCenter.y);
                // The icon's left edge sits 10 px left of the center and its bottom 2 px below it.
                _centerBitmapArea = new RectangleF(pixelPosition.X - 10, pixelPosition.Y - filterCenter.Height + 2,
                                                           filterCenter.Width, filterCenter.Height);

                graphics.DrawImage(filterCenter, _centerBitmapArea);

                // The caller's smoothing mode is saved here and restored after the ellipse, so
                // drawing leaves the Graphics state unchanged.
                SmoothingMode currentMode = graphics.SmoothingMode;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                TeltaTro.Geometry.Point point = new TeltaTro.Geometry.Point(_deviceLayer.CoordSys, FilterCenter.x, FilterCenter.y);
                FeatureGeometry filterArea = (FeatureGeometry)point.Copy(_deviceLayer.Map.GetDisplayCoordSys());
                // The center is shifted by FilterRadius kilometres along each axis. The pixel gap
                // between this shifted point and the center gives the ellipse's half-width and
                // half-height.
                filterArea.GetGeometryEditor().OffsetByXY(FilterRadius, FilterRadius, DistanceUnit.Kilometer, DistanceType.Spherical);
                
                PointF pixelFilterPosition;
                _deviceLayer.Map.DisplayTransform.ToDisplay(filterArea.Centroid, out pixelFilterPosition);
                // For example, if the shifted point lands 40 px right and 30 px up, the ellipse is
                // 80 by 60 px around the center.
                float xlength = Math.Abs(pixelFilterPosition.X - pixelPosition.X);
                float ylength = Math.Abs(pixelFilterPosition.Y - pixelPosition.Y);
                _filterArea = new RectangleF(pixelPosition.X - xlength, pixelPosition.Y - ylength, xlength * 2, ylength * 2);
                
                graphics.DrawEllipse(_filterPen, pixelPosition.X - xlength, pixelPosition.Y - ylength, xlength * 2, ylength * 2);
                graphics.SmoothingMode = currentMode;
            }
        }

        public bool IsClickOnFilterIcon(Point point)
        {
            // Before the first draw the rectangle is empty, so no click hits it.
            return IsEnabled && _centerBitmapArea.Contains(point); 
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose of the object.
            this.Dispose(true);
            // Suppress finalization.
            
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the pen is a managed resource to release, so it is disposed only on an explicit
        /// Dispose and not from a finalizer.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                    _filterPen.Dispose();    
                }
            }
            this._disposed = true;
        }

        #endregion


    }


}
