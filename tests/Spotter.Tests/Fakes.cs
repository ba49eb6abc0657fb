using System;
using Briberio.Clients.SharedCode.ApplicationServicesAPI;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Events;
using Briberio.Clients.Spotter.Plugin.MapXtremeControl;

namespace Spotter.Tests
{
    /// <summary>A camera that counts who listens to its moves.</summary>
    internal class Camera : IDeviceCamera
    {
        public Camera(double longitude, double latitude, DeviceCameraStatus status = DeviceCameraStatus.Neutral,
            DeviceConnectionState state = DeviceConnectionState.Connected, bool isDome = false)
        {
            CameraLocation = new Location { Longitude = longitude, Latitude = latitude };
            Status = status;
            ConnectionState = state;
            IsDome = isDome;
        }

        public int LocationListeners { get; private set; }

        public string DeviceId { get; } = Guid.NewGuid().ToString();
        public string Name { get { return DeviceId; } }
        public int ChannelNumber { get { return 1; } }
        public bool IsDome { get; private set; }
        public DeviceCameraStatus Status { get; private set; }
        public DeviceConnectionState ConnectionState { get; private set; }
        public Location CameraLocation { get; private set; }

        public event EventHandler<DeviceLocationEventArgs> DeviceLocationChanged
        {
            add { LocationListeners++; }
            remove { LocationListeners--; }
        }

        public event EventHandler<DeviceCameraStatusEventArgs> DeviceStatusChanged;
    }

    internal class Host : IMapXtremeHost
    {
        public double MaxZoomValue { get { return 40000; } }
        public double MinZoomValue { get { return 0.05; } }
        public void OpenDevice(Device device) { }
        public void DragDropDevice(Device device) { }
        public void ZoomChangedMouseWheel(double zoomValue) { }
        public void MapScrolling() { }
        public void MapScrollCompleted() { }
    }
}
