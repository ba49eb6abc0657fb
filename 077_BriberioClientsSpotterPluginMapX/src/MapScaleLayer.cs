/*
 * Draws a map scale in the lower-left corner, with a metric bar whose ticks and label sit above a
 * shared baseline and an imperial bar whose ticks and label hang below it. On each draw the map
 * center is copied into a geometry, shifted east by a rounded distance and converted back to
 * screen coordinates. The horizontal pixel gap from the center becomes the bar length. GetDivider
 * rounds the distance so labels show round figures, and scrolling invalidates the layer so the
 * scale is recomputed.
 */
using System;
using System.Drawing;
using TeltaTro.Geometry;
using TeltaTro.Mapping;

namespace Briberio.Clients.Spotter.Plugin.MapXtremeControl
{
    [Serializable]
    class MapScaleLayer : UserDrawLayer, IDisposable
    {


        // Flag: Has Dispose already been called?
        private bool _disposed;
        /// <summary>
        /// Two-pixel black pen used for every line of both bars; released in Dispose(true).
        /// </summary>
        private Pen _drawPen = new Pen(Brushes.Black, 2);

        public MapScaleLayer(string alias) : base(alias, alias)
        {


        }

        public override void Draw(System.Drawing.Rectangle clientRect, System.Drawing.Rectangle updateRect, Graphics graphics)
        {
            // Any exception while computing or drawing is swallowed, so a failure only leaves the
            // scale out of this paint instead of breaking the map redraw.
            try
            {
                if (graphics != null)
                {
                    var centerPoint = new TeltaTro.Geometry.Point(Map.GetDisplayCoordSys(), Map.Center);
                    // Each bar gets its own copy of the center geometry because the drawing
                    // methods shift the geometry they receive in place; the imperial bar takes a
                    // fresh copy instead of reusing this shifted one.
                    var mapGeometry = (FeatureGeometry)((Geometry)centerPoint).Copy(Map.GetDisplayCoordSys());
                    var displayPoint = new PointF();
                    Map.DisplayTransform.ToDisplay(Map.Center, out displayPoint);

                    DrawMapScaleKm(graphics, mapGeometry, displayPoint);
                    DrawMapScaleMi(graphics, (FeatureGeometry)((Geometry)centerPoint).Copy(Map.GetDisplayCoordSys()), displayPoint);
                }
            }
            catch
            {
                //nothing
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization",
            "CA1303:Do not pass literals as localized parameters",
            MessageId = "Briberio.Clients.Spotter.Plugin.MapXtremeControl.MapScaleLayer.DrawLinesAndText(System.Drawing.Graphics,System.Single,System.String)")]
        private void DrawMapScaleKm(Graphics graphics, FeatureGeometry geometry, PointF centerPoint)
        {
            // A tenth of the current zoom distance, in meters. Example: a zoom of 12,345 m gives
            // 1234.5, GetDivider returns 1000, and flooring gives 1000, labelled 1km.
            var value = CoordSys.ConvertDistanceUnits(DistanceUnit.Meter, Map.Zoom.Value, Map.Zoom.Unit) / 10;
            var divider = GetDivider(value, 10);
            value = (Math.Floor(value / divider) * divider);

            // Shifts the copied center east along the sphere; value is in meters, so it is divided
            // by 1000 to match the kilometer unit.
            geometry.GetGeometryEditor().OffsetByXY(value / 1000, 0, TeltaTro.Geometry.DistanceUnit.Kilometer,
                TeltaTro.Geometry.DistanceType.Spherical);
            PointF testPoint;
            Map.DisplayTransform.ToDisplay(geometry.Centroid, out testPoint);
            // The pixel gap between the shifted point and the center is the bar length; Abs keeps
            // it positive.
            var width = Math.Abs(testPoint.X - centerPoint.X);

            // Bars of 10 pixels or less are skipped, which includes a value floored to zero.
            if (width > 10)
            {
                // Whole kilometers from 1000 m up, meters below; the invariant culture fixes the
                // decimal point.
                var text = value >= 1000 ? (value / 1000).ToString(System.Globalization.CultureInfo.InvariantCulture) + "km" : value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "m";

                // Baseline sits 30 pixels above the bottom edge; metric ticks rise 10 pixels and
                // the label sits 20 above the line.
                var p1 = new PointF(5, Map.Size.Height - 30);
                var p2 = new PointF(5 + width, Map.Size.Height - 30);

                graphics.DrawLine(_drawPen, p1, p2);
                graphics.DrawLine(_drawPen, p1.X, p1.Y - 10, p1.X, p1.Y);
                graphics.DrawLine(_drawPen, p2.X, p2.Y - 10, p2.X, p2.Y);
                graphics.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, p1.X + 5, p1.Y - 20);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization",
            "CA1303:Do not pass literals as localized parameters",
            MessageId = "Briberio.Clients.Spotter.Plugin.MapXtremeControl.MapScaleLayer.DrawLinesAndText(System.Drawing.Graphics,System.Single,System.String)")]
        private void DrawMapScaleMi(Graphics graphics, FeatureGeometry geometry, PointF centerPoint)
        {
            // Same steps in feet. Above one mile (5280 ft) the divider is a multiple of whole
            // miles: 15,000 ft gives divider 5280 and value 10,560, labelled 2mi. Up to a mile it
            // rounds to powers of ten feet.
            var value = CoordSys.ConvertDistanceUnits(DistanceUnit.Foot, Map.Zoom.Value, Map.Zoom.Unit) / 10;
            var divider = GetDivider(value, value > 5280 ? 5280 : 10);
            value = (Math.Floor(value / divider) * divider);


            geometry.GetGeometryEditor().OffsetByXY(value / 5280, 0, TeltaTro.Geometry.DistanceUnit.Mile,
                TeltaTro.Geometry.DistanceType.Spherical);
            PointF testPoint;
            Map.DisplayTransform.ToDisplay(geometry.Centroid, out testPoint);
            var width = Math.Abs(testPoint.X - centerPoint.X);

            if (width > 10)
            {
                var text = value >= 5280 ? (value / 5280).ToString(System.Globalization.CultureInfo.InvariantCulture) + "mi" : value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "ft";
                var p1 = new PointF(5, Map.Size.Height - 30);
                var p2 = new PointF(5 + width, Map.Size.Height - 30);

                graphics.DrawLine(_drawPen, p1, p2);
                // Imperial ticks and label hang below the shared baseline, keeping them apart from
                // the metric ones above.
                graphics.DrawLine(_drawPen, p1.X, p1.Y + 10, p1.X, p1.Y);
                graphics.DrawLine(_drawPen, p2.X, p2.Y + 10, p2.X, p2.Y);
                graphics.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, p1.X + 5, p1.Y + 10);
            }
        }

        ///<summary>
        /// Get the divider for the given value (eg. deivvder for 123 = 100)
        ///</summary>
        private static double GetDivider(double value, double count)
        {
            // Multiplies count by powers of ten until it first exceeds value and returns a tenth
            // of that. Example: value 1234.5 with count 10 tries 10, 100, 1000 and 10000,
            // returning 1000. A value below count, including zero, returns count/10 at once.
            double result = 1;
            while (true)
            {
                var candidate = count * result;

                if ((value / candidate) < 1)
                {
                    return candidate / 10;
                }

                result *= 10;
            }
        }



        public override void OnScrolled(int offsetX, int offsetY)
        {
            // Panning moves the center, so the layer is redrawn to recompute the bar widths.
            Invalidate();
        }






        /// <summary>
        /// Releases the pen once; repeated calls do nothing because of the _disposed flag.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool isDisposing)
        {
            // Check to see if Dispose has already been called.
            if (!_disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (isDisposing)
                {
                    // Dispose managed resources.
                    _drawPen.Dispose();

                }

                // Note disposing has been done.
                _disposed = true;
            }
        }
    }
}
