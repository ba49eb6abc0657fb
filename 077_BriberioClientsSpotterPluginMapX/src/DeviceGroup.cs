/*
 * Collects the map devices shown under one marker, keeps an approximate centre position for them
 * and picks the bitmap and count label to draw. The constructor's device stays SelectedDevice and
 * sets the marker's status, while devices added later shift the position and can switch the group
 * to the plain group icon. CalculateDeviceArea must run before DrawDeviceCount, which draws
 * nothing until Area is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Briberio.Clients.SharedCode.ApplicationServicesAPI;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;

namespace Briberio.Clients.Spotter.Plugin.MapXtremeControl
{
  internal class DeviceGroup
  {
    private List<Device> _devices = new List<Device>();
    private const Int32 ConstIconSize = 32;
    private Font _drawFont;
    private StringFormat _drawFormat;
    /// <summary>
    /// Set once any added device differs from SelectedDevice in status or connection state, and
    /// never cleared afterwards.
    /// </summary>
    private bool _useDefaultGroupIcon;

    public Rectangle? Area { get; set; }
    public Device SelectedDevice { get; private set; }

    public double Longitude { get; private set; }
    public double Latitude { get; private set; }

    public IList<Device> Devices
    {
      get
      {
        return this._devices;
      }
    }

    public DeviceGroup(Device aDevice, Font aDrawFont, StringFormat aDrawFormat)
    {
      this._drawFormat = aDrawFormat;
      this._drawFont = aDrawFont;
      this._devices.Add(aDevice);
      this.SelectedDevice = aDevice;
      // Without both coordinates, Longitude and Latitude stay at 0.
      if ((aDevice.DeviceObj.CameraLocation.Longitude.HasValue) && (aDevice.DeviceObj.CameraLocation.Latitude.HasValue))
      {
        this.Longitude = aDevice.DeviceObj.CameraLocation.Longitude.Value;
        this.Latitude = aDevice.DeviceObj.CameraLocation.Latitude.Value;
      }
    }

    public void AddDevice(Device aDevice)
    {
      try
      {
        this._devices.Add(aDevice);
        if ((aDevice.DeviceObj.CameraLocation.Longitude.HasValue) &&
            (aDevice.DeviceObj.CameraLocation.Latitude.HasValue))
        {
          // Averages the new point with the running value rather than with all members, so each
          // later device weighs half: longitudes 10, then 20, then 30 give 15 and then 22.5.
          this.Longitude = (aDevice.DeviceObj.CameraLocation.Longitude.Value + this.Longitude)/2;
          this.Latitude = (aDevice.DeviceObj.CameraLocation.Latitude.Value + this.Latitude)/2;
        }

        // Compares only against SelectedDevice, the constructor's device, not against every
        // member.
        if (aDevice.DeviceObj.Status != this.SelectedDevice.DeviceObj.Status ||
            ((IDevice)aDevice.DeviceObj).ConnectionState != ((IDevice)SelectedDevice.DeviceObj).ConnectionState)
        {
          this._useDefaultGroupIcon = true;
        }
      }
      catch
      {
      }
    }

    public void DrawDeviceCount(Graphics graphics)
    {
      if(this._devices.Count > 1)
      {
        if(this.Area != null)
        {
          // Counts above 999 are drawn as the fixed text 999+.
          var deviceCount = "999+";
          if(this._devices.Count <= 999)
          {
            deviceCount = this._devices.Count.ToString(CultureInfo.InvariantCulture);
          }

          // Integer division on the Area values: a 32-pixel square at (100, 50) gives the point
          // (114, 60).
          var pointToGraph = new PointF(this.Area.Value.X + this.Area.Value.Width/2 - 2, this.Area.Value.Y + this.Area.Value.Height/3);
          graphics.DrawString(deviceCount, this._drawFont, Brushes.White, pointToGraph, this._drawFormat);
        }
      }
    }

    public bool CalculateDeviceArea(PointF selectedPoint)
    {
      var area = new Rectangle();
      // Centres the square on the point; Convert.ToInt32 rounds to nearest, so X = 10.4 gives 10.4
      // - 16 = -5.6, which becomes -6.
      area.X = Convert.ToInt32(selectedPoint.X - (ConstIconSize/2));
      area.Y = Convert.ToInt32(selectedPoint.Y - (ConstIconSize/2));
      area.Width = ConstIconSize;
      area.Height = ConstIconSize;
      this.Area = area;
      // Returns false only when the square lies wholly left of or above the origin; a square past
      // the right or bottom edge still returns true.
      return ((area.X + area.Width > 0) &&
              (area.Y + area.Height) > 0);
    }

    public Bitmap GetGroupIcon()
    {
      // A single device keeps its own camera or dome icon, while two or more use the group icons.
      if (this._devices.Count == 1)
      {
        return this.GetDeviceImage();
      }

      return this.GetDeviceGroupImage();
    }

    private Bitmap GetDeviceImage()
    {

      // NoSignal is checked before connection state, so it wins whatever the connection state is.
      if (this.SelectedDevice.DeviceObj.Status == DeviceCameraStatus.NoSignal)
      {
        if (!this.SelectedDevice.DeviceObj.IsDome)
        {
          return BitmapLoader.Instance.CameraNoSignal;
        }
        
        return BitmapLoader.Instance.DomeNoSignal;
      }
      

      // Connection states other than Connecting and Disconnected fall through to the plain icon
      // below.
      switch (((IDevice)this.SelectedDevice.DeviceObj).ConnectionState)
      {
        case DeviceConnectionState.Connecting:
          if (!this.SelectedDevice.DeviceObj.IsDome)
          {
            return BitmapLoader.Instance.CameraConnecting;
          }
          return BitmapLoader.Instance.DomeConnecting;
        case DeviceConnectionState.Disconnected:
          if (!this.SelectedDevice.DeviceObj.IsDome)
          {
            return BitmapLoader.Instance.CameraNoConnection;
          }
          return BitmapLoader.Instance.DomeNoConnection;
      }

      if (!this.SelectedDevice.DeviceObj.IsDome)
      {
        return BitmapLoader.Instance.Camera;
      }
      return BitmapLoader.Instance.Dome;
    }

    private Bitmap GetDeviceGroupImage()
    {
      // A mixed group skips the status checks and shows the plain group icon.
      if (this._useDefaultGroupIcon)
      {
        return BitmapLoader.Instance.Group;
      }

      if (this.SelectedDevice.DeviceObj.Status == DeviceCameraStatus.NoSignal)
      {
        return BitmapLoader.Instance.GroupNoSignal;
      }

      switch (((IDevice)this.SelectedDevice.DeviceObj).ConnectionState)
      {
        case DeviceConnectionState.Connecting:
          return BitmapLoader.Instance.GroupConnecting;
        case DeviceConnectionState.Disconnected:
          return BitmapLoader.Instance.GroupNoConnection;
        default:
          return BitmapLoader.Instance.Group;
      }
    }
  }
}
