using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Threading;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Events;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Font = System.Drawing.Font;

namespace Briberio.Clients.Spotter.Plugin.MapXtremeControl
{
  /// <summary>
  ///  Handles drawing devices and their overlay icons(view fields, status icons etc.).
  ///  Also groups devices and handles user clicks on the icons.
  /// </summary>
  [Serializable]
  [SuppressMessage("Microsoft.Usage", "CA2229:ImplementSerializationConstructors")]
  // No need to serialize because user draw layers are not layers in map
  // (see http://extranet.pbinsight.com/support/mixsd/articles/editarticle.asp?ARTICLE_ID=8673)
  [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
  public class DeviceLayer : UserDrawLayer, IDisposable
  {
    private const int ConstLineGroupCount = 6;

    private readonly object _lock = new object();
    private readonly List<Device> _devices = new List<Device>();
    private List<DeviceGroup> _deviceGroups = new List<DeviceGroup>();
	private bool _disposed;
    private IMapXtremeHost _host;
    private bool _drawViewFields = true;
    private Thread _workThread;
    private readonly ManualResetEvent _stopThreadEvent = new ManualResetEvent(false);
    private DateTime _lastCalculationStart = DateTime.Now;

    private readonly Font _cameraGroupFont = new Font("Arial Narrow", 7, FontStyle.Regular);
    private readonly StringFormat _drawFormat = new StringFormat();
    private readonly ColorBlend _colorBlend = new ColorBlend(3);

    private DRect _defaultMapViewArea = new DRect();
    private DRect? _lastMapBounds;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="alias">Device map layer name.</param>
    /// <param name="host">MapXtreme host which displays this map and supports zooming etc.</param>
    public DeviceLayer(string alias, IMapXtremeHost host) : base(alias, alias)
    {
      _host = host;

      CoordSysFactory coordSysFac = new CoordSysFactory();
      CoordSys = coordSysFac.CreateCoordSys("SRID:8192");

      DeviceFilter = new DeviceFilter(this);

      _drawFormat.Alignment = StringAlignment.Center;
      _colorBlend.Colors = new[] { Color.Transparent, Color.FromArgb(180, Color.DimGray), Color.FromArgb(180, Color.DimGray) };
      // In a PathGradientBrush, position 0 is the path boundary and 1 the centre. The edge fades
      // in to gray within the outer 10%.
      _colorBlend.Positions = new[] { 0.0f, 0.1f, 1.0f };

      ClearDefaultMapViewArea();

      // Started last, because the worker reads CoordSys, DeviceFilter and the default area set
      // above.
      _workThread = new Thread(new ParameterizedThreadStart(ThreadFunction));
      _workThread.Start();
    }

    /// <summary>
    /// Device view field drawing can be turned off because it's quite heavy.
    /// </summary>
    public bool DrawViewFields
    {
      get
      {
        return _drawViewFields;
      }
      set
      {
        if (_drawViewFields != value)
        {
          _drawViewFields = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// Coordinate system used in map.
    /// </summary>
    public CoordSys CoordSys { get; private set; }

    /// <summary>
    /// Object which handles filtering (show device inside selected area)
    /// </summary>
    public DeviceFilter DeviceFilter { get; private set; }

    /// <summary>
    /// flag, is map centered during next <see cref="Draw"/>.
    /// </summary>
    public bool CenterMapViewArea { get; set; }

    /// <summary>
    /// Add new device to list of device, which this layer draws.
    /// This launches a redraw.
    /// </summary>
    /// <param name="device">Device to add.</param>
    public void AddDevice(IDeviceCamera device)
    {
      bool alreadyExists = false;
      Device deviceWrapper = null;
      lock (_lock)
      {
        foreach (var item in _devices)
        {
          // A device already added is ignored, so adding twice does not create a duplicate icon.
          if (item.DeviceObj == device) // Reference comparison should be enough
          {
            alreadyExists = true;
            break;
          }
        }

        if ( ! alreadyExists )
        {
          deviceWrapper = new Device(device, this);
          _devices.Add(deviceWrapper);
          UpdateDefaultMapViewArea(deviceWrapper);
        }
      }

      if (!alreadyExists)
      {
        // Invalidate is called outside the lock so drawing cannot wait on this thread.
        Invalidate();
      }
    }

    /// <summary>
    /// Remove device from list of device, which this layer draws.
    /// This launches a redraw.
    /// </summary>
    /// <param name="device">Device to remove.</param>
    public void RemoveDevice(IDeviceCamera device)
    {
      bool deviceFound = false;
      Device removeBrush;
      lock (_lock)
      {
        removeBrush = null;
        // Search device by reference
        foreach (var item in _devices)
        {
          if (item.DeviceObj == device)
          {
            removeBrush = item;
            break;
          }
        }

        if (null != removeBrush)
        {
          removeBrush.Dispose();
          _devices.Remove(removeBrush);
          // Drops groups that still reference the disposed device until the worker regroups.
          _deviceGroups.Clear();
          // Min/Max cannot shrink the area after a removal, so it is reset and rebuilt by the next
          // grouping pass.
          ClearDefaultMapViewArea();
          deviceFound = true;
        }
      }

      if (deviceFound)
      {
        Invalidate();
      }
    }

    /// <summary>
    /// Remove all devices from map.
    /// This launches a redraw.
    /// </summary>
    public void RemoveAllDevices()
    {
      lock (_lock)
      {
        _deviceGroups.Clear();
        foreach (var device in _devices)
        {
          device.Dispose();
        }
        _devices.Clear();
        ClearDefaultMapViewArea();
      }
      Invalidate();
    }

    /// <summary>
    /// Do hit test to devices and handle group selection.
    /// </summary>
    /// <param name="point">Location of mouse(mouse down)</param>
    /// <returns>If mouse is clicked in icon of device, returns the device, otherwise null.</returns>
    public Device HandleMouseDown(Point point)
    {
      DeviceGroup cameras;
      Device deviceBrush;
      lock (_lock)
      {
        cameras = IsClickInGroupArea(point);

        if (cameras != null)
        {
          // A group of several devices opens nothing on a single click. Double click zooms into it
          // instead.
          if (cameras.Devices.Count > 1)
          {
            return null;
          }
          if (cameras.Devices.Count == 1)
          {
            deviceBrush = cameras.SelectedDevice;
            return deviceBrush;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Double click device group and zooms map to that area.
    /// </summary>
    public void HandleMouseDoubleClick(Point point)
    {
      Device deviceBrush = null;

      // The filter icon takes priority over any group under it.
      if (DeviceFilter.IsClickOnFilterIcon(point))
      {
        DRect zoomArea;
        Map.DisplayTransform.FromDisplay(DeviceFilter.FilterArea, out zoomArea);
        Map.SetView(zoomArea, Map.GetDisplayCoordSys());
        _host.ZoomChangedMouseWheel(Map.Zoom.Value);
        return;
      }

      lock (_lock)
      {
        DeviceGroup cameras = IsClickInGroupArea(point);

        if (cameras != null)
        {
          if (cameras.Devices.Count > 1)
          {//Center and zoom map on selected device grouping
            CenterAndZoom(cameras);
            return;
          }
          if (cameras.Devices.Count == 1)
          {//Open selected device
            deviceBrush = cameras.SelectedDevice;
          }
        }
      }
      // The device is opened outside the lock, so the host callback never runs while _lock is
      // held.
      if (null != deviceBrush)
      {
        _host.OpenDevice(deviceBrush);
      }
    }

    /// <summary>
    /// Do custom rendering on user draw layer.
    /// </summary>
    /// <param name="clientRect">The client rectangle for the layer. This is the rectangle in which the layer should be drawn.</param>
    /// <param name="updateRect">The update rectangle for the layer. This is the portion of the map that needs to be updated.</param>
    /// <param name="graphics">The .NET Graphics surface for the layer.</param>
    public override void Draw(Rectangle clientRect, Rectangle updateRect, Graphics graphics)
    {
      try
      {
        if (null != CoordSys)
        { // must be set before anything else in the function

          // SetDefaultView changes the view, so groups are drawn on a later pass for the new
          // bounds.
          if (CenterMapViewArea)
          {
            SetDefaultView();
            CenterMapViewArea = false;
          }
          else
          {
            MapCenterChange();

            DrawDeviceGroups(graphics);
          }
        }
      }
      catch (Exception)  // Don't throw from plugin!
      {
      }
    }

    /// <summary>
    /// Map is scrolled, update drawing.
    /// </summary>
    public override void OnScrolled(int offsetX, int offsetY)
    {
      MapCenterChange();
      Invalidate();
    }

    /// <summary>
    /// Clear cached icon positions.
    /// </summary>
    public void ClearCalculations()
    {
      lock (_lock)
      {
        // A null bound fails the worker's unchanged-view check, so the next pass regroups.
        _lastMapBounds = null;
      }
    }

    /// <summary>
    /// Map center changed(moved), check is map default view area.
    /// </summary>
    public void MapCenterChange()
    {
      try
      {
        if (null != CoordSys)
        {
          // Check if map is viewing coordinates not on the map, if so, just reset the view.
          var trans = new CoordinateTransform(Map.GetDisplayCoordSys(), CoordSys);
          DRect mapRect;
          trans.CoordSys1ToCoordSys2(Map.Bounds, out mapRect);
          
          // Resets only when the whole view lies beyond one limit, so a view that merely crosses
          // ±360 longitude or ±90 latitude is left alone.
          if ((mapRect.x1 >= 360 && mapRect.x2 >= 360) || (mapRect.x1 <= -360 && mapRect.x2 <= -360) || 
            (mapRect.y1 >= 90 && mapRect.y2 >= 90) || (mapRect.y1 <= -90 && mapRect.y2 <= -90))
          {
            SetDefaultView();
          }
        }
      }
      catch
      {// Ignore any errors here
      }
    }

    /// <summary>
    /// Convert geographic location(WGS84) to display location(screen)
    /// </summary>
    /// <param name="aLongitude"></param>
    /// <param name="aLatitude"></param>
    /// <returns></returns>
    public PointF DisplayPointFromLocation(double aLongitude, double aLatitude)
    {
      PointF result;
      TeltaTro.Geometry.Point aPoint = new TeltaTro.Geometry.Point(CoordSys, aLongitude, aLatitude);
      FeatureGeometry aPointDisplay = (FeatureGeometry)aPoint.Copy(Map.GetDisplayCoordSys());

      Map.DisplayTransform.ToDisplay(aPointDisplay.Centroid, out result);
      return result;
    }

    public PointF? GetCameraScreenPos(Device aDevice)
    {
      lock (this)
      {
        try
        {
          foreach (DeviceGroup deviceGroup in _deviceGroups)
          {
            if (deviceGroup.Devices.Contains(aDevice))
            {
              return DisplayPointFromLocation(deviceGroup.Longitude, deviceGroup.Latitude);
            }
          }
        }
        catch
        {//Swallow all exceptions
        }
      } // end of lock
      return null;
    }

    private void DrawDevice(Bitmap image, Rectangle area, Graphics graphics)
    {
      // Draw blur behind device.
      // Create an ellispe that slight smaller but offset from the camera icon
      using (GraphicsPath aPath = new GraphicsPath())
      {
        Rectangle rectangle = area;
        // Shifting the ellipse 3 pixels right and down makes it read as a drop shadow.
        rectangle.X += 3;
        rectangle.Y += 3;
        aPath.AddEllipse(rectangle);

        // Create path gradient brush that blurs from transparent inside the 
        // ellipse to a grayish color outside the ellipse.
        using (PathGradientBrush blurBrush = new PathGradientBrush(aPath))
        {
          blurBrush.WrapMode = WrapMode.Clamp;
          blurBrush.InterpolationColors = _colorBlend;

          // Fill area outside ellipse.
          graphics.FillPath(blurBrush, aPath);
        }
      }

      // Draw icon
      graphics.DrawImage(image, area);
    }

    private static void DrawViewField(Device device, Rectangle area, Graphics graphics)
    {
      if ( ! device.DeviceObj.CameraLocation.FieldOfView.HasValue )
      {
        return;
      }
      if ( ! device.DeviceObj.CameraLocation.Direction.HasValue )
      {
        return;
      }

      // The wedge extends 20 pixels beyond the icon on every side.
      Rectangle rectangle = new Rectangle(area.X - 20, area.Y - 20, area.Width + 40, area.Height + 40);
      // Draw view field pie.
      float pieWidth = (float) device.DeviceObj.CameraLocation.FieldOfView.Value;
      // The pie is centred on Direction. Direction 10 with a 60 degree field gives -20, which the
      // next step turns into 340.
      float startAngle = (float) device.DeviceObj.CameraLocation.Direction.Value - pieWidth / 2;
      if (startAngle < 0)
      {
        startAngle = 360 + startAngle; // start angle must be always > 0 to be able to draw
      }
      using (SolidBrush viewBrush = new SolidBrush(Color.FromArgb(50, 0, 0, 255)))
      {
        graphics.FillPie(viewBrush, rectangle, startAngle, pieWidth);
      }
    }

    /// <summary>
    /// Search device group that is clicked in given mouse position
    /// </summary>
    /// <param name="point">Mouse position</param>
    /// <returns>Camera group or null if click was not on a group</returns>
    private DeviceGroup IsClickInGroupArea(Point point)
    {
      foreach (DeviceGroup item in _deviceGroups)
      {
        if (null != item.Area)
        {
          Rectangle rect = item.Area.Value;
          if (rect.Contains(point))
          {
            // This is it!
            return item;
          }
        }
      }

      return null; // Match not found
    }

    private void ThreadFunction(object objectModel)
    {
      int waitMs = 0;

      // Waiting on the stop event instead of sleeping lets Dispose end the loop without waiting
      // out the delay.
      while ( ! _stopThreadEvent.WaitOne(waitMs) )
      {
        if ( Map == null )
        {
          waitMs = 1000;
          continue;
        }

        CalculateDeviceGroups();

        TimeSpan calculationTime = DateTime.Now.Subtract(_lastCalculationStart);
        // Keeps passes about one second apart: a 300 ms pass waits 700 ms, and a pass over 1000 ms
        // loops again at once.
        waitMs = calculationTime.TotalMilliseconds < 1000 ? 1000 - (int)calculationTime.TotalMilliseconds : 0;
      }
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Objects will be disposed later")]
    private void CalculateDeviceGroups()
    {
      try
      {
        // Set before the early return, so ThreadFunction paces every pass from its start.
        _lastCalculationStart = DateTime.Now;
        // Skips regrouping while the view is unchanged. An empty group list always forces a pass,
        // which is how RemoveDevice and ClearCalculations trigger one.
        if (_lastMapBounds.HasValue && _lastMapBounds.Value == Map.Bounds && _deviceGroups.Count != 0)
        {
          return;
        }
        _lastMapBounds = Map.Bounds;

        var trans = new CoordinateTransform(Map.GetDisplayCoordSys(), CoordSys);
        DRect mapBounds;
        trans.CoordSys1ToCoordSys2(Map.Bounds, out mapBounds);
        List<Device> tempDevices;

        lock (_lock)
        {
          // Copied under the lock so the slow grouping below runs without blocking add, remove or
          // drawing.
          tempDevices = new List<Device>(_devices);
        }

        double cellWidth = (mapBounds.x2 - mapBounds.x1) / ConstLineGroupCount;
        double cellHeight = (mapBounds.y2 - mapBounds.y1) / ConstLineGroupCount;

        // The default area only grows through Min/Max. After a removal it is cleared, and this
        // pass rebuilds it from every located device.
        bool updateMapView = ! IsDefaultMapViewAreaCorrect();

        Dictionary<int, DeviceGroup> deviceGroups = new Dictionary<int, DeviceGroup>();

        foreach (Device item in tempDevices)
        {
          // Checked per device so Dispose's Join is not held up by a long device list.
          if (_stopThreadEvent.WaitOne(0))
          {
            break;
          }
          // One device with a bad location is skipped; the rest are still grouped.
          try
          {
            Location cameraLocation = item.DeviceObj.CameraLocation;
            if (null != cameraLocation)
            {
              if (updateMapView)
              {
                UpdateDefaultMapViewArea(item);
              }

              if (DeviceFilter.IsEnabled)
              {
                // Spherical distance in kilometres from the filter centre. Cameras beyond
                // FilterRadius are neither grouped nor drawn.
                double distance = CoordSys.Distance(DistanceType.Spherical, DistanceUnit.Kilometer, new DPoint((double) cameraLocation.Longitude, (double) cameraLocation.Latitude), DeviceFilter.FilterCenter);
                if (distance > DeviceFilter.FilterRadius)
                {
                  continue;
                }
              }

              if (cameraLocation.Longitude > mapBounds.x1 && cameraLocation.Longitude < mapBounds.x2 &&
                cameraLocation.Latitude > mapBounds.y1 && cameraLocation.Latitude < mapBounds.y2)
              {
                // Worked example: with bounds x1 = 0, x2 = 60, the cell width is 10, so longitude
                // 25 gives posX = (int)(2.5 + 1) = 3. The strict bounds test above keeps posX and
                // posY within 1..6.
                int posX = (int)(((cameraLocation.Longitude - mapBounds.x1) / cellWidth) + 1);
                int posY = (int)(((cameraLocation.Latitude - mapBounds.y1) / cellHeight) + 1);
                // Row-major cell key, with a row stride of ConstLineGroupCount cells, so keys run
                // 1..36. At latitude row 1 the longitude above gives key 0 * 6 + 3 = 3. Every
                // device in the same cell joins one group.
                int pos = (posY - 1) * ConstLineGroupCount + posX;

                if (deviceGroups.ContainsKey(pos))
                {
                  deviceGroups[pos].AddDevice(item);
                }
                else
                {
                  DeviceGroup deviceGroup = new DeviceGroup(item, _cameraGroupFont, _drawFormat);
                  deviceGroups.Add(pos, deviceGroup);
                }
              }
            }
          }
          catch
          {//Ignore
          }
        }
        // A stopped pass may be partial, so it never replaces the published groups.
        if ( ! _stopThreadEvent.WaitOne(0) )
        {
          lock (_lock)
          {
            // A device removed during this pass leaves the groups cleared, so the next pass regroups.
            bool devicesRemoved = false;
            foreach (Device copied in tempDevices)
            {
              if ( ! _devices.Contains(copied) )
              {
                devicesRemoved = true;
                break;
              }
            }
            // The list is replaced, never edited, so readers holding a copy keep a consistent set.
            if ( ! devicesRemoved )
            {
              _deviceGroups = new List<DeviceGroup>(deviceGroups.Values);
            }
          }
          Invalidate();
          _host.MapScrollCompleted();
        }
      }
      catch
      {//Ignore
      }
    }

    private void DrawDeviceGroups(Graphics graphics)
    {
      List<DeviceGroup> tempDeviceGroup;
      lock (_lock)
      {
        // Copied under the lock because the worker may swap _deviceGroups during drawing.
        tempDeviceGroup = new List<DeviceGroup>(_deviceGroups);
      }

      DeviceFilter.DrawFilter(graphics);

      foreach (DeviceGroup item in tempDeviceGroup)
      {
        // Convert location to screen position
        PointF screenPos = DisplayPointFromLocation(item.Longitude, item.Latitude);

        // Groups whose area cannot be calculated are neither drawn nor hit-tested through
        // DisplayArea.
        if (item.CalculateDeviceArea(screenPos))
        {
          // A view field is drawn only for a single-device group, because a group has no single
          // direction.
          if (_drawViewFields && item.Devices.Count == 1)
          {
            DrawViewField(item.SelectedDevice, item.Area.Value, graphics);
            item.SelectedDevice.DisplayArea = item.Area.Value;
          }
          DrawDevice(item.GetGroupIcon(), item.Area.Value, graphics);
          item.DrawDeviceCount(graphics);
        }
      }
    }

    /// <summary>
    /// Center map on device group and zoom to the area of its devices.
    /// </summary>
    private void CenterAndZoom(DeviceGroup aDeviceGroup)
    {
      try
      {// Zoom to the area of the device group
        // The first device seeds the rectangle, and the loop widens it. Devices without a location
        // are left out.
        if (aDeviceGroup.Devices.Count > 0)
        {
          // Calculate area of selected device group
          DPoint aPoint = new DPoint((double)aDeviceGroup.Devices[0].DeviceObj.CameraLocation.Longitude, (double)aDeviceGroup.Devices[0].DeviceObj.CameraLocation.Latitude);
          DRect aDRect = new DRect(aPoint, aPoint);
          // Calculate suitable area
          foreach (Device aDevice in aDeviceGroup.Devices)
          {
            if (null != aDevice.DeviceObj.CameraLocation)
            {
              aDRect.x1 = Math.Min((double)aDevice.DeviceObj.CameraLocation.Longitude, (double)aDRect.x1);
              aDRect.y1 = Math.Max((double)aDevice.DeviceObj.CameraLocation.Latitude, (double)aDRect.y1);
              aDRect.x2 = Math.Max((double)aDevice.DeviceObj.CameraLocation.Longitude, (double)aDRect.x2);
              aDRect.y2 = Math.Min((double)aDevice.DeviceObj.CameraLocation.Latitude, (double)aDRect.y2);
            }
          }
          // All devices share one point, so there is no area to zoom to.
          if (aDRect.Width() == 0 && aDRect.Height() == 0)
          {
            return; // no area ....
          }
          Map.SetView(ScaleDRect(aDRect, 5), CoordSys);
          _host.ZoomChangedMouseWheel(Map.Zoom.Value);
        }
      }
      catch
      {//Ignore all errors
      }
    }

    /// <summary>
    /// Set default map view area, meaning the area with all the devices.
    /// </summary>
    private void SetDefaultView()
    {
      try
      {
        if (IsDefaultMapViewAreaCorrect())
        {
          // One device, or devices on a single line, give a zero-sized rectangle. The map is then
          // centred on it at a 1000 km zoom instead.
          if (_defaultMapViewArea.Width() == 0 || _defaultMapViewArea.Height() == 0)
          {
            Map.SetView(new DPoint(_defaultMapViewArea.x1, _defaultMapViewArea.y1), CoordSys,
              new Distance(1000, DistanceUnit.Kilometer));
          }
          else
          {
            Map.SetView(ScaleDRect(_defaultMapViewArea, 5), CoordSys);
          }
        }
        else
        {
          // No device has a location yet, so a fixed view is used instead.
          Map.SetView(new DPoint(0, 0), Map.GetDisplayCoordSys(),
            new Distance(1000, DistanceUnit.Kilometer));
        }
        _host.ZoomChangedMouseWheel(Map.Zoom.Value);
      }
      catch
      {//Ignore errors
      }
      
    }

    private void UpdateDefaultMapViewArea(Device aDevice)
    {
      try
      {
        // y1 holds the northern edge and y2 the southern one. Devices at (10, 50) and (20, 40)
        // give x1 = 10, x2 = 20, y1 = 50, y2 = 40.
        _defaultMapViewArea.x1 = Math.Min((double)aDevice.DeviceObj.CameraLocation.Longitude, _defaultMapViewArea.x1);
        _defaultMapViewArea.y1 = Math.Max((double)aDevice.DeviceObj.CameraLocation.Latitude, _defaultMapViewArea.y1);
        _defaultMapViewArea.x2 = Math.Max((double)aDevice.DeviceObj.CameraLocation.Longitude, _defaultMapViewArea.x2);
        _defaultMapViewArea.y2 = Math.Min((double)aDevice.DeviceObj.CameraLocation.Latitude, _defaultMapViewArea.y2);
      }
      catch
      {//Ignore errors
      }
    }
    
    /// <summary>
    /// Clear default map view area.
    /// </summary>
    private void ClearDefaultMapViewArea()
    {
      // Inverted on purpose: x1 lies east of x2 and y1 south of y2, so the first device's Min/Max
      // moves all four edges onto its own position.
      _defaultMapViewArea.x1 = 180;
      _defaultMapViewArea.x2 = -180;
      _defaultMapViewArea.y1 = -90;
      _defaultMapViewArea.y2 = 90;
    }

    /// <summary>
    /// Default map view area is not correctly defined
    /// until at least one device has been added.
    /// </summary>
    private bool IsDefaultMapViewAreaCorrect()
    {
      return _defaultMapViewArea.Width() < 360 && _defaultMapViewArea.Height() < 180;
    }

    private static DRect ScaleDRect(DRect aSource, int aScalePart)
    {
      // Pads each side by 1/aScalePart of the size: a box 10 degrees wide with aScalePart 5 gains
      // 2 on each side. y1 moves by +yAdd because it is the northern edge.
      double xAdd = aSource.Width() / aScalePart;
      double yAdd = aSource.Height() / aScalePart;
      return new DRect(aSource.x1 - xAdd, aSource.y1 + yAdd, aSource.x2 + xAdd, aSource.y2 - yAdd);
    }

    /// <summary>
    /// IDispose implementation
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// For code analisys: Free your own state (unmanaged objects).
    /// </summary>
    protected virtual void Dispose(bool isDisposing)
    {
      if(_disposed)
        return;

      if(isDisposing)
      {
        lock(_lock)
        {
          // Dispose map devices
          RemoveAllDevices();
        }

        // Signalled before Join so the worker leaves its wait and its device loop.
        _stopThreadEvent.Set();

        // Thread wasn't closed in normal time, kill it.
        if (! _workThread.Join(5000))
        {
          _workThread.Abort();
        }

        _cameraGroupFont.Dispose();
        _drawFormat.Dispose();
        // Disposed only after the thread has stopped, since the worker waits on this event.
        _stopThreadEvent.Dispose();
        DeviceFilter.Dispose();
        BitmapLoader.Instance.CleanUp();
      }

      _disposed = true;
    }
  }
}
