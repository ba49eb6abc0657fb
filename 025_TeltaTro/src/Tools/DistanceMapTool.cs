#region Namespaces

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;


#endregion


namespace TeltaTro.Tools
{
    /// <summary>
    /// A polyline mouse tool that measures the distance between the clicked points.
    /// </summary>
    public class DistanceMapTool : CustomPolylineMapTool
    {
        private TeltaTro.Geometry.DistanceType _distanceType;
        private TeltaTro.Geometry.DistanceUnit _distanceUnit;
        private MapTools _mapTools;
        private List<TeltaTro.Geometry.DPoint> _points = new List<TeltaTro.Geometry.DPoint>();

        /// <summary>
        /// Constructs a distance tool.
        /// </summary>
        public DistanceMapTool(bool alterObject, bool callComplete, bool drawRubberObject
            , TeltaTro.Mapping.FeatureViewer featureViewer, int hwnd, MapTools mapTools
            , IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties)
            : base(alterObject, callComplete, drawRubberObject, featureViewer, hwnd, mapTools, iMouseToolProperties, iMapToolProperties)
        {
            // Kept separately from the base so the completed distance can be reported through
            // ToolStatus.OnDistanceComputed.
            _mapTools = mapTools;
            // The list starts empty, so a measurement always begins with no captured points.
            _points.Clear();

            // The unit and the distance type follow the display coordinate system, so measurements
            // come out in the units the user is viewing.
            _distanceUnit = featureViewer.GetDisplayCoordSys().Units;
            // A Cartesian display is measured on the plane; any other coordinate system type falls
            // back to spherical distance.
            if (featureViewer.GetDisplayCoordSys().Type == TeltaTro.Geometry.CoordSysType.Cartesian)
                _distanceType = TeltaTro.Geometry.DistanceType.Cartesian;
            else
                _distanceType = TeltaTro.Geometry.DistanceType.Spherical;

            // This replaces the native tool the base constructor already created with a fresh
            // polyline tool built from the same arguments.
            Init(alterObject, callComplete, drawRubberObject, featureViewer.mObjWin,
                featureViewer.Window, hwnd, mapTools.ToolStatus._mtoolstatus, this.MapToolData);

            // Subscribed after the initial values are set, so a later projection change keeps the
            // type and unit in step with the display.
            FeatureViewer.DisplayCoordSysChangedEvent += new EventHandler(CoordSysChanged);
        }

        /// <summary>
        /// Occurs when the display projection changes. Sets the DistanceType and DistanceUnit accordingly.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void CoordSysChanged(object sender, EventArgs e)
        {
            // Repeats the constructor's rule so the type and unit never disagree with the current
            // display coordinate system.
            if (FeatureViewer.GetDisplayCoordSys().Type == TeltaTro.Geometry.CoordSysType.Cartesian)
                _distanceType = TeltaTro.Geometry.DistanceType.Cartesian;
            else
                _distanceType = TeltaTro.Geometry.DistanceType.Spherical;

            _distanceUnit = FeatureViewer.GetDisplayCoordSys().Units;
        }

        private void Init(bool alterobject, bool callcomplete, bool drawrubberobject, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC mObjWin
            , TeltaTro.WindowWrapper.mWindow window, int hwnd, TeltaTro.ToolsWrapper.mToolStatus mtoolstatus, TeltaTro.ToolsWrapper.IToolData iToolData)
        {
            _toolswrapper = TeltaTro.ToolsWrapper.mMITool.CreateCustomPolylineTool(iToolData, alterobject, callcomplete, 
                drawrubberobject, mObjWin, window, hwnd, mtoolstatus);
        }

        /// <summary>
        /// The <see cref="TeltaTro.Geometry.DistanceType"/> the DistanceMapTool is using.
        /// </summary>
        public TeltaTro.Geometry.DistanceType DistanceType
        {
            get { return _distanceType; }
        }

        /// <summary>
        /// The <see cref="TeltaTro.Geometry.DistanceUnit"/> the DistanceMapTool is using.
        /// </summary>
        public TeltaTro.Geometry.DistanceUnit DistanceUnit
        {
            get { return _distanceUnit; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so internal callers that modify it also change the
        /// measurement in progress.
        /// </summary>
        internal List<TeltaTro.Geometry.DPoint> Points
        {
            get
            {
                return _points;
            }
        }
        /// <summary>
        /// Ends the DistanceMapTool on a left button double-click, calculates and returns the <see cref="TeltaTro.Geometry.DistanceType"/>
        /// and <see cref="TeltaTro.Geometry.DistanceUnit"/> in the <see cref="ToolStatus.OnDistanceComputed"/>.
        /// Otherwise, continues measurement after capturing each left button down-click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="mea">The mouse event data (x and y locations, mouse button clicked, etc.)</param>
        public override void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs mea)
        {
            // A double-click ends the measurement; every other press adds a point in map
            // coordinates.
            if (mea.Clicks == 2)
            {
                // The total is the sum of the segment lengths between consecutive points. For
                // example, points A, B and C give |AB| + |BC|. With zero or one point the loop
                // does not run and the reported distance is 0.
                double distance = 0.0;
                TeltaTro.Geometry.DPoint[] pArray = _points.ToArray();

                // Stops at Length - 1 so pArray[i + 1] stays in range.
                for (int i = 0; i < pArray.Length - 1; i++)
                {
                    // Each segment is measured with the current display coordinate system, type
                    // and unit, so a projection change partway through affects only later
                    // computations.
                    distance += FeatureViewer.GetDisplayCoordSys().Distance(DistanceType, DistanceUnit, pArray[i], pArray[i + 1]);
                }
                //reset points
                Points.Clear();
                // Points are cleared before the result is reported, so the next click starts a new
                // measurement even if a handler throws.
                _mapTools.ToolStatus.OnDistanceComputed(DistanceType, DistanceUnit, distance);                
            }
            else
            {
                PointF p = new PointF((float)mea.X, (float)mea.Y);
                TeltaTro.Geometry.DPoint p1;
                // Screen pixels are converted to map coordinates before storing, so the distance
                // does not depend on later zooming or panning.
                _mapTools.FeatureViewer.DisplayTransform.FromDisplay(p, out p1);                
                Points.Add(p1);
            }
            // The base handler runs after the point is captured or the result is reported, for
            // both single and double clicks.
            base.OnMouseDown(sender, mea);


        }

    }
}
