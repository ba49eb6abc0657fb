// Stand-in for the host's application services (SharedCode.ApplicationServicesAPI): the devices the host
// hands its plug-ins, with the members the plug-ins call.
using System;
using System.Collections.Generic;

namespace Briberio.Clients.SharedCode.ApplicationServicesAPI
{
    public enum DeviceConnectionState
    {
        Connected,
        Connecting,
        Disconnected
    }

    public interface IDevice
    {
        string DeviceId { get; }

        string Name { get; }

        DeviceConnectionState ConnectionState { get; }
    }

    public interface IApplicationLogger
    {
        void Error(Exception exception, string message);

        void Debug(Exception exception, string message);

        void Info(string message);
    }

    /// <summary>
    /// The host's texts in the user's language.
    /// </summary>
    public interface ILanguageService
    {
        event EventHandler LanguageChanged;

        string GetString(string key);
    }
}

namespace Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices
{
    using Briberio.Clients.SharedCode.ApplicationServicesAPI.Events;

    public enum DeviceCameraStatus
    {
        Neutral,
        NoSignal,
        Removed
    }

    /// <summary>
    /// Where a camera stands (WGS 84 degrees) and where it looks (degrees); each part may be unknown.
    /// </summary>
    public class Location
    {
        public double? Longitude { get; set; }

        public double? Latitude { get; set; }

        public double? Direction { get; set; }

        public double? FieldOfView { get; set; }
    }

    public interface IDeviceCamera : IDevice
    {
        int ChannelNumber { get; }

        bool IsDome { get; }

        DeviceCameraStatus Status { get; }

        Location CameraLocation { get; }

        event EventHandler<DeviceLocationEventArgs> DeviceLocationChanged;

        event EventHandler<DeviceCameraStatusEventArgs> DeviceStatusChanged;
    }
}

namespace Briberio.Clients.SharedCode.ApplicationServicesAPI.Events
{
    using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;

    public class DeviceLocationEventArgs : EventArgs
    {
        public DeviceLocationEventArgs(Location location)
        {
            Location = location;
        }

        public Location Location { get; private set; }
    }

    public class DeviceCameraStatusEventArgs : EventArgs
    {
        public DeviceCameraStatusEventArgs(DeviceCameraStatus status)
        {
            Status = status;
        }

        public DeviceCameraStatus Status { get; private set; }
    }

    public class ProfileEventArgs : EventArgs
    {
        public ProfileEventArgs(Profile.IProfile profile)
        {
            Profile = profile;
        }

        public Profile.IProfile Profile { get; private set; }
    }
}

namespace Briberio.Clients.SharedCode.ApplicationServicesAPI.Profile
{
    using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;
    using Briberio.Clients.SharedCode.ApplicationServicesAPI.Events;

    /// <summary>
    /// The user's profile: the tree of the devices the user may see.
    /// </summary>
    public interface IProfile
    {
        IList<IProfileNode> Nodes { get; }

        IProfileNode GetDeviceIdProfileNode(string deviceId);
    }

    public interface IProfileNode
    {
        string ProfileNodeId { get; }

        IList<IProfileNode> Children { get; }
    }

    public interface IProfileNodeCamera : IProfileNode
    {
        IDeviceCamera Device { get; }
    }

    public interface IProfileService
    {
        IProfile CurrentProfile { get; }

        event EventHandler ProfileUpdating;

        event EventHandler<ProfileEventArgs> ProfileUpdated;
    }
}

namespace Briberio.Clients.SharedCode.ApplicationServicesAPI.Streams
{
    /// <summary>The host's video streams (not rebuilt).</summary>
    public interface IStreamController
    {
    }

    /// <summary>The host's video renderer (not rebuilt).</summary>
    public interface IVideoDrawCore
    {
    }
}
