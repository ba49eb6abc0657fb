/*
 * Hosts one document's content, either WPF elements or a native window host, inside a WPF user
 * control, and keeps keyboard focus in step between WPF, the hosted window and the application
 * core. For view windows it finds the matching map once loaded and shows a time-series playback
 * slider, either pinned in a top or bottom grid or floating in a popup. Map property changes and
 * mouse movement over the native host drive the slider, and Win32 mouse-leave tracking hides the
 * floating popup. A Syncfusion ribbon can sit as the panel's child at index 4, exposed through a
 * lazily built remoting wrapper whose tabs are cleared when the ribbon goes away. Dispose removes
 * the ribbon, unhooks the subscriptions, disposes the slider and content and drops the panel
 * references.
 */
using TeltaTro.Controls;
using TeltaTro.Types.Controls;
using TeltaTro.Types.Data;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Interaction logic for DocumentWindowContainer.xaml
    /// </summary>    
    internal partial class DocumentWindowContainer : UserControl, IDisposable
    {

        #region Events

        #endregion Events

        #region Properties

        /// <summary>
        /// Identifier the core uses for this window; it is used for the map lookup and for the
        /// focus and active-window calls.
        /// </summary>
        public int WindowId
        {
            get;
            private set;
        }

        public TeltaTro.Types.WindowType WinType
        {
            get;
            private set;
        }

        public bool IsNativeWindow
        {
            get;
            private set;
        }

        /// <summary>
        /// When true and the content is not native, gaining focus makes this window the core's
        /// front document and active window.
        /// </summary>
        public bool IsReparentedWindow
        {
            get;
            private set;
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Behind is stored for the first SetFocusToContent, which runs on Loaded. Only non-native
        /// content is made focusable here.
        /// </summary>
        public DocumentWindowContainer(FrameworkElement content,
            int winid,
            TeltaTro.Types.WindowType winType,
            bool isNativeWindow,
            bool behind,
            bool isReparented)
        {
            Behind = behind;
            InitializeComponent();
            if (!isNativeWindow)
            {
                content.Focusable = true;
            }

            GotFocus += DocumentWindowContainer_GotFocus;
            LostFocus += DocumentWindowContainer_LostFocus;
            DocumentContent = content;
            IsNativeWindow = isNativeWindow;
            IsReparentedWindow = isReparented;
            WindowId = winid;
            WinType = winType;
            Loaded += DocumentWindowContainer_Loaded;
        }

        /// <summary>
        /// Records that WPF focus left this container, so the next GotFocus for native content
        /// moves keyboard focus back once.
        /// </summary>
        private void DocumentWindowContainer_LostFocus(object sender, RoutedEventArgs e)
        {
            _isPendingWpfFocus = true;
        }

        /// <summary>
        /// For native content, the host is told to focus its window, and WPF keyboard focus moves
        /// to the content only when it is elsewhere and a loss was recorded. Marking the event
        /// handled stops it from bubbling further. For reparented WPF content, the core, if it
        /// exists, is told this window is its front document and active window.
        /// </summary>
        private void DocumentWindowContainer_GotFocus(object sender, RoutedEventArgs e)
        {
            if (IsNativeWindow)
            {
                if (DocumentContent is TeltaTro.Types.IXvtHwndHost)
                {
                    (DocumentContent as TeltaTro.Types.IXvtHwndHost).SetFocusToContent();
                }
                if (!object.Equals(Keyboard.FocusedElement, DocumentContent) && _isPendingWpfFocus)
                {
                    Keyboard.Focus(DocumentContent);
                    _isPendingWpfFocus = false;
                }
                e.Handled = true;
            }
            else if (IsReparentedWindow)
            {
                //Make this document window core's active window if it is a floating reparented window
                //for e.g a Frame convert to floating window
                if (TeltaTro.Types.TeltaTroInternal._teltaTro != null)
                {
                    TeltaTro.Types.TeltaTroInternal._teltaTro.Controller.SetCoreFrontDocumentWindow(WindowId, (int)WinType);
                    TeltaTro.Types.TeltaTroInternal._teltaTro.Controller.SetCoreActiveWindow(WindowId);
                }
            }
        }

        #endregion Constructor

        #region Destructor

        ~DocumentWindowContainer()
        {
            Dispose(false);
        }

        #endregion Destructor

        #region Public Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Runs only once. RemoveRibbon gets false so the ribbon wrapper's tabs are cleared and it
        /// is disconnected before Dispose returns, not on a later dispatcher pass.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    try
                    {
                        RemoveRibbon(false);
                    }
                    finally
                    {


                        // Reached even if RemoveRibbon throws. For view windows, the host and map
                        // handlers added by ListenToMapEvents or ShowSlider are removed and the
                        // slider is torn down before the content itself is disposed.
                        if (WinType == TeltaTro.Types.WindowType.ViewWindow)
                        {
                            var hostWnd = DocumentContent as TeltaTro.Types.IXvtHwndHost;
                            if (hostWnd != null)
                            {
                                hostWnd.MouseMove -= Host_MouseMove;
                                hostWnd.MouseLeave -= Host_MouseLeave;
                                hostWnd.WindowPosChanged -= Host_WindowPosChanged;
                            }

                            if (_map != null)
                            {
                                _map.PropertyChanged -= map_PropertyChanged;
                            }

                            RemoveSliderControl();
                        }
                        if (DocumentContent is IDisposable)
                        {
                            (DocumentContent as IDisposable).Dispose();
                        }
                        GotFocus -= DocumentWindowContainer_GotFocus;
                        LostFocus -= DocumentWindowContainer_LostFocus;
                        Loaded -= DocumentWindowContainer_Loaded;
                    }
                    _application = null;

                    // Clearing Content detaches the hosted element from the panel before the panel
                    // references are dropped.
                    DocumentWindowContentPanel.Content = null;

                    DocumentWindowContentPanel = null;
                    DocumentPanel = null;
                    _map = null;
                }

                _disposed = true;
            }
        }

        #endregion Protected Methods

        #region Private Members

        /// <summary>
        /// When true, the next SetFocusToContent leaves focus where it is; that call then resets it
        /// to false.
        /// </summary>
        protected bool Behind;
        /// <summary>
        /// Set on LostFocus and cleared once GotFocus has moved WPF focus back to native content.
        /// </summary>
        private bool _isPendingWpfFocus;
        private bool _disposed;
        /// <summary>
        /// Map shown in this window, found by WindowId; null until ListenToMapEvents or ShowSlider
        /// finds one.
        /// </summary>
        private TeltaTro.Types.Data.Map _map;
        private TeltaTro.Types.ITeltaTroApplication _application;

        private TimeSeriesSliderControl _sliderControl;
        /// <summary>
        /// True while PrintTimeSlider runs; ShowSlider and RemoveSliderControl then return at once,
        /// so the slider stays in place for printing.
        /// </summary>
        private bool _printingSlider;

        /// <summary>
        /// Win32 TME_LEAVE flag, asking TrackMouseEvent for a mouse-leave notification.
        /// </summary>
        private const int TME_LEAVE = 2;
        /// <summary>
        /// Blocks repeat TrackMouseEvent requests until Host_MouseLeave clears it, after which the
        /// next mouse move arms tracking again.
        /// </summary>
        private bool _bMouseLeaveRequestDone;
        /// <summary>
        /// Remoting wrapper for the current ribbon, created on the first read of _floatRibbon and
        /// released by RemoveRibbon.
        /// </summary>
        private TeltaTro.Types.TeltaTroRibbon _ribbon;
        #endregion Private Members

        #region Event Handlers
        /// <summary>
        /// Focus is set first, then map events are hooked. PrintTimeSlider also calls this handler
        /// with null arguments to find the map.
        /// </summary>
        private void DocumentWindowContainer_Loaded(object sender, RoutedEventArgs e)
        {
            SetFocusToContent();
            ListenToMapEvents();
        }

        /// <summary>
        /// Applies only to view windows whose content is a native host. The map is looked up now,
        /// so if none is registered under WindowId yet, _map stays null until ShowSlider retries.
        /// </summary>
        internal void ListenToMapEvents()
        {
            if (WinType == TeltaTro.Types.WindowType.ViewWindow)
            {
                var hostWnd = DocumentContent as TeltaTro.Types.IXvtHwndHost;
                if (hostWnd != null)
                {
                    hostWnd.MouseMove += Host_MouseMove;
                    hostWnd.MouseLeave += Host_MouseLeave;
                    hostWnd.WindowPosChanged += Host_WindowPosChanged;
                    _application = TeltaTro.Types.TeltaTroProApplication.ApplicationInstance;
                    _map = TeltaTro.Types.TeltaTroProApplication.ApplicationInstance.Maps.GetMapByWindowId(WindowId) as Map;
                    if(_map != null)
                    {
                        _map.PropertyChanged += map_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// PlacedBottom closes the popup first, because ShowSlider sets Placement and
        /// VerticalOffset only when it opens the popup. The other layout names just re-run
        /// ShowSlider, and PlaybackPlaying only refreshes the slider's play/pause display.
        /// </summary>
        private void map_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e != null)
            {
                if (e.PropertyName == "PlaybackSliderPoppedOut")
                {
                    ShowSlider();
                }
                else if (e.PropertyName == "PlaybackSliderPlacedBottom")
                {
                    SliderPopup.IsOpen = false;
                    ShowSlider();
                }
                else if (e.PropertyName == "PlaybackSliderPinned")
                {
                    ShowSlider();
                }
                else if (e.PropertyName == "PlaybackPlaying")
                {
                    if (_sliderControl != null)
                    {
                        _sliderControl.RefreshPlayPause();
                    }
                }
            }
        }

        /// <summary>
        /// A pinned slider takes the full width and a floating one 20 less; with ActualWidth 800
        /// that is 800 or 780.
        /// </summary>
        private void Host_WindowPosChanged(object sender, Rect e)
        {
            if(_sliderControl != null && _map != null)
                _sliderControl.Width = _map.PlaybackSliderPinned ? this.ActualWidth : this.ActualWidth - 20;
        }

        /// <summary>
        /// A floating popup closes unless the pointer moved into the popup itself; a pinned slider
        /// stays. Clearing the flag lets the next ShowSlider request leave tracking again.
        /// </summary>
        private void Host_MouseLeave(object sender, EventArgs e)
        {
            if (_map != null && !_map.PlaybackSliderPinned && !SliderPopup.IsMouseOver)
            {
                SliderPopup.IsOpen = false;
            }
            _bMouseLeaveRequestDone = false;
        }

        /// <summary>
        /// Every mouse move over the host re-runs the slider layout, which also arms leave
        /// tracking.
        /// </summary>
        private void Host_MouseMove(object sender, EventArgs e)
        {
            ShowSlider();
        }
        #endregion Event Handlers


        #region Private Methods
        /// <summary>
        /// Shows the slider only when the map is popped out, time-enabled and has at least one time
        /// period; otherwise the slider is removed. The slider moves between the top grid, bottom
        /// grid and popup grid, and each time it leaves its old parent before joining the new one,
        /// since a WPF element can have only one parent. bRequestMouseLeave is false when printing,
        /// where no leave tracking is wanted.
        /// </summary>
        private void ShowSlider(bool bRequestMouseLeave = true)
        {
            if (_printingSlider)
                return;

            // Retries the map lookup when Loaded did not find one, and hooks PropertyChanged the
            // first time a map is found.
            if (_map == null)
            {
                _map = TeltaTro.Types.TeltaTroProApplication.ApplicationInstance.Maps.GetMapByWindowId(WindowId) as Map;
                if (_map != null)
                {
                    _map.PropertyChanged += map_PropertyChanged;
                }
            }

            if (_map != null && _map.PlaybackSliderPoppedOut && _map.TimeEnabled && _map.TimePeriodCount > 0)
            {
                if (_sliderControl == null)
                {
                    // Built only when absent; RemoveSliderControl nulls the field, so the next
                    // show builds a fresh one.
                    _sliderControl = new TimeSeriesSliderControl(double.NaN, _map, _application);
                    _sliderControl.Refresh(null);
                }
                if(_sliderControl != null)
                {
                    // Pinned: the popup is closed and the slider sits in the top or bottom grid,
                    // as PlaybackSliderPlacedBottom selects, with the other grid collapsed.
                    if (_map.PlaybackSliderPinned)
                    {
                        if (SliderPopup.IsOpen)
                        {
                            SliderPopup.IsOpen = false;
                        }
                        if (SliderPopupGrid.Children.Contains(_sliderControl))
                        {
                            SliderPopupGrid.Children.Remove(_sliderControl);
                        }

                        if (_map.PlaybackSliderPlacedBottom)
                        {
                            if (SliderGridTop.Children.Contains(_sliderControl))
                            {
                                SliderGridTop.Children.Remove(_sliderControl);
                            }
                            if (SliderGridTop.Visibility == Visibility.Visible)
                            {
                                SliderGridTop.Visibility = Visibility.Collapsed;
                            }
                            if (!SliderGridBottom.Children.Contains(_sliderControl))
                            {
                                SliderGridBottom.Children.Add(_sliderControl);
                            }
                            if (SliderGridBottom.Visibility != Visibility.Visible)
                            {
                                SliderGridBottom.Visibility = Visibility.Visible;
                            }
                        }
                        else
                        {
                            if (SliderGridBottom.Children.Contains(_sliderControl))
                            {
                                SliderGridBottom.Children.Remove(_sliderControl);
                            }
                            if (SliderGridBottom.Visibility == Visibility.Visible)
                            {
                                SliderGridBottom.Visibility = Visibility.Collapsed;
                            }
                            if (!SliderGridTop.Children.Contains(_sliderControl))
                            {
                                SliderGridTop.Children.Add(_sliderControl);
                            }
                            if (SliderGridTop.Visibility != Visibility.Visible)
                            {
                                SliderGridTop.Visibility = Visibility.Visible;
                            }
                        }
                    }
                    else
                    {
                        // Floating: the slider leaves whichever grid holds it, both grids
                        // collapse, and it moves into the popup grid.
                        if (SliderGridBottom.Children.Contains(_sliderControl))
                        {
                            SliderGridBottom.Children.Remove(_sliderControl);
                        }
                        else if (SliderGridTop.Children.Contains(_sliderControl))
                        {
                            SliderGridTop.Children.Remove(_sliderControl);
                        }
                        if (SliderGridBottom.Visibility == Visibility.Visible)
                        {
                            SliderGridBottom.Visibility = Visibility.Collapsed;
                        }
                        if (SliderGridTop.Visibility == Visibility.Visible)
                        {
                            SliderGridTop.Visibility = Visibility.Collapsed;
                        }
                        if (!SliderPopupGrid.Children.Contains(_sliderControl))
                        {
                            SliderPopupGrid.Children.Add(_sliderControl);
                        }
                        // Placement and offset are set only while the popup is closed, just before
                        // opening it; a bottom placement is shifted 80 units up and a top
                        // placement 80 units down.
                        if(!SliderPopup.IsOpen)
                        {
                            if (_map.PlaybackSliderPlacedBottom)
                            {
                                SliderPopup.Placement = PlacementMode.Bottom;
                                SliderPopup.VerticalOffset = -80;
                            }
                            else
                            {
                                SliderPopup.Placement = PlacementMode.Top;
                                SliderPopup.VerticalOffset = 80;
                            }
                            SliderPopup.IsOpen = true;
                        }
                    }
                }
         
                if (bRequestMouseLeave)
                {
                    // The content is cast to the native host here, and the leave request targets
                    // its window handle.
                    RequestMouseLeaveNotification(((TeltaTro.Types.IXvtHwndHost)DocumentContent).Hwnd);
                }
            }
            else
            {
                // Also reached when time is disabled or the map has no periods, for example
                // TimePeriodCount 0.
                RemoveSliderControl();
            }
        }

        /// <summary>
        /// Drops only a floating slider; a pinned slider stays.
        /// </summary>
        internal void CloseSliderIfFloating()
        {
            if (_map != null && !_map.PlaybackSliderPinned)
            {
                RemoveSliderControl();
            }
        }

        /// <summary>
        /// Skipped while printing. Closes the popup, collapses both grids, detaches the slider from
        /// whichever panel holds it, disposes it if it is IDisposable and nulls the field.
        /// </summary>
        private void RemoveSliderControl()
        {
            if (_printingSlider)
                return;
            if(SliderPopup.IsOpen)
            {
                SliderPopup.IsOpen = false;
            }

            if (SliderGridBottom.Visibility == Visibility.Visible)
            {
                SliderGridBottom.Visibility = Visibility.Collapsed;
            }
            if (SliderGridTop.Visibility == Visibility.Visible)
            {
                SliderGridTop.Visibility = Visibility.Collapsed;
            }
            if (_sliderControl != null)
            {
                if (SliderPopupGrid.Children.Contains(_sliderControl))
                {
                    SliderPopupGrid.Children.Remove(_sliderControl);
                }
                else if (SliderGridBottom.Children.Contains(_sliderControl))
                {
                    SliderGridBottom.Children.Remove(_sliderControl);
                }
                else if (SliderGridTop.Children.Contains(_sliderControl))
                {
                    SliderGridTop.Children.Remove(_sliderControl);
                }
                (_sliderControl as IDisposable)?.Dispose();
            }
            _sliderControl = null;
        }

        /// <summary>
        /// If no slider exists, the map is found through the Loaded handler when needed, and
        /// ShowSlider builds the slider without leave tracking. _printingSlider then freezes the
        /// layout, and a floating popup is opened for the print. The finally block clears the flag
        /// and closes a floating popup even if printing throws.
        /// </summary>
        public void PrintTimeSlider(double hRes, double vRes, string path, ImageFormat imageFormat)
        {
            try
            {
                if (_sliderControl == null)
                {
                    if (_map == null)
                    {
                        DocumentWindowContainer_Loaded(null, null);
                    }
                    ShowSlider(false);
                }
                if (_sliderControl != null)
                {
                    _printingSlider = true;
                    if(_map != null && !_map.PlaybackSliderPinned)
                        SliderPopup.IsOpen = true;
                    _sliderControl.PrintTimeSlider(hRes, vRes, path, imageFormat);
                }
            }
            finally
            {
                _printingSlider = false;
                if (_map != null && !_map.PlaybackSliderPinned)
                    SliderPopup.IsOpen = false;
            }
        }

        /// <summary>
        /// Mirrors the Win32 TRACKMOUSEEVENT layout; cbSize must hold the structure's size.
        /// </summary>
        private struct TRACKMOUSEEVENT
        {
            public uint cbSize;
            public uint dwFlags;
            public IntPtr hwndTrack;
            public uint dwHoverTime;
        }

        [DllImport("user32.dll", EntryPoint = "TrackMouseEvent")]
        private static extern bool TrackMouseEvent(out TRACKMOUSEEVENT tme);

        /// <summary>
        /// Skips the call while a request is already outstanding. dwHoverTime has no effect with
        /// TME_LEAVE alone.
        /// </summary>
        private void RequestMouseLeaveNotification(IntPtr hwndHost)
        {
            if (_bMouseLeaveRequestDone)
                return;
            TRACKMOUSEEVENT tme = new TRACKMOUSEEVENT();
            tme.cbSize = (uint)Marshal.SizeOf(typeof(TRACKMOUSEEVENT));
            tme.dwFlags = TME_LEAVE;
            tme.hwndTrack = hwndHost;
            tme.dwHoverTime = 0;
            TrackMouseEvent(out tme);
            _bMouseLeaveRequestDone = true;
        }

        #endregion Private Methods

        #region Internal Methods

        /// <summary>
        /// For WPF content, the panel is made non-focusable so focus lands on the content and not
        /// its wrapper. Unless Behind was set, native content gets WPF focus, with this container
        /// recorded as its focus scope's focused element, and the host is asked to focus its
        /// window. The core is then told this window has focus. Behind affects one call only.
        /// </summary>
        public void SetFocusToContent()
        {
            if (!IsNativeWindow && DocumentWindowContentPanel != null)
            {
                DocumentWindowContentPanel.Focusable = false;
            }
            if (!Behind)
            {
                if (IsNativeWindow && !object.Equals(Keyboard.FocusedElement, DocumentContent))
                {
                    FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), this);
                    Keyboard.Focus(DocumentContent);
                    if (DocumentContent is TeltaTro.Types.IXvtHwndHost)
                    {
                        (DocumentContent as TeltaTro.Types.IXvtHwndHost).SetFocusToContent();
                    }
                }
                if (TeltaTro.Types.TeltaTroInternal._teltaTro != null)
                {
                    TeltaTro.Types.TeltaTroInternal._teltaTro.SendFocusMessageForWpfWindow(WindowId, true);
                }
            }

            Behind = false;
        }

        /// <summary>
        /// The getter returns null when the panel's content is not a UIElement. A null set is
        /// ignored, so the content cannot be cleared through this property.
        /// </summary>
        public UIElement DocumentContent
        {
            get { return DocumentWindowContentPanel.Content as UIElement; }
            set
            {
                if (value == null)
                    return;
                DocumentWindowContentPanel.Content = value;
            }
        }

        /// <summary>
        /// Null ribbons are ignored. Any existing ribbon is removed first, with its wrapper cleanup
        /// queued, and the new one is appended; the other ribbon members look for it only at index
        /// 4 of a five-child panel.
        /// </summary>
        internal void AddRibbon(Ribbon ribbon)
        {
            if (ribbon == null)
                return;
            ribbon.TabIndex = 99;
            Grid.SetRow(ribbon, 0);
            RemoveRibbon(true);
            DocumentPanel.Children.Add(ribbon);
            ribbon.AllowAdornerState = false;
            ribbon.Focusable = false;
            ribbon.UpdateLayout();
        }

        /// <summary>
        /// Acts only when the panel has exactly five children. The ribbon's IDisposable items are
        /// disposed before the ribbon itself, and then it is removed from the panel.
        /// </summary>
        internal void RemoveRibbon(bool bAsync = true)
        {
            if (DocumentPanel.Children.Count == 5)
            {
                var ribbon = DocumentPanel.Children[4] as Ribbon;
                if (ribbon != null)
                {
                    //RIBBON CLEANUP
                    foreach (IDisposable disposable in ribbon.Items.OfType<IDisposable>())
                    {
                        disposable.Dispose();
                    }
                    ribbon.Dispose();
                    DocumentPanel.Children.RemoveAt(4);
                }

                // The _ribbon wrapper is released only when a ribbon child was present. The action
                // uses the wrapper captured when it is queued.
                if (_ribbon != null)
                {
                    // The field is cleared before the action runs, so this cleanup never touches a
                    // wrapper made later for a new ribbon.
                    var oldRibbon = _ribbon;
                    _ribbon = null;
                    Action action = () =>
                    {
                        try
                        {
                            // Plain tabs are cleared first, then contextual group tabs. The
                            // finally step empties Tabs and disconnects even if a ClearTab call
                            // throws.
                            foreach (TeltaTro.Types.IRibbonTab tab in oldRibbon.Tabs)
                            {
                                TeltaTro.Types.TeltaTroInternal.ClearTab(tab);
                            }

                            // For contextual tabs clear tab for each tab inside.
                            foreach (TeltaTro.Types.IRibbonContextualTabGroup contextualTabGroup in oldRibbon.ContextualTabGroups)
                            {
                                foreach (TeltaTro.Types.IRibbonTab tab in contextualTabGroup.Tabs)
                                {
                                    TeltaTro.Types.TeltaTroInternal.ClearTab(tab);
                                }
                            }
                        }
                        finally
                        {
                            oldRibbon.Tabs.Clear();
                            // Ends the remoting identity of the wrapper so it can be
                            // collected.
                            System.Runtime.Remoting.RemotingServices.Disconnect(oldRibbon);
                        }
                    };
                    // By default, cleanup runs later at Background priority, after higher-priority
                    // dispatcher work. Dispose passes false to run it at once.
                    if (bAsync)
                    {
                        Dispatcher.InvokeAsync(action.Invoke, DispatcherPriority.Background);
                    }
                    else
                    {
                        action();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the cached wrapper while one exists, so repeated reads give the same object
        /// until RemoveRibbon clears it. Returns null when no ribbon is present.
        /// </summary>
        internal TeltaTro.Types.IRibbon _floatRibbon
        {
            get
            {
                if (DocumentPanel.Children.Count == 5 && DocumentPanel.Children[4] is Ribbon)
                {
                    return _ribbon ?? (_ribbon = new TeltaTro.Types.TeltaTroRibbon(DocumentPanel.Children[4] as Ribbon));
                }
                return null;
            }
        }

        /// <summary>
        /// Fallback heights for a ribbon not yet measured, chosen by whether it has any items.
        /// </summary>
        internal const double _floatingRibbonHeightWithTabs = 126;

        internal const double _floatingRibbonHeightWithoutTabs = 53;

        /// <summary>
        /// Height left for content below the ribbon; with ActualHeight 600 and an unmeasured ribbon
        /// that has items, 600 - 126 = 474.
        /// </summary>
        public double ContentHeight
        {
            get
            {
                return ActualHeight - RibbonHeight;
            }
        }

        /// <summary>
        /// Uses the ribbon's measured ActualHeight once it is positive; 0 when there is no ribbon.
        /// </summary>
        public double RibbonHeight
        {
            get
            {
                if (DocumentPanel.Children.Count == 5 && DocumentPanel.Children[4] is Ribbon)
                {
                    var ribbon = DocumentPanel.Children[4] as Ribbon;
                    var height = ribbon.ActualHeight;
                    if (height <= 0)
                    {
                        // This means that ribbon has not been rendered yet, make an assumption
                        if (ribbon.Items.Count > 0)
                        {
                            return _floatingRibbonHeightWithTabs;
                        }
                        return _floatingRibbonHeightWithoutTabs;
                    }
                    return height;
                }
                return 0;
            }
        }

        /// <summary>
        /// Uses the same five-child, index-4 test as RibbonHeight and _floatRibbon.
        /// </summary>
        public bool HasRibbon
        {
            get
            {
                return DocumentPanel.Children.Count == 5 && DocumentPanel.Children[4] is Ribbon;
            }
        }

        #endregion Internal Methods
    }
}
