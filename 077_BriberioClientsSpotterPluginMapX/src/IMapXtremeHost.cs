namespace Briberio.Clients.Spotter.Plugin.MapXtremeControl
{
    /// <summary>
    /// The interface of the application that hosts the map control.
    /// </summary>
    public interface IMapXtremeHost
    {
        /// <summary>
        /// Gets the maximum zoom value of the hosting app (in Spotter app it is World layer).
        /// One zoom unit = 10m;
        /// </summary>
        double MaxZoomValue
        {                    
            // Read-only: the host owns this upper zoom bound, and the control can only read it. In
            // the same 10 m units, a value of 500 spans 5 km.
            get;
        }
        
        /// <summary>
        /// Gets the minimum zoom value of the hosting app (in Spotter app it is Camera layer).
        /// One zoom unit = 10m;
        /// </summary>
        double MinZoomValue
        {
            // Read-only like MaxZoomValue. This lower bound and MaxZoomValue are in the same units
            // as the value passed to ZoomChangedMouseWheel.
            get;
        }

        /// <summary>
        /// Opens video device view.
        /// </summary>
        /// <param name="device">The device to open video view for.</param>
        void OpenDevice(Device device);

        /// <summary>
        /// Called every time the user drops a device icon to the map.
        /// </summary>
        /// <param name="device">The device which was dropped to the map.</param>
        void DragDropDevice(Device device);

        /// <summary>
        /// Is called, when map's zoom value is changed using mouse wheel.
        /// </summary>
        /// <param name="zoomValue">The current zoom value.</param>
        void ZoomChangedMouseWheel(double zoomValue);
        
        /// <summary>
        /// Is called when map scroll has started.
        /// </summary>
        void MapScrolling();

        /// <summary>
        /// Is called when map scroll has completed.
        /// </summary>
        void MapScrollCompleted();
    }
}
