/*
 * A map control built on the mapping library's MapControl. It loads a map file chosen through
 * MapPath, keeps a device layer and a scale layer above the loaded layers, and zooms with the
 * wheel between bounds supplied by the host. A left press on a device or on the filter icon is
 * held back and starts a timer. After half the system double-click time, the tick handler either
 * starts dragging the filter or hands the device to the host, unless a second press arrived first.
 * The small classes at the end only forward constructor arguments or hold values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;

using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Tools;
using TeltaTro.Styles;
using TeltaTro.Windows.Controls;

namespace Briberio.Clients.Spotter.Plugin.MapXtremeControl
{
    public class CustomMapControl : MapControl
    {
        /// <summary>
        /// Track the instance of MapXtreme host
        /// </summary>
        private IMapXtremeHost _host;

        /// <summary>
        /// Factor applied to the zoom on each mouse wheel step
        /// </summary>
        private const double ZoomChangeFactor = 1.2;

        /// <summary>
        /// Logger
        /// </summary>
        private Briberio.Common.Utils.ErrorHandler.ErrorLogger _log = Briberio.Common.Utils.ErrorHandler.Logger.GetLogger(typeof(CustomMapControl));

        /// <summary>
        /// Track the map layer showing the scale ratio
        /// </summary>
        private MapScaleLayer _mapScaleLayer;

        /// <summary>
        /// Directory+filename or URI of the map file
        /// </summary>
        private string _mapPath;

        /// <summary>
        /// Location of the last mouse click
        /// </summary>
        private System.Drawing.Point _mouseClickLocation = new System.Drawing.Point();

        /// <summary>
        /// Timer for distinguishing double click on device pin
        /// </summary>
        private Timer doubleClickTimer = new Timer();
        
        /// <summary>
        /// Indicate time after doubleclicktimer is started
        /// </summary>
        private int _milliseconds;

        /// <summary>
        /// Indicate whether double click occurs within doubleclicktimer interval
        /// </summary>
        private bool _isDoubleClick;

        /// <summary>
        /// Indicate whether mouse click is first after double click
        /// </summary>
        private bool _isFirstClick = true;

        /// <summary>
        /// Default zoom bounds in kilometres; the constructor replaces them with the host's values
        /// whenever a host is supplied.
        /// </summary>
        private double _maxZoomValue = 40000D;
        private double _minZoomValue = 0.05D;

        /// <summary>
        /// Triggered when the map is right clicked.
        /// </summary>
        public event EventHandler<MouseEventArgs> MouseButtonHandler;

        [SuppressMessage("Microsoft.Mobility", "CA1601:DoNotUseTimersThatPreventPowerStateChanges")]
        public CustomMapControl(IMapXtremeHost host)
        {
            this._host = host;

            // With no host nothing is set up: no custom pan tool, no device layer (DeviceLayer
            // stays null), no scale layer and no timer handler.
            if (this._host != null)
            {
                this._maxZoomValue = this._host.MaxZoomValue;
                this._minZoomValue = this._host.MinZoomValue;

                Cursor mapCursor = Cursors.Default;

                // setup pan tool
                TeltaTro.Tools.IMouseToolProperties down = Tools.MouseToolProperties;
                down.Cursor = mapCursor;
                // Reading Handle here makes WinForms create the window handle now, so the pan tool
                // receives a valid window.
                CustomPanMapTool pan = new CustomPanMapTool(false, Tools.FeatureViewer, this.Handle.ToInt32(), Tools, down, Tools.MapToolProperties);
                Tools.Add("CustomPan", pan);
                // Left-button drags go to this tool through the base control, which OnMouseDown
                // bypasses for presses on a device or the filter icon.
                Tools.LeftButtonTool = "CustomPan";

                //set custom device layer
                this.DeviceLayer = new DeviceLayer("DeviceLayer", this._host);


                // Created once here but only added to the map's layers in ReloadMap, after a map
                // has loaded.
                this._mapScaleLayer = new MapScaleLayer("MapScaleLayer");

                // Needed for OnDragEnter and OnDragDrop to receive the filter icon dragged out by
                // the tick handler.
                this.AllowDrop = true;

                //Timer cwhich determines whether the double click or single click occurs
                doubleClickTimer.Interval = 100;
                // The timer ticks every 100 ms; the handler adds the interval to _milliseconds to
                // measure the time since the first press.
                doubleClickTimer.Tick += new EventHandler(doubleClickTimer_Tick);
            }            
        }

        /// <summary>
        /// Directory+filename or URI of the map.
        /// </summary>
        public string MapPath {
            get {
                return _mapPath;
            }
            set {
                // Reloads only on a real change; assigning the same path again does nothing, even
                // if the earlier load failed.
                if (_mapPath != value) {
                    _mapPath = value;
                    ReloadMap();
                }
            }
        }
        


        /// <summary>
        /// Layer which contain the devices and the filter pin on the map
        /// </summary>
        public DeviceLayer DeviceLayer {
            get;
            private set;
        }
        


        /// <summary>
        /// Zoom map to the given value
        /// </summary>
        public void ZoomChangedSlider(double value)
        {
            // Unlike the wheel path, this neither clamps the value to the zoom bounds nor notifies
            // the host; the value is taken as kilometres.
            this.Map.Zoom = new Distance(value, DistanceUnit.Kilometer);
            this.Map.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs mea)
        {
            // True means the press was consumed here and must not reach the base control (and so
            // the pan tool).
            bool doubleClick = false;

            if (mea != null)
            {
                // The first press after a reset only clears the flag. A later press while the
                // timer runs and before half the double-click time marks a double click, e.g. with
                // a 500 ms setting a press within 250 ms sets _isDoubleClick, which stops the tick
                // handler from dragging.
                if (this._isFirstClick)
                {
                    this._isFirstClick = false;
                }
                else if (this.doubleClickTimer.Enabled && this._milliseconds < SystemInformation.DoubleClickTime / 2)
                {
                    this._isDoubleClick = true;
                }
                
                // Clicks is 2 for a WinForms double click; it goes only to the device layer and
                // bypasses the base control.
                if (mea.Clicks == 2)
                {
                    // A double click on the map is handled by the device layer
                    if (this.DeviceLayer != null)
                    {
                        this.DeviceLayer.HandleMouseDoubleClick(mea.Location);
                        doubleClick = true;
                    }
                }

                // Pass a right click to the subscribers
                else if(mea.Button == MouseButtons.Right)
                {
                    // Invoke delegate.
                    if (this.MouseButtonHandler != null)
                    {
                        // A right click is both raised to subscribers and passed on to the base
                        // control, because doubleClick stays false.
                        this.MouseButtonHandler(this, mea);
                    }
                }

                else if (mea.Button == MouseButtons.Left && this.DeviceLayer != null && this._host != null)
                {
                    // The action is deferred to the timer, and the location is saved because the
                    // tick handler tests it again once the wait ends.
                    if (this.DeviceLayer.DeviceFilter.IsClickOnFilterIcon(mea.Location))
                    {
                        this._mouseClickLocation = mea.Location;
                        doubleClickTimer.Start();
                        doubleClick = true;
                    }
                    else
                    {
                        Device selectedDevice = this.DeviceLayer.HandleMouseDown(mea.Location);
                        if (selectedDevice != null)
                        {
                            this._mouseClickLocation = mea.Location;
                            doubleClickTimer.Start();
                            doubleClick = true;
                        }
                    }
                }
            }
            
            // Otherwise, handle the event the usual way
            if (!doubleClick)
            {
                base.OnMouseDown(mea);
            }
        }


        /// <summary>
        /// With a 100 ms interval and a 500 ms double-click time the threshold is 250 ms, so the
        /// work runs on the third tick (300 ms). Earlier ticks only add up time.
        /// </summary>
        private void doubleClickTimer_Tick(object sender, EventArgs e)
        {
            this._milliseconds += this.doubleClickTimer.Interval;
            if (this._milliseconds >= SystemInformation.DoubleClickTime / 2)
            {
                this.doubleClickTimer.Stop();
                if (!this._isDoubleClick)
                {
                    if (this.DeviceLayer.DeviceFilter.IsClickOnFilterIcon(this._mouseClickLocation))
                    {
                        // The filter object itself is the drag data; OnDragEnter accepts data of
                        // its type and OnDragDrop moves the filter to the drop point.
                        this.DoDragDrop(this.DeviceLayer.DeviceFilter, DragDropEffects.Copy | DragDropEffects.Move);
            }
            else
            {
                        // The device is looked up again at the saved location, and only a hit is
                        // handed to the host.
                        Device device = this.DeviceLayer.HandleMouseDown(this._mouseClickLocation);
                        if (device != null)
                        {
                            this._host.DragDropDevice(device);
                        }
                    }
                }

                // The state is reset whether or not an action ran, so the next press starts a new
                // first-click cycle.
                this._isFirstClick = true;
                this._isDoubleClick = false;
                this._milliseconds = 0;
            }
        }



        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (drgevent != null)
            {
                // Only data of the filter's runtime type is accepted, and only as a copy; anything
                // else shows the no-drop effect.
                if (drgevent.Data.GetDataPresent(this.DeviceLayer.DeviceFilter.GetType()))
                {
                    drgevent.Effect = DragDropEffects.Copy;
                }
                else
                {
                    drgevent.Effect = DragDropEffects.None;
                }
            }
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            if (drgevent != null)
            {
                // Drag event coordinates are in screen space and are converted to this control's
                // client space before the filter moves.
                System.Drawing.Point point = this.PointToClient(new System.Drawing.Point(drgevent.X, drgevent.Y));
                this.DeviceLayer.DeviceFilter.UpdateFilterPos(point);
            }
        }

        /// <summary>
        /// Enable zoom in/out using wheel
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs mea)
        {
            if (this.Map.Empty == false && mea != null)
            {
                double newZoomValue; 

                Distance currentZoom = this.Map.Zoom;
                newZoomValue = currentZoom.Value;
                // Zoom is the map's width as a distance, so scrolling toward the user (negative
                // delta) widens it: 10 km becomes 12 km, capped at the maximum. The other
                // direction gives 10 / 1.2 ≈ 8.33 km, floored at the minimum.
                if (mea.Delta < 0)
                {
                    newZoomValue *= ZoomChangeFactor;
                    if (newZoomValue > this._maxZoomValue)
                    {
                        newZoomValue = this._maxZoomValue;
                    }
                }
                else
                {
                    newZoomValue /= ZoomChangeFactor;
                    if (newZoomValue < this._minZoomValue)
                    {
                        newZoomValue = this._minZoomValue;
                    }
                }

                currentZoom = this.Map.Zoom;
                // At a bound the clamped value equals the current one, so nothing changes and the
                // host is not told. Otherwise the host hears the new value before the map applies
                // it.
                if (currentZoom.Value != newZoomValue)
                {
                    this._host.ZoomChangedMouseWheel(newZoomValue);
                    this.Map.Zoom = new Distance(newZoomValue, DistanceUnit.Kilometer);
                    this.Map.Invalidate();
                }
            }
        }

        /// <summary>
        /// When user is panning the map, let the host know
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mea)
        {
            base.OnMouseMove(mea);

            if (mea != null)
            {
                // Left-button movement counts as map scrolling only while the click timer is idle,
                // so moving after a press on a device or the filter is not reported as panning.
                if (mea.Button == MouseButtons.Left && this._host != null)
                {
                    if(this.doubleClickTimer.Enabled == false)
                    this._host.MapScrolling();
                }
            }
        }

        /// <summary>
        /// Load the map as a geoset if the path has the .gst extension
        /// </summary>
        private bool LoadAsGeosetMap()
        {
            try
            {
            // Returns false both for other extensions and when loading throws. The exception is
            // swallowed, so ReloadMap can try the workspace loader next.
            if (this._mapPath.EndsWith(".gst", StringComparison.CurrentCultureIgnoreCase))
            {
                this.Map.Load(new MapGeosetLoader(this._mapPath));
                return true;
            }
            }
            catch {}

            return false;
        }

        private bool LoadAsWorkspace()
        {
            try
            {
            // Same pattern as the geoset loader; if neither loader succeeds, ReloadMap raises an
            // error.
            if (this._mapPath.EndsWith(".mws", StringComparison.CurrentCultureIgnoreCase))
            {
                this.Map.Load(new MapWorkSpaceLoader(this._mapPath));
                return true;
            }
            }
            catch {}

            return false;
        }

        private void ReloadMap()
        {
            try
            {
                if (!String.IsNullOrEmpty(this._mapPath))
                {
                    // remove devicelayer from map layers collection
                    if (this.Map.Layers.Contains(this.DeviceLayer))
                    {
                        // The same device layer instance is detached before clearing and inserted
                        // again after loading, so it survives a change of map.
                        this.Map.Layers.Remove(this.DeviceLayer);
                    }
                    this.Map.Clear();

                    // The session's table search path is set to the map file's folder before
                    // either loader runs.
                    Session.Current.TableSearchPath.Path = Path.GetDirectoryName(this._mapPath);
                    bool mapLoaded = LoadAsGeosetMap();
                    if (!mapLoaded) {
                        mapLoaded = LoadAsWorkspace();
                    }
                    if (!mapLoaded) {
                        // This is caught below and only logged, which leaves the map cleared and
                        // without the device and scale layers.
                        throw new ArgumentException("Map path is incorrect");
                    }

                    // Add the devicelayer and the scale layer to the map control's collection
                    this.Map.Layers.Insert(0, this.DeviceLayer);
                    // The device layer goes at index 0 and the scale layer at index 1, ahead of
                    // every layer the loaded map added.
                    this.Map.Layers.Insert(1, this._mapScaleLayer);

                    // Once the device layer is back in place, it is asked to center the view area.
                    this.DeviceLayer.CenterMapViewArea = true;
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Unable to load default map");
            } 
        }

        public void Cleanup()
        {
            try
            {
                // Both layers are disposed in one try, so an exception from the first skips the
                // second; failures are logged, not rethrown.
                this.DeviceLayer.Dispose();
                this._mapScaleLayer.Dispose();
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Cleanup failed");
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Center and zoom are saved before the base resize handling and restored after it, so
            // the view keeps the same center and width after a resize.
            DPoint oldCenter = this.Map.Center;
            Distance oldZoom = this.Map.Zoom;

            base.OnSizeChanged(e);

            this.Map.Center = oldCenter;
            this.Map.Zoom = oldZoom;
        }
    }

    /// <summary>
    /// Adds no behaviour; it passes every argument to PanMapTool and is registered as "CustomPan"
    /// by CustomMapControl.
    /// </summary>
    public class CustomPanMapTool : PanMapTool
    {
        public CustomPanMapTool(bool panAllWindowContents, FeatureViewer featureViewer, int hwnd, MapTools maptools,
            IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties)
            : base(panAllWindowContents, featureViewer, hwnd, maptools, iMouseToolProperties, iMapToolProperties)
        {
        }
    }

    /// <summary>
    /// A plain value holder for a zoom amount with its unit kept as an int.
    /// </summary>
    public class ZoomProperty
    {
        public Double Value { get; set; }

        public int Unit { get; set; }
    }

    /// <summary>
    /// A plain value holder for a center point's X and Y coordinates.
    /// </summary>
    public class CenterProperty
    {
        public Double X { get; set; }

        public Double Y { get; set; }
    }
}
