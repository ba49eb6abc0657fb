/*
 * Hosts a map tab that shows profile cameras on a MapXtreme map placed in wfHost and lets the user
 * preview a camera's video or forward it to a video tab. The host calls the constructor, then
 * Initialize, which loads settings, subscribes to language, profile and settings events, builds
 * the right-click menu and adds every non-removed camera from the profile tree; Cleanup removes
 * those subscriptions again. The map control calls back through the IMapXtremeHost members to
 * open, drag or zoom devices. Opening a device fills a popup that opens only once the video
 * container reports the image size. A decorator path then links the popup to the camera's screen
 * position.
 */
namespace Briberio.Clients.Spotter.Plugin.ToolPluginMapXtreme
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms.Integration;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using System.Xml.Linq;

    using Briberio.Clients.SharedCode.ApplicationServicesAPI;
    using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;
    using Briberio.Clients.SharedCode.ApplicationServicesAPI.Events;
    using Briberio.Clients.SharedCode.ApplicationServicesAPI.Profile;
    using Briberio.Clients.SharedCode.ApplicationServicesAPI.Streams;
    using Briberio.Clients.Spotter.Plugin.MapXtremeControl;
    using Briberio.Clients.Spotter.ToolPluginContracts;
    using Briberio.Clients.Spotter.ToolPluginContracts.Events;
    using Briberio.Clients.Spotter.ToolPluginContracts.Helpers;
    using Briberio.Clients.Spotter.ToolPluginContracts.Services;
    using Briberio.Clients.Spotter.ToolPluginContracts.Settings;
    using Briberio.Clients.Spotter.ToolPluginContracts.Views;
    using Briberio.SharedCode.SpotterModels;

    using Point = System.Windows.Point;
    using Size = System.Windows.Size;
    
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "All types are used")]
    public partial class MapXtremePlugin : UserControl, IPluginInstanceTab, IMapXtremeHost, IDisposable
    {
        /// <summary>
        /// Upper bound on the filter radius read from settings; a stored 7000 becomes 5000 in
        /// LoadSettings.
        /// </summary>
        private const int ConstMaxFilterRadius = 5000;

        /// <summary>
        /// Set once Dispose(bool) has run, so repeated Dispose calls return early and the map
        /// control is disposed only once.
        /// </summary>
        private bool _alreadyDisposed;

        private IApplicationLogger _log;
        private IPluginHost _host;
        private IPluginInfoTab _info;
        private ISettingsContainer _settings;
        private IControlService _controlService;
        private Window _mainWindow;

        /// <summary>
        /// The width fixes the preview width in videoContainer_ImageSizeChanged, where the height
        /// is derived from the image aspect ratio instead.
        /// </summary>
        private Size PreviewSize = new Size(320, 240);

        /// <summary>
        /// Stays null when building the MapXtreme control fails; Initialize and Cleanup test for
        /// this before touching it.
        /// </summary>
        private MapXControl _mapControl;

        /// <summary>
        /// Kept as a field because TryLoadLayout syncs its check mark with the loaded filter state
        /// and MoveFilter_Click acts only while it is checked.
        /// </summary>
        private MenuItem _filterMenuItem = new MenuItem();
        /// <summary>
        /// Last right-click position in the map control's client pixels; while it is (0,0) it
        /// counts as empty and CamerasFilter_CheckedChange ignores toggles.
        /// </summary>
        private System.Drawing.Point _mouseClickPos = new System.Drawing.Point();

        /// <summary>
        /// Fills the camera details table in the popup and holds per-device entries, added when a
        /// device is opened and removed when its camera is removed.
        /// </summary>
        private DeviceInfo _deviceInfo;
        private IViewContainer3 _videoContainer;

        /// <summary>
        /// True when the double-click action setting is MapXtreme_OpenOnMap; false sends opened
        /// cameras to a video tab instead.
        /// </summary>
        private bool _openVideoOnMap = true;

        /// <summary>
        /// Cleared while ZoomChangedMouseWheel moves the slider, so scaleSlider_ValueChanged does
        /// not push the same zoom back to the map.
        /// </summary>
        private volatile bool _raizeZoomChangedEvent = true;

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Object will be disposed")]
        public MapXtremePlugin(IPluginInfoTab aInfo)
        {
            if (aInfo == null)
            {
                throw new ArgumentNullException("aInfo");
            }

            // Zoom range that the slider maps onto on a log scale, so each equal slider step
            // multiplies the zoom value by the same factor.
            this.MaxZoomValue = 40000;
            this.MinZoomValue = 0.05;

            _info = aInfo;
            _host = _info.PluginHost;
            _controlService = _host.ControlService;
            _deviceInfo = new DeviceInfo(_host.Language);

            this.InitializeComponent();

            // The logger is obtained before the map control is built, so a MapXtreme start failure
            // below can be logged.
            _log = _info.PluginHost.GetLogger(typeof(MapXtremePlugin));
            LoggerHelper.Initialize(_log);

            // A failure here leaves _mapControl or _videoContainer null while the tab still loads;
            // Initialize and Cleanup check for null instead of rethrowing.
            try
            {
                _mapControl = new MapXControl(this);
                wfHost.Child = _mapControl;

                _videoContainer = _host.ViewContainerFactory.CreateViewContainer3();
                // The container's visual goes into videoPreview now, but it is configured only in
                // Initialize, once the stream controller is known.
                videoPreview.Children.Add(_videoContainer.Element);
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Unable to init MapXtreme!");
            }
        }

        public IPluginInfoTab PluginInfo
        {
            get
            {
                return _info;
            }
        }

        /// <summary>
        /// Settings are loaded first, so the map path, filter radius and double-click action are in
        /// place before cameras are added. Each event subscribed here is removed again in Cleanup.
        /// Without a map control the context menu is skipped, and without a video container the
        /// method returns before any video setup.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public void Initialize(IStreamController aController, IVideoDrawCore aVideoDrawCore, bool aIsLicenseValid)
        {
            if (aController == null)
            {
                throw new ArgumentNullException("aController");
            }

            LoadSettings(true);

            _host.Language.LanguageChanged += this.OnLanguageChanged;

            _info.Profile.ProfileUpdated += this.OnProfileUpdated;
            _info.Profile.ProfileUpdating += this.OnProfileUpdating;

            _info.SettingsService.SettingsChanged += this.OnSettingsChanged;

            if (_mapControl != null)
            {
                _mapControl.MouseButtonHandler += this.OnMouseButtonDown;
                CreateContextMenu();
            }

            // Adds the cameras of the profile already loaded, because ProfileUpdated covers only
            // later changes.
            this.UpdateProfile(_info.Profile.CurrentProfile);

            if (_videoContainer == null)
            {
                return;
            }

            // Sets the container up for one view at most, in replace mode, with dragging and view
            // controls off and a transparent background without border.
            _videoContainer.Initialize(aVideoDrawCore, _info.Profile, aController, _host.GetLogger(typeof(IViewContainer2)), _host.Language, _host.PerformanceMonitor, _host.ProductService, _host.ViewHost, _info.Plugin.Key, _info.UserInfo);
            _videoContainer.Element.VerticalAlignment = VerticalAlignment.Center;
            _videoContainer.Element.HorizontalAlignment = HorizontalAlignment.Center;
            _videoContainer.ViewReplaceMode = true;
            _videoContainer.MaxViewCount = 1;
            _videoContainer.IsDragEnabled = false;
            _videoContainer.ShowViewControls = false;
            _videoContainer.RegisterPlugin(PluginInfo.Plugin);
            _videoContainer.ChangeViewBackground(System.Windows.Media.Brushes.Transparent, new Thickness(0));
            // Opening the popup hangs on this event, because the preview height depends on the
            // reported image size.
            _videoContainer.ImageSizeChanged += this.videoContainer_ImageSizeChanged;
        }

        /// <summary>
        /// Reverses Initialize: closes the popup, detaches the window move handler added on load,
        /// empties views and map devices and removes the event subscriptions. The map control
        /// itself is released only in Dispose.
        /// </summary>
        public void Cleanup()
        {
            videoPreviewPopup.IsOpen = false;

            if (_mainWindow != null)
            {
                _mainWindow.LocationChanged -= MainWindow_LocationChanged;
            }

            if (_videoContainer != null)
            {
                _videoContainer.Cleanup();
                _videoContainer.UnregisterPlugin(PluginInfo.Plugin);
            }

            if (_mapControl != null)
            {
                _mapControl.RemoveAllDevices();
                _mapControl.MouseButtonHandler -= this.OnMouseButtonDown;
                _mapControl.Cleanup();
            }

            _host.Language.LanguageChanged -= this.OnLanguageChanged;

            _info.Profile.ProfileUpdated -= this.OnProfileUpdated;
            _info.Profile.ProfileUpdating -= this.OnProfileUpdating;

            _info.SettingsService.SettingsChanged -= this.OnSettingsChanged;

            if (_videoContainer != null)
                _videoContainer.ImageSizeChanged -= this.videoContainer_ImageSizeChanged;
        }

        public void SetLicenseState(bool aIsValidLicense) { }
        public void DragEnterExternal(DragEventArgs e) { }
        public void DragOverExternal(DragEventArgs e) { }
        public void DragLeaveExternal(DragEventArgs e) { }
        public void DropExternal(DragEventArgs e) { }
        public void ProfileNodeDoubleClicked(IProfileNode e) { }

        /// <summary>
        /// Writes one MapXtremePlugin element holding filter state, filter center, map center and
        /// zoom, each formatted with the invariant culture so TryLoadLayout parses them on any
        /// locale. A null parent writes nothing and any failure is logged, not thrown.
        /// </summary>
        public void SaveLayout(XContainer aParentElement)
        {
            try
            {
                if (aParentElement != null)
                {
                    XElement tabRoot = new XElement("MapXtremePlugin");

                    tabRoot.Add(new XAttribute("FilterEnabled", _mapControl.IsFilterEnabled.ToString(CultureInfo.InvariantCulture)));
                    tabRoot.Add(new XAttribute("FilterCenterX", _mapControl.FilterCenter.X.ToString(CultureInfo.InvariantCulture)));
                    tabRoot.Add(new XAttribute("FilterCenterY", _mapControl.FilterCenter.Y.ToString(CultureInfo.InvariantCulture)));
                    tabRoot.Add(new XAttribute("CenterX", _mapControl.Center.X.ToString(CultureInfo.InvariantCulture)));
                    tabRoot.Add(new XAttribute("CenterY", _mapControl.Center.Y.ToString(CultureInfo.InvariantCulture)));
                    tabRoot.Add(new XAttribute("MapZoomValue", _mapControl.Zoom.Value.ToString(CultureInfo.InvariantCulture)));
                    tabRoot.Add(new XAttribute("MapZoomUnit", _mapControl.Zoom.Unit.ToString(CultureInfo.InvariantCulture)));

                    aParentElement.Add(tabRoot);
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Unable to save MapXtreme layout");
            }
        }

        /// <summary>
        /// Restores what SaveLayout wrote in three independent steps, so a bad filter entry does
        /// not stop the center or zoom from loading. A missing element leaves the map unchanged; a
        /// failed filter step turns the filter off, while a failed center or zoom step keeps the
        /// current value.
        /// </summary>
        public void TryLoadLayout(XContainer aParentElement)
        {
            try
            {
                if (aParentElement != null)
                {
                    XElement tabRoot = aParentElement.Element("MapXtremePlugin");
                    if (tabRoot != null)
                    {
                        try
                        {
                            CenterProperty filterCenter = new CenterProperty();
                            filterCenter.X = double.Parse(tabRoot.Attribute("FilterCenterX").Value, CultureInfo.InvariantCulture);
                            filterCenter.Y = double.Parse(tabRoot.Attribute("FilterCenterY").Value, CultureInfo.InvariantCulture);
                            _mapControl.FilterCenter = filterCenter;
                            _mapControl.IsFilterEnabled = bool.Parse(tabRoot.Attribute("FilterEnabled").Value);
                        }
                        catch
                        {
                            _mapControl.IsFilterEnabled = false;
                        }

                        // The click position is reset before the check mark is set, so the Checked
                        // or Unchecked event this raises reaches CamerasFilter_CheckedChange with
                        // an empty position and cannot move the filter just restored.
                        _mouseClickPos.X = _mouseClickPos.Y = 0;
                        _filterMenuItem.IsChecked = _mapControl.IsFilterEnabled;

                        try
                        {
                            CenterProperty mapCenter = new CenterProperty();
                            mapCenter.X = double.Parse(tabRoot.Attribute("CenterX").Value, CultureInfo.InvariantCulture);
                            mapCenter.Y = double.Parse(tabRoot.Attribute("CenterY").Value, CultureInfo.InvariantCulture);
                            _mapControl.Center = mapCenter;
                        }
                        catch { }

                        try
                        {
                            ZoomProperty mapZoom = new ZoomProperty();
                            mapZoom.Value = double.Parse(tabRoot.Attribute("MapZoomValue").Value, CultureInfo.InvariantCulture);
                            mapZoom.Unit = int.Parse(tabRoot.Attribute("MapZoomUnit").Value, CultureInfo.InvariantCulture);
                            _mapControl.Zoom = mapZoom;
                        }
                        catch { }

                        // Redraws once after all three steps rather than after each.
                        _mapControl.Update();
                    }
                }
            }
            catch
            {
                _log.Info("Unable to load MapXtreme layout: apply default layout");
            }
        }

        public double MaxZoomValue { get; private set; }
        public double MinZoomValue { get; private set; }

        /// <summary>
        /// In on-map mode this closes any open preview, shows the camera's profile node in the
        /// video container and keeps the device in the popup's Tag; the popup itself opens later in
        /// videoContainer_ImageSizeChanged. A camera without a profile node is ignored. Otherwise
        /// the device goes to a video tab through SendCameraToTab.
        /// </summary>
        public void OpenDevice(Device device)
        {
            try
            {
                if (device != null)
                {
                    if (_openVideoOnMap)
                    {
                        this.CloseView();
            
                        IProfileNode node = _info.Profile.CurrentProfile.GetDeviceIdProfileNode(device.DeviceObj.DeviceId);
                        if (node != null)
                        {
                            // The container takes the preview's current size until the image size
                            // arrives and videoContainer_ImageSizeChanged resizes it.
                            _videoContainer.Element.Width = videoPreview.Width;
                            _videoContainer.Element.Height = videoPreview.Height;
                            _videoContainer.ShowView(node.ProfileNodeId);

                            videoPreviewPopup.Tag = device;
                            _deviceInfo.AddDevice(device.DeviceObj, _info);
                        }
                    }
                    else
                    {
                        SendCameraToTab(device);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, string.Format("Unable to open video stream for device {0}", device.DeviceObj.ChannelNumber));
            }
        }

        /// <summary>
        /// Starts a WPF drag that carries the camera's profile node id under
        /// Constants.DragDropProfileNodeId. DoDragDrop blocks until the drag ends, and EndOperation
        /// sits in finally so the helper is released even when the drag throws. Cameras without a
        /// profile node start no drag.
        /// </summary>
        public void DragDropDevice(Device device)
        {
            if (device != null)
            {
                IProfileNode node = _info.Profile.CurrentProfile.GetDeviceIdProfileNode(device.DeviceObj.DeviceId);
                if (node != null)
                {
                    System.Windows.DataObject dataObject = new System.Windows.DataObject(Constants.DragDropProfileNodeId, node.ProfileNodeId);
                    DragDropHelper.BeginOperation();

                    try
                    {
                        DragDrop.DoDragDrop(this, dataObject, DragDropEffects.Copy | DragDropEffects.Move);
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex, string.Format("Unable to drag and drop device {0}", device.DeviceObj.ChannelNumber));
                    }
                    finally
                    {
                        DragDropHelper.EndOperation();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the slider to match a zoom set by the mouse wheel, using the inverted log scale of
        /// scaleSlider_ValueChanged, where higher slider values mean smaller zoom values. For zoom
        /// 1 on a 0 to 100 slider, valueScale is (0 + 1.301) / 5.903 = 0.2204 and the slider goes
        /// to 100 - 22.04 = 77.96. Errors are swallowed and the flag is restored in finally.
        /// </summary>
        public void ZoomChangedMouseWheel(double zoomValue)
        {
            try
            {
                // Suppresses scaleSlider_ValueChanged, so the wheel zoom is not sent back to the
                // map as a slider zoom.
                _raizeZoomChangedEvent = false;
                double valueScale = (Math.Log10(zoomValue) - Math.Log10(this.MinZoomValue)) / (Math.Log10(this.MaxZoomValue) - Math.Log10(this.MinZoomValue));
                scaleSlider.Value = scaleSlider.Maximum - ((valueScale) * (scaleSlider.Maximum - scaleSlider.Minimum) + scaleSlider.Minimum);
            }
            catch { }
            finally
            {
                _raizeZoomChangedEvent = true;
            }
        }

        /// <summary>
        /// The decorator is anchored on the camera's screen position, which shifts while scrolling,
        /// so it is hidden until MapScrollCompleted redraws it.
        /// </summary>
        public void MapScrolling()
        {
            decoratorPath.Segments.Clear();
        }

        /// <summary>
        /// When called off the UI thread it re-posts itself to the dispatcher. The redraw closes
        /// the preview if the camera has no screen position.
        /// </summary>
        public void MapScrollCompleted()
        {
            if (this.Dispatcher.CheckAccess())
                UpdateDecorator();
            else
                this.Dispatcher.BeginInvoke((Action)(() => MapScrollCompleted()));
        }

        #region Private Methods

        /// <summary>
        /// Subscribes to moves of the hosting window once loaded, since Window.GetWindow returns
        /// null while the control is in no window.
        /// </summary>
        private void MapXtreme_Loaded(object sender, RoutedEventArgs e)
        {
            _mainWindow = Window.GetWindow(this);
            if (_mainWindow != null)
            {
                _mainWindow.LocationChanged += MainWindow_LocationChanged;
            }
        }

        /// <summary>
        /// Re-posts itself to the dispatcher when raised off the UI thread. It relabels the context
        /// menu, refreshes the device strings and, while the preview is open, rebuilds that
        /// camera's details table in the new language.
        /// </summary>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
			if (this.Dispatcher.CheckAccess())
			{
				try
				{
					UpdateContextMenu();
					_deviceInfo.UpdateStrings();
					if (videoPreviewPopup.IsOpen)
					{
						Device device = videoPreviewPopup.Tag as Device;
						if (device != null)
						{
							_deviceInfo.SetCameraInfo(device.DeviceObj, cameraDetailsTable);
						}
					}
				}
				catch { }
			}
			else
			{
				this.Dispatcher.BeginInvoke(new EventHandler(OnLanguageChanged), sender, e);
			}
		}

        /// <summary>
        /// Reloads the three map settings on any change; LoadSettings reassigns the map path only
        /// when it differs.
        /// </summary>
        private void OnSettingsChanged(object sender, SettingsChangedEventArgs e)
        {
            this.LoadSettings(true);
        }

        /// <summary>
        /// Clears every camera from the map on the UI thread before a profile change;
        /// OnProfileUpdated adds the new profile's cameras afterwards.
        /// </summary>
        private void OnProfileUpdating(object sender, EventArgs e)
        {
            if (this.Dispatcher.CheckAccess())
            {
                if (_mapControl != null)
                {
                    _mapControl.RemoveAllDevices();
                }
            }
            else
            {
                this.Dispatcher.BeginInvoke(new EventHandler(OnProfileUpdating), sender, e);
            }
        }

        private void OnProfileUpdated(object sender, ProfileEventArgs e)
        {
            UpdateProfile(e.Profile);
        }

        /// <summary>
        /// A right-click records the position in the map control's client pixels for the filter
        /// menu items, then focuses the map and opens the context menu; other buttons are ignored.
        /// </summary>
        private void OnMouseButtonDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    _mouseClickPos.X = e.X;
                    _mouseClickPos.Y = e.Y;
                    _mapControl.Focus();
                    this.ContextMenu.IsOpen = true;
                }
            }
            catch (Exception ex)
            {
                _log.Debug(ex, "Process mouse button down error!");
            }
        }

        /// <summary>
        /// The tag check ties this handler to the view-fields item; its check state is handed to
        /// the map control.
        /// </summary>
        private void DrawViewFields_CheckedChange(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                MenuItem menuItem = (sender as MenuItem);
                if (menuItem.Tag.ToString() == "Draw_view_fields")
                {
                    _mapControl.DrawViewFields = menuItem.IsChecked;
                }
            }
            catch (Exception ex)
            {
                _log.Debug(ex, "Draw view fileds menu item checked change error!");
            }
        }

        /// <summary>
        /// Checking the item centers the filter at the last right-click and unchecking only turns
        /// it off. Both are ignored while the click position is empty (0,0), which keeps the
        /// check-mark change made by TryLoadLayout from moving the restored filter.
        /// </summary>
        private void CamerasFilter_CheckedChange(object sender, RoutedEventArgs e)
        {
            try
            {
                MenuItem menuItem = (sender as MenuItem);
                if (menuItem.Tag.ToString() == "Set_Cameras_Filter" && !_mouseClickPos.IsEmpty)
                {
                    _mapControl.IsFilterEnabled = menuItem.IsChecked;
                    if (_mapControl.IsFilterEnabled)
                    {
                        _mapControl.UpdateFilterPos(_mouseClickPos);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Debug(ex, "Set cameras filter menu item checked change error!");
            }
        }

        /// <summary>
        /// Recenters the filter at the last right-click, but only while the filter item is checked.
        /// </summary>
        private void MoveFilter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MenuItem menuItem = (sender as MenuItem);
                if (menuItem.Tag.ToString() == "Move_Filter_Here" && (_filterMenuItem.IsChecked))
                {
                    _mapControl.UpdateFilterPos(_mouseClickPos);
                }
            }
            catch (Exception ex)
            {
                _log.Debug(ex, "Move cameras filter menu item click error!");
            }
        }

        /// <summary>
        /// A WPF popup does not follow its owner window, so the preview is closed when the main
        /// window moves.
        /// </summary>
        private void MainWindow_LocationChanged(object sender, EventArgs e)
        {
            videoPreviewPopup.IsOpen = false;
        }

        /// <summary>
        /// Forwards presses anywhere on the popup to the thumb, so the whole preview can be
        /// dragged.
        /// </summary>
        private void videoPreviewPopup_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            thumb.RaiseEvent(e);
        }

        /// <summary>
        /// MoveDecorator keeps each drag step inside the map area.
        /// </summary>
        private void thumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            MoveDecorator(e.HorizontalChange, e.VerticalChange);
        }

        private void videoPreviewClose_Click(object sender, RoutedEventArgs e)
        {
            CloseView();
        }

        /// <summary>
        /// The preview is closed after forwarding, and also when no device is stored.
        /// </summary>
        private void videoPreviewSendToTab_Click(object sender, RoutedEventArgs e)
        {
            Device device = videoPreviewPopup.Tag as Device;
            if (device != null)
                SendCameraToTab(device);

            CloseView();
        }

        /// <summary>
        /// Turns the slider position into a zoom on a log scale between MinZoomValue and
        /// MaxZoomValue, with the slider inverted. On a 0 to 100 slider, 100 gives valueScale 0 and
        /// zoom 10^-1.301 = 0.05, while 0 gives valueScale 1 and zoom 40000. The decorator is
        /// cleared first because a zoom change moves the camera's screen position.
        /// </summary>
        private void scaleSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (videoPreviewPopup != null)
            {
                decoratorPath.Segments.Clear();
            }

            // Skipped while ZoomChangedMouseWheel sets the slider, since the map already has that
            // zoom.
            if (_raizeZoomChangedEvent && _mapControl != null)
            {
                double valueScale = (scaleSlider.Maximum - (e.NewValue - scaleSlider.Minimum)) / (scaleSlider.Maximum - scaleSlider.Minimum);
                double zoomValue = (Math.Log10(MaxZoomValue) - Math.Log10(MinZoomValue)) * valueScale + Math.Log10(MinZoomValue);
                double valueNumeric = Math.Pow(10, zoomValue);
                _mapControl.ZoomChangedSlider(valueNumeric);
            }
        }

        /// <summary>
        /// Keeps the resized preview inside the map; if clamping did not move it, MoveDecorator has
        /// not redrawn the decorator, so it is redrawn here.
        /// </summary>
        private void gridVideoPreview_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!MoveDecorator(0, 0))
            {
                this.UpdateDecorator();
            }
        }

        /// <summary>
        /// The first video tab is taken unless a selected video tab follows it. With tabs [Video A,
        /// Events, Video B selected] it returns B, and with no video tab a new one is added through
        /// the control service.
        /// </summary>
        private TabInfo GetVideoTab(WindowInfo window)
        {
            TabInfo videoTab = null;
            foreach (var tab in window.TabList)
            {
                if (tab.TabType == TabContentType.Video)
                {
                    if (videoTab == null || tab.IsSelected)
                        videoTab = tab;
                }
            }

            if (videoTab == null)
                videoTab = _controlService.AddVideoTab(window.WindowId);

            return videoTab;
        }

        /// <summary>
        /// Uses the first window the control service reports, adds the camera's node as a view to
        /// the chosen video tab, then selects that tab and starts forward, normal-speed playback of
        /// all frames. No view is added when the camera has no profile node, and the tab is
        /// selected only when a view list comes back.
        /// </summary>
        private void SendCameraToTab(Device device)
        {
            WindowInfo window = _controlService.GetWindowInfos().ElementAt(0);
            TabInfo tab = this.GetVideoTab(window);

            IProfileNode node = _info.Profile.CurrentProfile.GetDeviceIdProfileNode(device.DeviceObj.DeviceId);
            if (node != null)
            {
                List<string> profileNodeIds = new List<string>();
                profileNodeIds.Add(node.ProfileNodeId);
                IList<ViewInfo> views = _controlService.AddViewList(window.WindowId, tab.TabId, profileNodeIds);

                if (views != null)
                {
                    _controlService.SelectTab(window.WindowId,  tab.TabId);
                    _controlService.PlaybackProperties(window.WindowId, tab.TabId, true, PlayDirection.Forward, PlaySpeed.Normal, PlayShowRate.AllFrames);
                }
            }
        }

        /// <summary>
        /// Walks every root node on the UI thread, re-posting itself from other threads; a null
        /// profile is ignored and failures are logged at debug level.
        /// </summary>
        private void UpdateProfile(IProfile aProfile)
        {
            if (aProfile == null)
            {
                return;
            }

            if (this.Dispatcher.CheckAccess())
            {
                try
                {
                    foreach (IProfileNode node in aProfile.Nodes)
                    {
                        SetCameras(node);
                    }
                }
                catch (Exception ex)
                {
                    _log.Debug(ex, "Unable to save profile info!");
                }
            }
            else
            {
                this.Dispatcher.BeginInvoke((Action<IProfile>)UpdateProfile, aProfile);
            }
        }

        /// <summary>
        /// Depth-first walk: every camera node gets a status-change subscription, even when
        /// removed, so a later Neutral status can add it, but only cameras not marked Removed go on
        /// the map now.
        /// </summary>
        private void SetCameras(IProfileNode aNode)
        {
            IProfileNodeCamera camera = aNode as IProfileNodeCamera;
            if (camera != null)
            {
                camera.Device.DeviceStatusChanged += this.OnDeviceStatusChanged;
                if (camera.Device.Status != DeviceCameraStatus.Removed)
                    _mapControl.AddDevice(camera.Device);
            }

            foreach (IProfileNode child in aNode.Children)
            {
                SetCameras(child);
            }
        }

        /// <summary>
        /// Reads the map path, filter radius and double-click action from the settings service;
        /// with false it does nothing. A failing setting is logged and skips the ones after it, and
        /// the map is invalidated only when all three succeed.
        /// </summary>
        private void LoadSettings(bool aLoadFromHost)
        {
            if (aLoadFromHost == true)
            {
                _settings = _info.SettingsService.LoadSettings();

                try
                {
                    string newMapPath = _settings.GetStringRangeSetting("MapXtreme_MapPath").Value;
                    // Assigned only when changed, so a settings refresh does not set the same map
                    // path again.
                    if (newMapPath != _mapControl.MapPath)
                    {
                        _mapControl.MapPath = newMapPath;
                    }

                    int newRadius = _settings.GetIntSetting("MapXtreme_FilterRadius").Value;
                    if (newRadius > ConstMaxFilterRadius)
                    {
                        newRadius = ConstMaxFilterRadius;
                    }
                    _mapControl.FilterRadius = newRadius;

                    string action = _settings.GetStringRangeSetting("MapXtreme_DoubleClickAction").Value;
                    // Any value other than MapXtreme_OpenOnMap makes opened cameras go to a video
                    // tab.
                    _openVideoOnMap = (action == "MapXtreme_OpenOnMap");

                    _mapControl.Invalidate();
                }
                catch (Exception ex)
                {
                    _log.Debug(ex, "Unable to process settings for MapXtreme");
                }
            }
        }

        /// <summary>
        /// Keeps the map in step with camera status: Removed unsubscribes and drops the camera from
        /// the map and from _deviceInfo, Neutral adds it, and other statuses change nothing.
        /// Cameras with channel number 0 or below are ignored.
        /// </summary>
        private void OnDeviceStatusChanged(object sender, DeviceCameraStatusEventArgs e)
        {
            try
            {
                IDeviceCamera camera = sender as IDeviceCamera;
                if (camera != null && camera.ChannelNumber > 0)
                {
                    if (e.Status == DeviceCameraStatus.Removed)
                    {
                        camera.DeviceStatusChanged -= this.OnDeviceStatusChanged;
                        _mapControl.RemoveDevice(camera);
                        _deviceInfo.RemoveDevice(camera);
                    }
                    else
                    {
                        if (e.Status == DeviceCameraStatus.Neutral)
                            _mapControl.AddDevice(camera);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Debug(ex, "Process device status changed error!");
            }
        }

        /// <summary>
        /// Relabels the menu items by their tags; items with other tags keep their text.
        /// </summary>
        private void UpdateContextMenu()
        {
            foreach (MenuItem item in this.ContextMenu.Items)
            {
                string tag = item.Tag.ToString();
                if (tag == "Draw_view_fields")
                {
                    item.Header = _host.Language.GetString("MapXtreme_DrawViewFields");
                }
                else if (tag == "Set_Cameras_Filter")
                {
                    item.Header = _host.Language.GetString("MapXtreme_SetCamerasFilter");
                }
                else if (tag == "Move_Filter_Here")
                {
                    item.Header = _host.Language.GetString("MapXtreme_MoveFilterHere");
                }
            }
        }

        /// <summary>
        /// Builds the right-click menu with three items identified by tag strings that the handlers
        /// and UpdateContextMenu compare against, so the tags must match those checks. The
        /// view-fields item starts from the map's current setting, the filter item starts unchecked
        /// and the move item reacts to plain clicks.
        /// </summary>
        private void CreateContextMenu()
        {
            this.ContextMenu = new ActiproSoftware.Windows.Controls.Ribbon.Controls.ContextMenu();

            MenuItem item = new MenuItem();
            item.Header = _host.Language.GetString("MapXtreme_DrawViewFields");
            item.Tag = "Draw_view_fields";
            item.IsCheckable = true;
            item.IsChecked = _mapControl.DrawViewFields;
            item.Checked += DrawViewFields_CheckedChange;
            item.Unchecked += DrawViewFields_CheckedChange;
            this.ContextMenu.Items.Add(item);

            _filterMenuItem.Header = _host.Language.GetString("MapXtreme_SetCamerasFilter");
            _filterMenuItem.Tag = "Set_Cameras_Filter";
            _filterMenuItem.IsCheckable = true;
            _filterMenuItem.IsChecked = false;
            _filterMenuItem.Checked += CamerasFilter_CheckedChange;
            _filterMenuItem.Unchecked += CamerasFilter_CheckedChange;
            this.ContextMenu.Items.Add(_filterMenuItem);

            MenuItem moveFilter = new MenuItem();
            moveFilter.Header = _host.Language.GetString("MapXtreme_MoveFilterHere");
            moveFilter.Tag = "Move_Filter_Here";
            moveFilter.IsCheckable = false;
            moveFilter.Click += MoveFilter_Click;
            this.ContextMenu.Items.Add(moveFilter);

            this.ContextMenu.IsOpen = false;
        }

        /// <summary>
        /// Hides the popup, clears its stored device so later handlers find none, and closes every
        /// view in the container; errors are swallowed so callers such as OpenDevice always go on.
        /// </summary>
        private void CloseView()
        {
            try
            {
                if (videoPreviewPopup != null)
                {
                    videoPreviewPopup.IsOpen = false;
                    videoPreviewPopup.Tag = null;
                }

                if (_videoContainer != null)
                {
                    foreach (var viewId in _videoContainer.ViewIdList)
                    {
                        _videoContainer.CloseView(viewId);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the preview once the stream reports its image size and the camera has a screen
        /// position. The preview is 320 plus 2 pixels wide and its height follows the image ratio:
        /// 1280 by 720 gives 0.5625 and a height of 320 × 0.5625 + 2 = 182. The decorator canvas
        /// takes the map's size so the path can reach any camera.
        /// </summary>
        private void videoContainer_ImageSizeChanged(object sender, GenericEventArgs<string, Size> e)
        {
            try
            {
                Device device = videoPreviewPopup.Tag as Device;
                if (device != null)
                {
                    PointF? menuPoint = _mapControl.GetCameraScreenPos(device);
                    if (menuPoint != null)
                    {
                        double dRatio = e.Value2.Height / e.Value2.Width;
                        // For these widths combined with these heights the height is doubled
                        // before the ratio is taken, so 720 by 288 gives 576 / 720 = 0.8 and a
                        // preview height of 258.
                        if (e.Value2.Width == 720 || e.Value2.Width == 704)
                        {
                            if (e.Value2.Height == 240 || e.Value2.Height == 288)
                            {
                                dRatio = e.Value2.Height * 2 / e.Value2.Width;
                            }
                        }

                        _videoContainer.Element.Width = PreviewSize.Width + 2;
                        _videoContainer.Element.Height = (PreviewSize.Width * dRatio) + 2;
                        videoPreview.Width = _videoContainer.Element.Width;
                        videoPreview.Height = _videoContainer.Element.Height;
                        videoPreviewDecorator.Width = _mapControl.Width;
                        videoPreviewDecorator.Height = _mapControl.Height;
                        cameraName.Text = device.DeviceObj.Name;

                        cameraDetailsExpander.Width = _videoContainer.Element.Width;
                        _deviceInfo.SetCameraInfo(device.DeviceObj, cameraDetailsTable);

                        videoPreviewPopup.IsOpen = true;

                        UpdateDecorator(menuPoint.Value);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws a path from the camera's screen point to two points on the bottom edge of the
        /// preview, at one third and two thirds of its width. With the preview at left 100, top 50,
        /// 300 wide and 240 high, the base points are (200, 290) and (300, 290). The segments are
        /// added unstroked.
        /// </summary>
        private void UpdateDecorator(PointF point)
        {
            try
            {
                Point pBase1 = new Point(0, 0);
                Point pBase2 = new Point(0, 0);

                pBase1.X = Canvas.GetLeft(gridVideoPreview) + gridVideoPreview.ActualWidth / 3.0;
                pBase2.X = pBase1.X + gridVideoPreview.ActualWidth / 3.0;
                pBase1.Y = pBase2.Y = Canvas.GetTop(gridVideoPreview) + gridVideoPreview.ActualHeight;

                decoratorPath.Segments.Clear();
                decoratorPath.StartPoint = new Point(point.X, point.Y);
                decoratorPath.Segments.Add(new LineSegment(pBase1, false));
                decoratorPath.Segments.Add(new LineSegment(pBase2, false));
            }
            catch { }
        }

        /// <summary>
        /// Redraws for the device in the popup's Tag; when there is none, when the camera has no
        /// screen position or when anything throws, the preview is closed instead.
        /// </summary>
        private void UpdateDecorator()
        {
            try
            {
                Device device = videoPreviewPopup.Tag as Device;
                if (device != null)
                {
                    PointF? menuPoint = _mapControl.GetCameraScreenPos(device);
                    if (menuPoint != null)
                    {
                        this.UpdateDecorator(menuPoint.Value);
                        return;
                    }
                }
            }
            catch { }

            this.CloseView();
        }

        /// <summary>
        /// Shifts the preview by the offset, clamped to the map's width and height, and reports
        /// whether it moved; only then is the decorator redrawn. With the map 800 wide and a
        /// 322-wide preview at left 500, a move of +100 gives 600, clamped to 478, so it moves and
        /// returns true. A zero offset moves only a preview that sticks out.
        /// </summary>
        private bool MoveDecorator(double x, double y)
        {
            bool bRanslated = false;

            try
            {
                double currentLeft = Canvas.GetLeft(gridVideoPreview);
                double currentTop = Canvas.GetTop(gridVideoPreview);

                double newLeft = currentLeft + x;
                double newTop = currentTop + y;

                if (newLeft < 0)
                {
                    newLeft = 0;
                }

                if (newLeft + gridVideoPreview.ActualWidth > _mapControl.Width)
                {
                    newLeft = _mapControl.Width - gridVideoPreview.ActualWidth;
                }

                if (newTop < 0)
                {
                    newTop = 0;
                }

                if (newTop + gridVideoPreview.ActualHeight > _mapControl.Height)
                {
                    newTop = _mapControl.Height - gridVideoPreview.ActualHeight;
                }

                if (newLeft != currentLeft)
                {
                    Canvas.SetLeft(gridVideoPreview, newLeft);
                    bRanslated = true;
                }

                if (newTop != currentTop)
                {
                    Canvas.SetTop(gridVideoPreview, newTop);
                    bRanslated = true;
                }

                if (bRanslated)
                {
                    this.UpdateDecorator();
                }
            }
            catch { }

            return bRanslated;
        }

        #endregion

        #region IDisposable methods

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the map control is released here; the flag is set either way, so a later call does
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (_alreadyDisposed)
            {
                return;
            }

            if (isDisposing)
            {
                if (_mapControl != null)
                {
                    _mapControl.Dispose();
                    _mapControl = null;
                }
            }

            _alreadyDisposed = true;
        }

        #endregion

        private void decoratorPath_Changed(object sender, EventArgs e)
        {

        }
    }
}
