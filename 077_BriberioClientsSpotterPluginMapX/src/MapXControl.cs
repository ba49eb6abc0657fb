/*
 * Wraps a CustomMapControl in a WinForms user control and exposes its map and device layer to a
 * host. Properties convert between the host's ZoomProperty and CenterProperty objects and the
 * TeltaTro zoom and center values, while device and filter methods pass straight through to the
 * device layer. Most setters and methods catch exceptions and log them through _log;
 * ZoomChangedSlider and GetCameraScreenPos discard them silently, and the getters, event accessors
 * and the filter enable and radius setters let them through. The inner map control is created in
 * the constructor, and every member relies on it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;
using Briberio.Common.Utils.ErrorHandler;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Tools;

namespace Briberio.Clients.Spotter.Plugin.MapXtremeControl
{
    public class MapXControl : UserControl
    {
        private CustomMapControl _mapControl;
        ErrorLogger _log = Logger.GetLogger(typeof(MapXControl));


        [SuppressMessage("Microsoft.Performance",
           "CA1823:AvoidUnusedPrivateFields",
           Justification = "For future use")]
        private IMapXtremeHost _host;

        private IContainer components;

        /// <summary>
        /// Subscriptions are stored on the inner map control, so handlers receive its mouse events.
        /// </summary>
        public event EventHandler<MouseEventArgs> MouseButtonHandler
        {
            add { _mapControl.MouseButtonHandler += value; }
            remove { _mapControl.MouseButtonHandler -= value; }
        }


        /// <summary>
        /// The setter logs a failure instead of throwing; the getter reads straight from the inner
        /// control without a catch.
        /// </summary>
        public string MapPath
        {
            set
            {
                try
                {
                    _mapControl.MapPath = value;
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Unable to set path for map");
                }
            }

            get { return _mapControl.MapPath; }
        }

        public ZoomProperty Zoom
        {
            set
            {
                try
                {
                    if (value != null)
                    {
                        // The host's integer unit is cast to the TeltaTro DistanceUnit enum, so
                        // both sides must use the same numbering. Setting a zoom turns off
                        // CenterMapViewArea, as setting Center does.
                        _mapControl.Map.Zoom = new Distance(value.Value, (DistanceUnit)value.Unit);
                        _mapControl.DeviceLayer.CenterMapViewArea = false;

                        // Notify host about zoom-change. Needed when zoom changed with mouse wheel
                        if (_host != null)
                        {
                            // The host receives the zoom as read back from the map after
                            // assignment.
                            _host.ZoomChangedMouseWheel(_mapControl.Map.Zoom.Value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Unable to set center for map");
                }
            }
            get
            {
                // Builds a new snapshot on each read; changing it does not affect the map unless
                // it is assigned back through the setter.
                var zoom = new ZoomProperty();
                zoom.Value = _mapControl.Map.Zoom.Value;
                zoom.Unit = (int)_mapControl.Map.Zoom.Unit;
                return zoom;
            }
        }

        public CenterProperty Center
        {
            set
            {
                try
                {
                    if (value != null)
                    {
                        // A null value is ignored.
                        _mapControl.Map.Center = new DPoint(value.X, value.Y);
                        _mapControl.DeviceLayer.CenterMapViewArea = false;
                    }
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Unable to set center for map");
                }
            }
            get
            {
                var center = new CenterProperty();
                center.X = _mapControl.Map.Center.x;
                center.Y = _mapControl.Map.Center.y;
                return center;
            }
        }

        public bool DrawViewFields
        {
            set
            {
                try
                {
                    _mapControl.DeviceLayer.DrawViewFields = value;
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Unable to set draw view fields flag");
                }
            }
            get
            {
                return _mapControl.DeviceLayer.DrawViewFields;
            }
        }

        public bool IsFilterEnabled
        {
            set
            {
                // Every assignment calls ClearCalculations, even when the flag does not change.
                _mapControl.DeviceLayer.DeviceFilter.IsEnabled = value;
                _mapControl.DeviceLayer.ClearCalculations();
            }
            get
            {
                return _mapControl.DeviceLayer.DeviceFilter.IsEnabled;
            }
        }

        public int FilterRadius
        {
            set
            {
                // Unlike IsFilterEnabled, ClearCalculations runs only when the radius actually
                // changes.
                if (_mapControl.DeviceLayer.DeviceFilter.FilterRadius != value)
                {
                    _mapControl.DeviceLayer.DeviceFilter.FilterRadius = value;
                    _mapControl.DeviceLayer.ClearCalculations();
                }
            }
            get
            {
                return _mapControl.DeviceLayer.DeviceFilter.FilterRadius;
            }
        }

        public CenterProperty FilterCenter
        {
            set
            {
                try
                {
                    if (value != null)
                    {
                        _mapControl.DeviceLayer.DeviceFilter.FilterCenter = new DPoint(value.X, value.Y);
                    }
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Unable to set center for camera filter");
                }
            }
            get
            {
                var filterCenter = new CenterProperty();
                filterCenter.X = _mapControl.DeviceLayer.DeviceFilter.FilterCenter.x;
                filterCenter.Y = _mapControl.DeviceLayer.DeviceFilter.FilterCenter.y;
                return filterCenter;
            }
        }

        /// <summary>
        /// Check whether TeltaTro is installed
        /// </summary>
        public static void CheckTeltaTroInstalled()
        {
             // Nothing here catches exceptions, so any error raised while reading the TeltaTro
             // product information reaches the caller.
             var architecture = ProductInfo.Architecture;
             string.IsNullOrEmpty(architecture);
        }

        public MapXControl(IMapXtremeHost host)
        {
            _host = host;
            // Designer setup runs first; the map control is then docked and added while layout is
            // suspended, and ResumeLayout(false) does not force an immediate layout pass.
            InitializeComponent();

            _mapControl = new CustomMapControl(host);
            SuspendLayout();
            _mapControl.Dock = DockStyle.Fill;
            _mapControl.Location = new System.Drawing.Point(0, 0);
            Controls.Add(_mapControl);
            ResumeLayout(false);
        }

        public void AddDevice(IDeviceCamera device)
        {
            try
            {
                // Add, remove and remove-all pass straight to the device layer and only log
                // failures.
                _mapControl.DeviceLayer.AddDevice(device);
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Unable to add device to map");
            }
        }

        public void RemoveDevice(IDeviceCamera device)
        {
            try
            {
                _mapControl.DeviceLayer.RemoveDevice(device);
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Unable to remove device from map");
            }
        }

        public void RemoveAllDevices()
        {
            try
            {
                _mapControl.DeviceLayer.RemoveAllDevices();
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Unable to remove all devices from map");
            }
        }

        public void UpdateFilterPos(System.Drawing.Point aMouseClickPoint)
        {
            try
            {
                // The click point is passed unchanged to the device filter; failures are logged.
                _mapControl.DeviceLayer.DeviceFilter.UpdateFilterPos(aMouseClickPoint);
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Set filter radius failed");
            }
        }

        public void ZoomChangedSlider (double value)
        {
            try
            {
                // Failures are discarded without logging.
                _mapControl.ZoomChangedSlider(value);
            }
            catch
            {
                //ignore
            }
        }

        public System.Nullable<System.Drawing.PointF> GetCameraScreenPos (Device aDevice)
     {
         // Stays null when the device layer throws, so a failure looks the same to callers as a
         // null result from the layer.
         System.Nullable<System.Drawing.PointF> scrPos = null;
         try
         {
             scrPos = _mapControl.DeviceLayer.GetCameraScreenPos(aDevice);
         }
         catch
         {
             //ignore
         }

         return scrPos;
     }

        public void Cleanup()
        {
            try
            {
                // Delegates teardown to the inner control; errors are logged and not rethrown.
                _mapControl.Cleanup();
            }
            catch(Exception ex)
            {
                _log.Error(ex, "Cleanup failed");
            }
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the inner map control is in Controls
            // and is disposed by base.Dispose with the other child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MapXControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MapXControl";
            this.Size = new System.Drawing.Size(457, 336);
            this.ResumeLayout(false);

        }
        #endregion

    }//MapXControl

}
