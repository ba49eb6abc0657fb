using System.Drawing;
using Briberio.Clients.SharedCode.ApplicationServicesAPI;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;
using Briberio.Clients.Spotter.Plugin.MapXtremeControl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Spotter.Tests
{
    /// <summary>
    /// The device layer and the groups it draws cameras in. Grouping the cameras by map cell and the
    /// radius filter run on the layer's worker once the layer is in a map: they need the layer's WGS 84
    /// coordinate system (from the native engine) and the map (from the engine's session, refused by its
    /// licence check), so these tests begin below them.
    /// </summary>
    public class DeviceLayerTests
    {
        [Fact]
        public void DeviceLayer_TakesEachCameraOfTheDeviceListOnceAndLetsRemovedOnesGo()
        {
            var gate = new Camera(24.94, 60.17);
            var yard = new Camera(24.95, 60.18);
            var layer = new DeviceLayer("DeviceLayer", new Host());
            try
            {
                // The native engine stand-in knows no coordinate systems: the layer draws nothing.
                Assert.Null(layer.CoordSys);

                foreach (Camera camera in new[] { gate, yard, gate })
                    layer.AddDevice(camera);
                Assert.Equal(1, gate.LocationListeners);
                Assert.Equal(1, yard.LocationListeners);

                layer.RemoveDevice(gate);
                Assert.Equal(0, gate.LocationListeners);
                Assert.Equal(1, yard.LocationListeners);

                layer.RemoveAllDevices();
                Assert.Equal(0, yard.LocationListeners);
            }
            finally
            {
                layer.Dispose();
            }
        }

        [Fact]
        public void DeviceGroup_ShowsNearCamerasUnderOneIconOfTheirCommonState()
        {
            var icons = BitmapLoader.Instance;
            DeviceGroup group = Group(new Camera(0, 10, state: DeviceConnectionState.Connecting));
            group.AddDevice(new Device(new Camera(0, 10, state: DeviceConnectionState.Connecting), null));
            Assert.Same(icons.GroupConnecting, group.GetGroupIcon());

            // Each added camera is averaged with the centre so far.
            group.AddDevice(new Device(new Camera(8, 20), null));
            Assert.Equal(4, group.Longitude);
            Assert.Equal(15, group.Latitude);
            Assert.Equal(3, group.Devices.Count);
            // Members that disagree get the plain group icon.
            Assert.Same(icons.Group, group.GetGroupIcon());

            // One camera: no signal comes before the connection state, and a dome has icons of its own.
            Assert.Same(icons.DomeNoSignal, Group(new Camera(0, 0, DeviceCameraStatus.NoSignal, DeviceConnectionState.Disconnected, true)).GetGroupIcon());
            Assert.Same(icons.CameraNoConnection, Group(new Camera(0, 0, state: DeviceConnectionState.Disconnected)).GetGroupIcon());
            Assert.Same(icons.Camera, Group(new Camera(0, 0)).GetGroupIcon());
            Assert.NotSame(icons.Camera, icons.Dome);
        }

        [Fact]
        public void DeviceGroup_IconIsASquareCentredOnItsScreenPointAndHiddenOnlyWhollyOffTheMap()
        {
            DeviceGroup group = Group(new Camera(0, 0));
            Assert.True(group.CalculateDeviceArea(new PointF(100, 50)));
            Assert.Equal(new Rectangle(84, 34, 32, 32), group.Area);

            Assert.True(group.CalculateDeviceArea(new PointF(-15, -15)));
            Assert.False(group.CalculateDeviceArea(new PointF(-17, 40)));
            Assert.False(group.CalculateDeviceArea(new PointF(40, -17)));
        }

        [Fact]
        public void MapIcons_ComeFromThePartsResourcesAndAreLoadedAgainAfterCleanUp()
        {
            Bitmap camera = BitmapLoader.Instance.Camera;
            Assert.Equal(new Size(32, 32), camera.Size);
            Assert.Same(camera, BitmapLoader.Instance.Camera);

            BitmapLoader.Instance.CleanUp();
            Bitmap again = BitmapLoader.Instance.Camera;
            Assert.NotSame(camera, again);
            Assert.Equal(32, again.Width);
        }

        private static DeviceGroup Group(Camera camera)
        {
            return new DeviceGroup(new Device(camera, null), SystemFonts.DefaultFont, new StringFormat());
        }
    }
}
