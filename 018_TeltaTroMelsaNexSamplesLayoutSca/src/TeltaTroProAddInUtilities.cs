#region Using Statements
using TeltaTro.Types;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Diagnostics;
using System.Windows.Media;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn;
#endregion

// Namespace: TeltaTro.MiPro.Samples.LayoutScaleBarAddIn
namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn
{
    /// <summary>
    /// Summary description for TeltaTroProAddInUtilities.
    /// </summary>
    public class TeltaTroProAddInUtilities
    {
        /// <summary>
        /// Frame types available on a layout window
        /// </summary>
        public enum FrameType
        {
            /// <summary>
            /// An empty frame with nothing in it
            /// </summary>
            Empty,
            /// <summary>
            /// A map frame
            /// </summary>
            Mapper,
            /// <summary>
            /// A browser frame
            /// </summary>
            Browser,
            /// <summary>
            /// A legend frame
            /// </summary>
            Legend,
            /// <summary>
            /// A frame with text in it
            /// </summary>
            Text,
            /// <summary>
            /// A shape frame (like a rectangle)
            /// </summary>
            Shape,
            /// <summary>
            /// A image frame
            /// </summary>
            Image,
            /// <summary>
            /// A custom frame (like a scale bar)
            /// </summary>
            Custom,
            /// <summary>
            /// Unknown frame type
            /// </summary>
            Unknown
        }
        
        /// <summary>
        /// Default paper units. 
        /// </summary>
        public const string DefaultPaperUnits = "in";
        /// <summary>
        /// The system paper units - set from the current session paper units on initialization. 
        /// </summary>
        public static string SystemPaperUnits { get; set; }
        
        /// <summary>
        /// Default distance units. 
        /// </summary>
        public const string DefaultDistanceUnits = "mi";
        /// <summary>
        /// Gets/sets the TeltaTro Pro ITeltaTroPro instance.
        /// </summary>
        protected static ITeltaTroPro TeltaTroApplication;
        /// <summary>
        /// Gets/sets the TeltaTro Pro IMapBasicApplication instance.
        /// </summary>
        protected static TeltaTro.Types.IMapBasicApplication MapBasicApplication;
        /// <summary>
        /// Initializes a new instance of the TeltaTroProAddInUtilities class.
        /// </summary>
        /// <param name="teltaTroApplication">teltaTro application</param>
        /// <param name="mapBasicApplication">mapBasic application</param>
        /// <exception cref="ArgumentNullException">teltaTroApplication</exception>
        public TeltaTroProAddInUtilities(ITeltaTroPro teltaTroApplication, TeltaTro.Types.IMapBasicApplication mapBasicApplication)
        {
            if (teltaTroApplication == null)
            {
                throw new ArgumentNullException("teltaTroApplication");
            }
            // The host application must be stored before GetCurrentPaperUnits runs, because that
            // call evaluates through it. mapBasicApplication is stored without a null check.
            TeltaTroApplication = teltaTroApplication;
            MapBasicApplication = mapBasicApplication;
            SystemPaperUnits = GetCurrentPaperUnits();
        }

        /// <summary>
        /// Initializes set the TeltaTro Pro Application and the MB Application and initialize the SystemPaperUnits
        /// </summary>
        /// <param name="teltaTroApplication">teltaTro application</param>
        /// <param name="mapBasicApplication">mapBasic application</param>
        /// <exception cref="ArgumentNullException">teltaTroApplication</exception>
        public static void Initialize(ITeltaTroPro teltaTroApplication, TeltaTro.Types.IMapBasicApplication mapBasicApplication)
        {
            if (teltaTroApplication == null)
            {
                throw new ArgumentNullException("teltaTroApplication");
            }
            // This does the same as the constructor but without creating an instance. Both
            // overwrite the shared static fields.
            TeltaTroApplication = teltaTroApplication;
            MapBasicApplication = mapBasicApplication;
            SystemPaperUnits = GetCurrentPaperUnits();
        }

        /// <summary>
        /// Escapes a value for use inside a quoted MapBasic string literal.
        /// </summary>
        /// <param name="value">the value to escape</param>
        /// <returns>the escaped value</returns>
        private static string EscapeMapBasicString(string value)
        {
            // Doubling '"' is how MapBasic writes a quote inside a quoted literal. For example, My
            // "A" becomes My ""A"". Null is passed through.
            return value == null ? value : value.Replace("\"", "\"\"");
        }

        #region LayoutItemInfo, LayoutPageItemInfo, LayoutInfo, WindowInfo and MapperInfo MapBasic functions

        /// <summary>
        /// Get Frame Type of a layout frame by calling LayoutItemInfo function. 
        /// </summary>
        /// <param name="windowId">Layout window id</param>
        /// <param name="frameIndex">Index of frame</param>
        /// <returns>Frame Type</returns>
        public static FrameType GetFrameType(int windowId, int frameIndex)
        {
            if (windowId > 0 && frameIndex > 0)
            {
                int frameTypeInt;
                string MbCmd = string.Format(
                    "LayoutItemInfo({0},{1},11)", windowId, frameIndex);
                // A failed parse leaves 0, which maps to Empty, not Unknown. Unknown comes only
                // from non-positive ids or codes outside 0–7.
                int.TryParse(TeltaTroApplication.EvalMapBasicCommand(MbCmd), out frameTypeInt);
                return GetFrameType(frameTypeInt);
            }
            return FrameType.Unknown;
        }

        /// <summary>
        /// Get Frame Type of a layout page frame by calling LayoutPageItemInfo function. 
        /// </summary>
        /// <param name="windowId">Layout window id</param>
        /// <param name="frameIndex">Index of frame</param>
        /// <param name="pageIndex">Page number of frame</param>
        /// <returns>Frame Type</returns>
        public static FrameType GetFrameType(int windowId, int frameIndex, int pageIndex)
        {
            if (windowId > 0 && frameIndex > 0 && pageIndex > 0)
            {
                int frameTypeInt;
                // Placeholders are ordered window, page, frame, to match the LayoutPageItemInfo
                // argument order. This is not the method's parameter order.
                string MbCmd = string.Format(
                    "LayoutPageItemInfo({0},{1},{2},11)", 
                    windowId, 
                    pageIndex, 
                    frameIndex);
                int.TryParse(TeltaTroApplication.EvalMapBasicCommand(MbCmd), out frameTypeInt);
                return GetFrameType(frameTypeInt);
            }
            return FrameType.Unknown;
        }

        private static TeltaTroProAddInUtilities.FrameType GetFrameType(int frameTypeInt)
        {
            // These are the frame type codes returned by item attribute 11, in enum order.
            // Changing the enum order does not affect this mapping, because each case is explicit.
            switch (frameTypeInt)
            {
                case 0:
                    return FrameType.Empty;
                case 1:
                    return FrameType.Mapper;
                case 2:
                    return FrameType.Browser;
                case 3:
                    return FrameType.Legend;
                case 4:
                    return FrameType.Text;
                case 5:
                    return FrameType.Shape;
                case 6:
                    return FrameType.Image;
                case 7:
                    return FrameType.Custom;
                default:
                    return FrameType.Unknown;
            }
        }

        /// <summary>
        /// Get num layout pages
        /// </summary>
        /// <param name="winId">Window ID of the layout designer</param>
        /// <returns> The number of pages in the layout.</returns>
        public static int GetNumLayoutPages(int winId)
        {
            if (winId > 0)
            {
                string lytPagesCmd = string.Format("LayoutInfo({0},11)", winId);
                int numPages;
                // LayoutInfo attribute 11 is the page count. A reply that does not parse gives 0,
                // so page loops do not run.
                int.TryParse(TeltaTroApplication.EvalMapBasicCommand(lytPagesCmd), out numPages);
                return numPages;
            }
            return 0;
        }

        /// <summary>
        /// Get num items on page
        /// </summary>
        /// <param name="winId">Window ID of the layout designer</param>
        /// <returns>The number of items on the page.</returns>
        public static int GetNumItemsOnPage(int winId)
        {
            if (winId > 0)
            {
                string lytItemsCmd = string.Format("LayoutInfo({0},1)", winId);
                int numItems;
                int.TryParse(TeltaTroApplication.EvalMapBasicCommand(lytItemsCmd), out numItems);
                return numItems;
            }
            return 0;
        }

        /// <summary>
        /// Get num items on page
        /// </summary>
        /// <param name="winId">Window ID of the layout designer</param>
        /// <param name="pageIndex">Page index of the layout designer</param>
        /// <returns>The number of items on the page.</returns>
        public static int GetNumItemsOnPage(int winId, int pageIndex)
        {
            if (winId > 0 && pageIndex > 0)
            {
                // Passing frame index 0 with attribute 22 asks for the item count of the whole
                // page.
                string lytItemsCmd = string.Format(
                    "LayoutPageItemInfo({0},{1},0,22)", 
                    winId,
                    pageIndex);
                int numItems;
                int.TryParse(TeltaTroApplication.EvalMapBasicCommand(lytItemsCmd), out numItems);
                return numItems;
            }
            return 0;
        }

        /// <summary>
        /// Get frame name
        /// </summary>
        /// <param name="windowId">Window ID of the layout designer</param>
        /// <param name="frameIndex">Frame index</param>
        /// <returns>Name of the frame</returns>
        public static string GetFrameName(int windowId, int frameIndex)
        {
            if (windowId > 0 && frameIndex > 0)
            {
                string frameNameCmd = string.Format(
                    "LayoutItemInfo({0},{1},14)", windowId, frameIndex);
                return TeltaTroApplication.EvalMapBasicCommand(frameNameCmd);
            }
            return "";
        }

        /// <summary>
        /// Get frame name
        /// </summary>
        /// <param name="windowId">Window ID of the layout designer</param>
        /// <param name="pageIndex">Page index of the layout designer</param>
        /// <param name="frameIndex">Frame index</param>
        /// <returns>Name of the frame</returns>
        public static string GetFrameName(int windowId, int pageIndex, int frameIndex)
        {
            if (windowId > 0 && frameIndex > 0 && pageIndex > 0)
            {
                string frameNameCmd = string.Format(
                    "LayoutPageItemInfo({0},{1},{2},14)", 
                    windowId, 
                    pageIndex, 
                    frameIndex);
                return TeltaTroApplication.EvalMapBasicCommand(frameNameCmd);
            }
            return "";
        }

        /// <summary>
        /// Get Map Mindow ID from frame of a layout window
        /// </summary>
        /// <param name="winId">Window ID of the layout designer</param>
        /// <param name="frameIndex">Frame index</param>
        /// <returns>Window ID of the map frame</returns>
        public static int GetMapWindowIdFromFrame(int winId, int frameIndex)
        {
            if (winId > 0 && frameIndex > 0)
            {
                int mapWinId = 0;
                // This check is always true after the positive-id test above.
                if (winId != 0)
                {
                    string mapWinIdCmd = string.Format(
                        "LayoutItemInfo({0},{1},5)", 
                        winId, 
                        frameIndex);
                    int.TryParse(TeltaTroApplication.EvalMapBasicCommand(mapWinIdCmd), out mapWinId);
                }
                return mapWinId;
            }
            return 0;
        }
        
        /// <summary>
        /// Get Window Id from frame of a layout window
        /// </summary>
        /// <param name="winId">Window ID of the layout designer</param>
        /// <param name="frameIndex">Frame index</param>
        /// <param name="pageIndex">Page index of the layout designer</param>
        /// <returns>Window ID of the map frame</returns>
        public static int GetWindowIdFromFrame(int winId, int frameIndex, int pageIndex)
        {
            if (winId > 0 && frameIndex > 0 && pageIndex > 0)
            {
                string mapWinIdCmd = string.Format(
                    "LayoutPageItemInfo({0},{1},{2},5)", 
                    winId, 
                    pageIndex, 
                    frameIndex);
                int mapWinId;
                int.TryParse(TeltaTroApplication.EvalMapBasicCommand(mapWinIdCmd), out mapWinId);
                return mapWinId;
            }
            return 0;
        }

        /// <summary>
        /// Get current page shown in layout. 
        /// </summary>
        /// <param name="layoutWinId">The layout window id</param>
        /// <returns>Index of current page</returns>
        public static int GetCurrentLayoutPage(int layoutWinId)
        {
            if (layoutWinId > 0)
            {
                string MbCmd = string.Format(
                    "LayoutInfo({0},12)", layoutWinId);
                int pageIndex = 0;
                // A reply that does not parse gives 0, which is not a valid 1-based page.
                int.TryParse(TeltaTroApplication.EvalMapBasicCommand(MbCmd), out pageIndex);
                return pageIndex;
            }
            return 0;
        }

        /// <summary>
        /// Gets the name of the map window
        /// </summary>
        /// <param name="mapWinId">Window ID of the map window</param>
        /// <returns> The name of the map window.</returns>
        public static string GetWindowName(int mapWinId)
        {
            if (mapWinId > 0)
            {
                string mapWinIdCmd = string.Format(
                    "WindowInfo({0},1)", mapWinId);
                return TeltaTroApplication.EvalMapBasicCommand(mapWinIdCmd);
            }
            return "";
        }

        /// <summary>
        /// Gets the HWND of the map window
        /// </summary>
        /// <param name="mapWinId">Window ID of the map window</param>
        /// <returns> The HWND of the map window.</returns>
        public static int GetWindowWnd(int mapWinId)
        {
            if (mapWinId > 0)
            {
                string mapWinIdCmd = string.Format(
                    "WindowInfo({0},12)", mapWinId);
                int windowWnd;
                // A reply that does not parse gives 0.
                int.TryParse(TeltaTroApplication.EvalMapBasicCommand(mapWinIdCmd), out windowWnd);
                return windowWnd;
            }
            return 0;
        }

        /// <summary>
        /// Gets the id of the TeltaTro Pro application window
        /// </summary>
        /// <returns> The id of the TeltaTro Pro application window.</returns>
        public static int GetMiProAppWindowID()
        {
            string mapWinIdCmd = "SystemInfo (9)";
            int id;
            int.TryParse(TeltaTroApplication.EvalMapBasicCommand(mapWinIdCmd), out id);
            return id;
        }

        /// <summary>
        /// Gets the MapFrameInfo collection
        /// </summary>
        /// <param name="winId">Window ID of the layout designer window</param>
        /// <returns> Collection of the map frame info on the layout.</returns>
        public static List<LayoutMapFrameInfo> GetMapFrameInfoCollection(int winId)
        {
            List<LayoutMapFrameInfo> layoutMapFrameInfos = new List<LayoutMapFrameInfo>();
            int numItems = GetNumItemsOnPage(winId);
            // Frame indexes are 1-based and run up to the item count from LayoutInfo attribute 1.
            for (int frameId = 1; frameId <= numItems; frameId += 1)
            {
                if (GetFrameType(winId, frameId) == FrameType.Mapper)
                {
                    int mapFrameWinId = GetMapWindowIdFromFrame(winId, frameId);
                    // A map window can sit in more than one frame, so each map window id is added
                    // once. The first frame found supplies the entry.
                    if (layoutMapFrameInfos.Find(delegate(LayoutMapFrameInfo x) { return (x.MapWindowID == mapFrameWinId); }) == null)
                    {
                        layoutMapFrameInfos.Add(GetLayoutMapFrameInfo(mapFrameWinId));
                    }
                }
            }
            return layoutMapFrameInfos;
        }

        /// <summary>
        /// Gets the LayoutFrameID (index)
        /// </summary>
        /// <param name="winId">Window ID of the layout designer window</param>
        /// <param name="frameName">the name of the frame</param>
        /// <param name="frameType">the frame type (empty, map, legend, text, shape, image, custom)</param>
        /// <returns> The LayoutFrameID (index).</returns>
        public static int GetLayoutFrameID(int winId, string frameName, int frameType)
        {
            // Invalid input returns -1. A host reply that does not parse returns 0, so callers can
            // tell the two apart.
            if (winId > 0 && frameType > 0 && frameName != "")
            {
                string mapFrameIdCmd = string.Format(
                    "LayoutItemID({0},\"{1}\",{2})", winId, EscapeMapBasicString(frameName), frameType);
                int mapFrameId;
                int.TryParse(TeltaTroApplication.EvalMapBasicCommand(mapFrameIdCmd), out mapFrameId);
                return mapFrameId;
            }
            return -1;
        }

        /// <summary>
        /// Gets Frame X position according to the specified layout window, page and frame 
        /// </summary>
        /// <param name="winId">Window Id of layout window.</param>
        /// <param name="pageIndex">Page index of layout window.</param>
        /// <param name="frameIndex">Frame index of layout window.</param>
        /// <returns>X position of the specified frame.</returns>
        public static double GetLayoutFrameXPosition(int winId, int pageIndex, int frameIndex)
        {
            double x = 0.0;
            if (winId > 0 && frameIndex > 0 && pageIndex > 0)
            {
                string framePositionCmd = string.Format(
                    "LayoutPageItemInfo({0},{1},{2},1)", 
                    winId, 
                    pageIndex, 
                    frameIndex);
                double.TryParse(TeltaTroApplication.EvalMapBasicCommand(framePositionCmd), NumberStyles.Any, CultureInfo.InvariantCulture, out x);
            }
            return x;
        }

        /// <summary>
        /// Gets Frame Y position according to the specified layout window, page and frame 
        /// </summary>
        /// <param name="winId">Window Id of layout window.</param>
        /// <param name="pageIndex">Page index of layout window.</param>
        /// <param name="frameIndex">Frame index of layout window.</param>
        /// <returns>Y position of the specified frame.</returns>
        public static double GetLayoutFrameYPosition(int winId, int pageIndex, int frameIndex)
        {
            double y = 0.0;
            if (winId > 0 && frameIndex > 0 && pageIndex > 0)
            {
                string framePositionCmd = string.Format(
                    "LayoutPageItemInfo({0},{1},{2}, 2)",
                    winId, 
                    pageIndex, 
                    frameIndex);
                double.TryParse(TeltaTroApplication.EvalMapBasicCommand(framePositionCmd), NumberStyles.Any, CultureInfo.InvariantCulture, out y);
            }
            return y;
        }

        /// <summary>
        /// Get the width of the layout frame window
        /// </summary>
        /// <param name="winId">Window Id of layout window.</param>
        /// <param name="pageIndex">Page index of layout window.</param>
        /// <param name="frameIndex">Frame index of layout window.</param>
        /// <returns>The frame window element width</returns>
        public static double GetLayoutFrameWindowWidth(int winId, int pageIndex, int frameIndex)
        {
            double width = 0.0;

            if (winId > 0 && frameIndex > 0 && pageIndex > 0)
            {
                string frameWidthCmd = string.Format(
                    "LayoutPageItemInfo({0},{1},{2},3)",
                    winId, 
                    pageIndex, 
                    frameIndex);
                double.TryParse(TeltaTroApplication.EvalMapBasicCommand(frameWidthCmd), NumberStyles.Any, CultureInfo.InvariantCulture, out width);
            }
            return width;
        }

        /// <summary>
        /// Get the height of the layout frame window
        /// </summary>
        /// <param name="winId">Window Id of layout window.</param>
        /// <param name="pageIndex">Page index of layout window.</param>
        /// <param name="frameIndex">Frame index of layout window.</param>
        /// <returns>The frame window element height</returns>
        public static double GetLayoutFrameWindowHeight(int winId, int pageIndex, int frameIndex)
        {
            double height = 0.0;

            // Unlike the width, pageIndex is not checked here, so a non-positive page is still
            // passed to the host.
            if (winId > 0 && frameIndex > 0)
            {
                string frameHeightCmd = string.Format(
                    "LayoutPageItemInfo({0},{1},{2},4)",
                    winId,
                    pageIndex,
                    frameIndex);
                double.TryParse(TeltaTroApplication.EvalMapBasicCommand(frameHeightCmd), NumberStyles.Any, CultureInfo.InvariantCulture, out height);
            }
            return height;
        }

        /// <summary>
        /// Get the Map Window Frame and page index
        /// </summary>
        /// <param name="layoutWindowInfo">the layout window info to search</param>
        /// <param name="mapWinId">The map window id</param>
        /// <param name="pageIndex">the page index on which the map window has been placed</param>
        /// <returns>The map frame index</returns>
        public static int GetMapWindowFrameAndPageIndex(IWindowInfo layoutWindowInfo, int mapWinId, out int pageIndex)
        {
            int mapFrameIndex = 0;
            pageIndex = 0;

            // layoutWindowInfo must not be null here, unlike in DoesMapExistOnLayout, which checks
            // for it.
            if (layoutWindowInfo.WindowType == WindowType.LayoutWindow)
            {
                int numPages = GetNumLayoutPages(layoutWindowInfo.WindowId);

                //page index is 1 based
                for (int pageId = 1; pageId <= numPages; pageId++)
                {
                    int numItems = GetNumItemsOnPage(layoutWindowInfo.WindowId, pageId);

                    //frame index is 1 based
                    for (int frameId = 1; frameId <= numItems; frameId++)
                    {
                        if (GetFrameType(layoutWindowInfo.WindowId, frameId, pageId) == FrameType.Mapper)
                        {
                            if (GetWindowIdFromFrame(layoutWindowInfo.WindowId, frameId, pageId) == mapWinId)
                            {
                                mapFrameIndex = frameId;
                                pageIndex = pageId;
                            }
                        }
                    }
                }
            }
            return mapFrameIndex;
        }
        /// <summary>
        /// Determines if a map exists on the layout
        /// </summary>
        /// <param name="layoutWindowInfo">the layout window to search</param>
        /// <returns> true if a map exists otherwise returns false</returns>
        public static bool DoesMapExistOnLayout(IWindowInfo layoutWindowInfo)
        {
            if (layoutWindowInfo != null && layoutWindowInfo.WindowType == WindowType.LayoutWindow)
            {
                int numPages = GetNumLayoutPages(layoutWindowInfo.WindowId);

                //page index is 1 based
                for (int pageId = 1; pageId <= numPages; pageId++)
                {
                    int numItems = GetNumItemsOnPage(layoutWindowInfo.WindowId, pageId);

                    //frame index is 1 based
                    for (int frameId = 1; frameId <= numItems; frameId++)
                    {
                        if (GetFrameType(layoutWindowInfo.WindowId, frameId, pageId) == FrameType.Mapper)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the map window frame and page index from the specified mapWinId
        /// </summary>
        /// <param name="mapWinId">Window ID of the layout designer window</param>
        /// <param name="mapFrameIndex">The map frame index on the layout</param>
        /// <param name="pageIndex">The page index of the map frame index on the layout</param>
        /// <returns> The IWindowInfo for the layout window which includes the map window</returns>
        public static IWindowInfo GetMapWindowFrameAndPageIndex(int mapWinId, out int mapFrameIndex, out int pageIndex)
        {
            mapFrameIndex = 0;
            pageIndex = 0;
            IWindowInfo layoutWindowInfo = null;

            // Window and frame indexes are 1-based. Zeros and a null layout mean the map window
            // was not found in any layout.
            if (mapWinId > 0)
            {
                foreach (IWindowInfo windowInfo in TeltaTroApplication.Windows)
                {
                    if (windowInfo.WindowType == WindowType.LayoutWindow)
                    {
                        int numPages = GetNumLayoutPages(windowInfo.WindowId);

                        //page index is 1 based
                        for (int pageId = 1; pageId <= numPages; pageId++)
                        {
                            int numItems = GetNumItemsOnPage(windowInfo.WindowId, pageId);

                            //frame index is 1 based
                            for (int frameId = 1; frameId <= numItems; frameId++)
                            {
                                if (GetFrameType(windowInfo.WindowId, frameId, pageId) == FrameType.Mapper)
                                {
                                    if (GetWindowIdFromFrame(windowInfo.WindowId, frameId, pageId) == mapWinId)
                                    {
                                        mapFrameIndex = frameId;
                                        pageIndex = pageId;
                                        layoutWindowInfo = windowInfo;
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
            }
            return layoutWindowInfo;
        }

        #endregion LayoutItemInfo, LayoutPageItemInfo, LayoutInfo, WindowInfo and MapperInfo MapBasic functions

        #region Set LayoutPageItemInfo Position and Size

        /// <summary>
        /// Re-naming a layout window
        /// </summary>
        /// <param name="winId">Window ID of the layout window</param>
        /// <param name="newName">new name of the layout window</param>
        /// <returns> none</returns>
        public void RenameWindow(int winId, string newName)
        {
            if (winId > 0)
            {
                // The title is escaped for the same reason as frame names.
                string renameCmd = string.Format("Set Window {0} Title \"{1}\"", winId, EscapeMapBasicString(newName));
                TeltaTroApplication.RunMapBasicCommand(renameCmd, false);
            }
        }
        #endregion Set LayoutPageItemInfo Position and Size

        /// <summary>
        /// Gets a LayoutMapFrameInfo class containing lots of useful info about a layout window
        /// </summary>
        /// <param name="mapWinId">Window ID of the layout designer window</param>
        /// <param name="useMBX">Flag indicating whether to use MBX function. Default = false and switch to newer method</param>
        /// <returns> The LayoutMapFrameInfo class containing lots of useful info about a layout window.</returns>
        public static LayoutMapFrameInfo GetLayoutMapFrameInfo(int mapWinId, bool useMBX = false)
        {
            double mapScale = 0;
            string mapDistUnits = "";
            string mapWindowName = "";

            LayoutMapFrameInfo layoutMapFrameInfo = new LayoutMapFrameInfo();
            // When mapWinId is not positive, the default LayoutMapFrameInfo is returned. When
            // useMBX is true, the returned object has the id but an empty name, empty units and
            // scale 0.
            if (mapWinId > 0)
            {
                //Check for UseMBX, if set to false use new methods
                if (!useMBX)
                {
                    //Get the map window's distance units and make them the session distance units
                    string mapBasicCmd = string.Format("MapperInfo({0},12)", mapWinId);
                    mapDistUnits = TeltaTroApplication.EvalMapBasicCommand(mapBasicCmd);
                   
                    // This is captured before the switch so that the later Set Distance Units can
                    // put the session back as it was.
                    string currentLengthUnits = GetCurrentDistanceUnits();
                    
                    mapBasicCmd = string.Format("Set Distance Units \"{0}\"", mapDistUnits);
                    TeltaTroApplication.RunMapBasicCommand(mapBasicCmd, false);

                    //Read the map scale in the map's distance units
                    mapBasicCmd = string.Format(
                        "MapperInfo({0},2)", mapWinId);
                    // Host numbers use a '.' decimal point, so they are parsed with the invariant
                    // culture. A failed parse leaves the scale at 0.
                    double.TryParse(
                        TeltaTroApplication.EvalMapBasicCommand(mapBasicCmd),
                        NumberStyles.Any,
                        CultureInfo.InvariantCulture,
                        out mapScale);

                    mapBasicCmd = string.Format(
                        "WindowInfo({0},1)", mapWinId);
                    mapWindowName = TeltaTroApplication.EvalMapBasicCommand(mapBasicCmd);

                    mapBasicCmd = string.Format("Set Distance Units \"{0}\"", currentLengthUnits);
                    TeltaTroApplication.RunMapBasicCommand(mapBasicCmd, false);

                }

                //Create the info class
                layoutMapFrameInfo = new LayoutMapFrameInfo
                    {
                        MapWindowName = mapWindowName,
                        MapWindowID = mapWinId,
                        MapDistanceUnits = mapDistUnits,
                        MapScale = mapScale
                    };
            }
            return layoutMapFrameInfo;
        }

        /// <summary>
        /// Removes a frame on the layout specified by the window id and the frame id
        /// </summary>
        /// <param name="windowId">Window ID of the layout designer window</param>
        /// <param name="frameId">frame id of the layout frame</param>
        /// <returns> none</returns>
        public static void RemoveDesignerFrame(int windowId, int frameId)
        {
            if (windowId > 0 && frameId > 0)
            {
                string removeFrameCmd = string.Format("Remove Designer Frame Window {0} Id {1}", windowId, frameId);
                // The command is run with the second flag set to true, unlike the other commands
                // in this class, which pass false.
                TeltaTroApplication.RunMapBasicCommand(removeFrameCmd, true);
            }
        }

        /// <summary>
        /// Get the map scale of a map window found on the layout
        /// </summary>
        /// <param name="winId">The window id  of the layout window</param>
        /// <param name="frameId">The frame id of the layout window</param>
        /// <returns> The map scale for the layout</returns>
        public double GetMapScale(int winId, int frameId)
        {
            if (winId > 0 && frameId > 0)
            {
                // Frames that are not maps return -1. Non-positive ids return 0, so callers can
                // tell the two cases apart.
                if (GetFrameType(winId, frameId) != FrameType.Mapper)
                {
                    return -1;
                }

                int mapWinId = GetMapWindowIdFromFrame(winId, frameId);
                string MBCommand = string.Format("MapperInfo({0},2)", mapWinId);
                double scale;
                // The scale is in the session distance units, without the unit switch that
                // GetLayoutMapFrameInfo performs.
                double.TryParse(TeltaTroApplication.EvalMapBasicCommand(MBCommand), NumberStyles.Any, CultureInfo.InvariantCulture, out scale);
                return scale;
            }
            return 0.0;
        }

        /// <summary>
        /// Get Layout Page Zoom
        /// </summary>
        /// <param name="winId">The window Id of the layout window.</param>
        /// <returns> The page zoom of the layout window as a double. A value of 40% would return 0.40.</returns>
        public static double GetLayoutPageZoom(int winId)
        {
            if (winId > 0)
            {
                string MBCommand = string.Format(
                    "LayoutInfo({0},8)", 
                    winId);
                double zoom;
                double.TryParse(TeltaTroApplication.EvalMapBasicCommand(MBCommand), NumberStyles.Any, CultureInfo.InvariantCulture, out zoom);

                //MB returns 120, 80, 50, 20, 100 as values for 120%, 80%, 50%, 20%, 100% Page Zoom
                return zoom / 100.0;
            }
            return 0.0;
        }

        /// <summary>
        /// Get the current length unit name
        /// </summary>
        /// <returns> Returns the current paper units identified by its number of session info mapbasic command</returns>
        public static string GetCurrentPaperUnits()
        {
            // The reply is normalised through GetSupportedLengthAbbr, so unknown units become
            // "mi".
            string MBCommand = "SessionInfo(4)";
            return GetSupportedLengthAbbr(TeltaTroApplication.EvalMapBasicCommand(MBCommand));
        }

        /// <summary>
        /// Get the current distance unit name
        /// </summary>
        /// <returns> Returns the current distance units identified by its number of session info mapbasic command</returns>
        public static string GetCurrentDistanceUnits()
        {
            string MBCommand = "SessionInfo(2)";
            return GetSupportedLengthAbbr(TeltaTroApplication.EvalMapBasicCommand(MBCommand));
        }

        #region Debug

        /// <summary>
        /// Write a debug print statement to MiPro
        /// </summary>
        /// <param name="message">the string message to log to MiPro's output window</param>
        /// <returns> none</returns>
        [Conditional("DEBUG")]
        public static void DebugPrintToMiPro(string message)
        {
            // The message is escaped so quotes in it cannot break the Print command. CHR$(13) ends
            // the line in the output window.
            string printCmd = string.Format("Print \"{0}\" + CHR$(13)", EscapeMapBasicString(message));
            if (TeltaTroApplication != null)
            {
                TeltaTroApplication.RunMapBasicCommand(printCmd, false);
            }
        }

        #endregion Debug

        #region Wpf Helpers

        /// <summary>
        /// Converts inches to Wpf pixels
        /// </summary>
        /// <param name="inches">the inches to convert to Wpf pixels</param>
        /// <returns> double</returns>
        public static double InchesToWpfPixels(double inches)
        {
            if (double.IsNaN(inches))
                return Double.NaN;
            // 2.5 inches gives 2.5 * 96 = 240 device-independent pixels. NaN is passed through as
            // NaN rather than multiplied.
            return inches * GetWpfDeviceIndPixel;
        }

        /// <summary>
        /// Get Wpf Device Independent Pixel
        /// </summary>
        /// <returns> Wpf Device Independent Pixel</returns>
        public static double GetWpfDeviceIndPixel
        {
            get
            {
                // WPF lays out in units of 1/96 inch whatever the screen DPI, so this is a
                // constant.
                return 96.0;
            }
        }

        #endregion Wpf Helpers

        #region DockingManager Helpers

        /// <summary>
        /// Gets the LayoutDesigner associated with the Window in front, if none found the first LayoutDesigner available in 
        /// the application's windows will be used.
        /// </summary>
        /// <returns> The LayoutDesigner.</returns>
        public static ILayoutDesigner FindFrontOrFirstLayoutDesigner()
        {
            // A front layout window is returned as its designer control. Otherwise the first
            // layout document window is used. The result is null when the control is not an
            // ILayoutDesigner or no layout exists.
            IWindowInfo window = TeltaTroApplication.DockingManager.FrontDocumentWindow;
            if (window != null && window.WindowType == WindowType.LayoutWindow)
            {
                return window.GetDocumentControl() as ILayoutDesigner;
            }
            return (from IWindowInfo win in TeltaTroApplication.Windows
                    where (win != null && win.IsDocumentWindow && win.WindowType == WindowType.LayoutWindow)
                    select (win.GetDocumentControl() as ILayoutDesigner)).FirstOrDefault();
        }

        /// <summary>
        /// Gets the layout window in front (or the layout holding the map window in front), otherwise the first layout window found
        /// </summary>
        /// <returns> The IWindowInfo.</returns>
        public static IWindowInfo GetFrontLayoutDesignerWindowInfo()
        {
            IWindowInfo window = TeltaTroApplication.DockingManager.FrontDocumentWindow;
            if (window != null)
            {
                if (window.WindowType == WindowType.LayoutWindow)
                {
                    return window;
                }
                else if (window.WindowType == WindowType.ViewWindow)
                {
                    // A map embedded in a layout frame reports that layout as its parent. A parent
                    // id of 0 means it is a standalone map window, so the search falls through to
                    // the first layout.
                    int parentId = window.EmbeddedParentWindowId;
                    if (parentId != 0)
                    {
                        return TeltaTroApplication.Windows.FromId(parentId);
                    }
                }
            }

            //if we got here we have not found a IWindowInfo that is of type LayoutDesigner, so find the first
            //one we have with a LayoutDesigner document
            return (from IWindowInfo win in TeltaTroApplication.Windows
                    where (win != null && win.IsDocumentWindow && win.WindowType == WindowType.LayoutWindow)
                    select win).FirstOrDefault();
        }

        /// <summary>
        /// Gets the layout window in front, if none found the first IWindowInfo available in the application's windows will be used
        /// </summary>
        /// <returns> The IWindowInfo.</returns>
        public static IWindowInfo GetFrontWindowInfo()
        {
            // When the front window is not a layout, this returns the first window of any type,
            // not necessarily a layout.
            IWindowInfo window = TeltaTroApplication.DockingManager.FrontDocumentWindow;
            if (window != null && window.WindowType == WindowType.LayoutWindow)
            {
                return window;
            }
            return (from IWindowInfo win in TeltaTroApplication.Windows
                    where (win != null)
                    select win).FirstOrDefault();
        }

        #endregion DockingManager Helpers

        #region MapBasic Color Helpers

        /// <summary>
        /// Gets the Wpf SolidColorBrush from the specified MapBasic Pen String and the out short width
        /// </summary>
        /// <param name="mbPenString">the Pen string to convert to Wpf SolidColorBrush</param>
        /// <param name="width">the out param width</param>
        /// <returns> Windows.Media.SolidColorBrush and the out param width</returns>
        public static SolidColorBrush GetBrushFromMBPenString(string mbPenString, out short width)
        {
            SolidColorBrush wpfSolidColorBrush = null;
            width = 0;
            if (!string.IsNullOrEmpty(mbPenString))
            {
                // Pen clauses are read as (width, pattern, colour). The pattern decides the
                // brush's opacity. width stays 0 when the clause is missing or any part is empty.
                string[] mbColorValues = GetMbStyleClauseValues(mbPenString);
                if (mbColorValues != null && mbColorValues.Length == 3)
                {
                    string strWidth = mbColorValues[0];
                    string strPattern = mbColorValues[1];
                    string strColor = mbColorValues[2];

                    //now get the pieces
                    if (!string.IsNullOrEmpty(strWidth) && !string.IsNullOrEmpty(strPattern) && !string.IsNullOrEmpty(strColor))
                    {
                        short.TryParse(strWidth, out width);
                        wpfSolidColorBrush = GetSolidColorBrushFromMBRGB(strColor, strPattern);
                    }
                }
            }
            return wpfSolidColorBrush;
        }

        /// <summary>
        /// Gets the Wpf SolidColorBrushes from the specified MapBasic Brush String
        /// </summary>
        /// <param name="mbBrushString">the Brush string to convert to Wpf SolidColorBrushes</param>
        /// <param name="backgroundBrush">the out param background brush</param>
        /// <returns> Windows.Media.SolidColorBrush for the Foreground of Background brushes</returns>
        public static SolidColorBrush GetBrushesFromMBBrushString(string mbBrushString, out SolidColorBrush backgroundBrush)
        {
            SolidColorBrush foregroundBrush = null;
            backgroundBrush = null;
            if (!string.IsNullOrEmpty(mbBrushString))
            {
                // Brush clauses are read as (pattern, foreground, background). Both brushes share
                // the same pattern, so they are opaque or transparent together. Both outputs stay
                // null unless all three parts are present.
                string[] mbColorValues = GetMbStyleClauseValues(mbBrushString);
                if (mbColorValues != null && mbColorValues.Length == 3)
                {
                    string strPattern = mbColorValues[0];
                    string strForegroundColor = mbColorValues[1];
                    string strBackgroundColor = mbColorValues[2];

                    //now get the pieces
                    if (!string.IsNullOrEmpty(strPattern) && !string.IsNullOrEmpty(strForegroundColor) && !string.IsNullOrEmpty(strBackgroundColor))
                    {
                        backgroundBrush = GetSolidColorBrushFromMBRGB(strBackgroundColor, strPattern);
                        foregroundBrush = GetSolidColorBrushFromMBRGB(strForegroundColor, strPattern);
                    }
                }
            }
            return foregroundBrush;
        }

        /// <summary>
        /// Gets the MBColor Values from a MapBasic Color string 
        /// </summary>
        /// <param name="mbString">the mapbasic color string to convert to raw color values</param>
        /// <returns> string array the raw color values</returns>
        public static string[] GetMbStyleClauseValues(string mbString)
        {
            // Empty input returns three null entries. Callers see Length == 3, so they must also
            // test each entry for null or empty, as the pen and brush readers do.
            string[] mapBasicValues = new string[3];
            if (!string.IsNullOrEmpty(mbString))
            {
                //lower case to find values
                mbString = mbString.ToLower();
                if (!string.IsNullOrEmpty(mbString))
                {
                    int indexOfOpenParen = mbString.IndexOf('(');
                    int indexOfClosingParen = mbString.IndexOf(')');
                    // This reads only the text between the first '(' and the first ')'. For "Pen
                    // (1,2,0)" it yields "1,2,0", which splits into three values. Without a '('
                    // followed later by a ')' the three entries stay null.
                    string strPattern = indexOfOpenParen >= 0 && indexOfClosingParen > indexOfOpenParen
                        ? mbString.Substring(indexOfOpenParen + 1, indexOfClosingParen - indexOfOpenParen - 1) : null;

                    if (strPattern != null)
                    {
                        mapBasicValues = strPattern.Split(',');
                    }
                }
            }
            return mapBasicValues;
        }

        /// <summary>
        /// Gets the Wpf SolidColorBrush from the specified MapBasic rgb color and pattern
        /// </summary>
        /// <param name="rgbString">the red green blue value from the mapbasic color string</param>
        /// <param name="mbPattern">the mapbasic pattern, 2 = solid (opaque)</param>
        /// <returns> Windows.Media.SolidColorBrush the associated SolidColorBrush</returns>
        public static SolidColorBrush GetSolidColorBrushFromMBRGB(string rgbString, string mbPattern)
        {
            SolidColorBrush wpfBrush = null;
            if (!string.IsNullOrEmpty(rgbString))
            {
                int rawColor;
                int.TryParse(rgbString, out rawColor);
                // The host colour is a packed 0xRRGGBB integer. For example, 16711680 gives red
                // 255, green 0, blue 0. Text that fails to parse gives 0, which is black.
                int red = (rawColor >> 16) & 255;
                int green = (rawColor >> 8) & 255;
                int blue = rawColor & 255;
                int pattern;
                int.TryParse(mbPattern, out pattern);
                int transparency = 0;
                // Only pattern 2 gives an opaque brush, with alpha 255. Every other pattern,
                // including one that fails to parse, gives alpha 0, which is a fully transparent
                // brush.
                if (pattern == 2)
                {
                    transparency = 255;
                }
                wpfBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)transparency, (byte)red, (byte)green, (byte)blue));
            }
            return wpfBrush;
        }
        
        #endregion MapBasic Color Helpers

        #region Units

        /// <summary>
        /// Get the default paper units
        /// </summary>
        /// <returns>paper units</returns>
        public static string GetSystemPaperUnits()
        {
            // This returns the constant default, not SystemPaperUnits.
            return DefaultPaperUnits;
        }


        #endregion

        #region Calculations

        /// <summary>
        /// Calculate optimized scale.
        /// </summary>
        /// <param name="scale">Original scale</param>
        /// <returns>Optimized scale</returns>
        public static double CalculateOptimizedScale(double scale)
        {
            // A zero scale returns 0 rather than the 1E-11 floor of CalculateOptimizedSpacing.
            // Otherwise it snaps the scale to a 1, 2, 2.5, 5 or 10 step of its power of ten. For
            // example, 3700 gives 5000.
            if (MiProAddInHelpers.CompareDoubles.Compare(scale, 0.0))
            {
                return 0;
            }
            return CalculateOptimizedSpacing(0, scale, 1) * 1;
        }

        /// <summary>
        /// Optimizes spacing between ticks based on an input range.
        /// </summary>
        /// <param name="min">The range minimum value.</param>
        /// <param name="max">The range maximum value.</param>
        /// <param name="numSegments">How many times the range should be split into equal length.</param>
        /// <returns>spacing optimized for readability</returns>
        public static double CalculateOptimizedSpacing(double min, double max, double numSegments)
        {
            double range = (max - min) / numSegments;
            // Ranges under 1E-11 return that floor instead of zero. This keeps Log from getting
            // zero or a tiny value, and callers that divide by the spacing never get 0. A negative
            // range also takes this path only when it is that small. Any larger negative range
            // makes Log return NaN.
            if (Math.Abs(range) < 1E-11) 
            { 
                return 1E-11; 
            }
            // The factor is the power of ten just at or below the per-segment range. For a range
            // of 3700, log10 is about 3.57, so the factor is 1000 and the mantissa is 3.7.
            double factor = Math.Pow(10, Math.Floor(Math.Log(range) / Math.Log(10)));
            // The mantissa lies in [1, 10). It is snapped below to 1, 2, 2.5, 5 or 10. With 3.7 it
            // becomes 5, so the spacing is 5 * 1000 = 5000.
            double optimizedSpacing = range / factor;

            // these values were chosen to produce constant spacing results with minimal 'jumpiness' while zooming
            if (optimizedSpacing < 1.7)					{ optimizedSpacing = 1; }
            else if (optimizedSpacing < 2.3)				{ optimizedSpacing = 2; }
            else if (optimizedSpacing < 3.3)				{ optimizedSpacing = 2.5; }
            else if (optimizedSpacing < 7.5)				{ optimizedSpacing = 5; }
            else if (optimizedSpacing > 7.45)				{ optimizedSpacing = 10; }

            return optimizedSpacing * factor;
        }

        /// <summary>
        /// Converts  paper value to ground distance value
        /// </summary>
        /// <param name="requestedBarLength">the requested length of the scale bar</param>
        /// <param name="requestedPaperUnits">the requested paper units</param>
        /// <param name="mapScale">the map scale value</param>
        /// <param name="mapDistanceUnits">the map distance units</param>
        /// <param name="requestedGroundDistanceUnits">the requested ground distance units</param>
        /// <returns> double the ground distance </returns>
        public static double PaperToGroundDistance(double requestedBarLength, string requestedPaperUnits, double mapScale, string mapDistanceUnits, string requestedGroundDistanceUnits)
        {
            // For example, a 3 cm bar at 0.634 km per cm covers about 1.90 km of ground.
            return requestedBarLength * ScaleForOnePaperUnit(mapScale, requestedPaperUnits, mapDistanceUnits, requestedGroundDistanceUnits);
        }

        /// <summary>
        /// Convert ground distance value to paper distance value
        /// </summary>
        /// <param name="mapScale">the map scale value</param>
        /// <param name="mapDistanceUnits">the map distance units</param>
        /// <param name="requestedGroundDistance">the requested ground distance</param>
        /// <param name="requestedGroundDistanceUnits">the requested ground distance units</param>
        /// <param name="requestedPaperUnits">the requested paper units</param>
        /// <returns> double the paper distance</returns>
        public static double GroundToPaperDistance(double mapScale, string mapDistanceUnits, double requestedGroundDistance, string requestedGroundDistanceUnits, string requestedPaperUnits)
        {
            // This is the inverse of PaperToGroundDistance. If ScaleForOnePaperUnit returned 0,
            // the division gives infinity or NaN, not an exception.
            return requestedGroundDistance / ScaleForOnePaperUnit(mapScale, requestedPaperUnits, mapDistanceUnits, requestedGroundDistanceUnits);
        }

        /// <summary>
        /// Creates a string reprentation of the cartographic scale
        /// </summary>
        /// <param name="requestedPaperUnits">the requested paper units</param>
        /// <param name="requestedGroundDistanceUnits">the requested ground distance units</param>
        /// <param name="mapWinInfo">the LayoutMapFrameInfo containing lots of info about the map layout</param>
        /// <returns> the cartographic scale string</returns>
        public static string GetCartographicScaleString(string requestedPaperUnits, string requestedGroundDistanceUnits, LayoutMapFrameInfo mapWinInfo)
        {
            // Convert.ToInt32 rounds half to even. It throws OverflowException for scales beyond
            // the Int32 range.
            string formattedCartoScale = FormatNumber(Convert.ToInt32(GetCartographicScale(requestedPaperUnits, mapWinInfo), CultureInfo.InvariantCulture));
            return string.Format("1:{0}", formattedCartoScale);
        }

        /// <summary>
        /// Get the cartographic scale from layout window info class
        /// </summary>
        /// <param name="requestedPaperUnits">the requested paper units</param>
        /// <param name="mapWinInfo">the LayoutMapFrameInfo containing lots of info about the map layout</param>
        /// <returns> the cartographic scale</returns>
        public static double GetCartographicScale(string requestedPaperUnits, LayoutMapFrameInfo mapWinInfo)
        {
            string PaperUnits = GetCurrentPaperUnits();
            string GroundUnits = mapWinInfo.MapDistanceUnits;
            // The scale is converted from ground units into the session paper units, so that it
            // reads as "1 paper unit : N paper units". For example, 1 mile per inch with paper
            // units "in" gives 63360, which four-digit rounding leaves at 63360. The paper units
            // come from the session each call, not from requestedPaperUnits.
            return GetRoundedScale(ConvertUnits(mapWinInfo.MapScale, PaperUnits, GroundUnits)); 
        }

        /// <summary>
        /// Calculates the scale for one paper unit so we can work out if the max scale
        /// bar length overlaps
        /// </summary>
        /// <param name="mapScale">the map scale</param>
        /// <param name="requestedPaperUnits">the requested paper units</param>
        /// <param name="mapDistanceUnits">the map distance units</param>
        /// <param name="requestedGroundDistanceUnits">the requested ground distance units</param>
        /// <returns> the scale for one paper unit</returns>
        public static double ScaleForOnePaperUnit(double mapScale, string requestedPaperUnits, string mapDistanceUnits, string requestedGroundDistanceUnits)
        {
            double result;
            string paperUnits = GetCurrentPaperUnits();
            // Argument order is (value, output units, input units). This is the length of one
            // session paper unit expressed in the requested paper units. With session "in" and
            // requested "cm" it is 2.54.
            double paperRequestedUnitLength = ConvertUnits(1, requestedPaperUnits, paperUnits);
            // The map scale is read as ground length, in the map's distance units, per one session
            // paper unit. It is restated in the requested ground units. With 1 mi and requested
            // "km" this gives about 1.609.
            double groundConvertedBarLength = ConvertUnits(mapScale, requestedGroundDistanceUnits, mapDistanceUnits);
            if (paperRequestedUnitLength.CompareTo(0) != 0)
            {
                // This gives ground length per one requested paper unit. With the numbers above,
                // 1.609 / 2.54 is about 0.634 km per cm. A zero paper length returns 0 instead of
                // dividing by zero.
                result = groundConvertedBarLength / paperRequestedUnitLength;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Gets the rounded scale value 
        /// </summary>
        /// <param name="scale">scale value</param>
        /// <returns>rounded scale value</returns>
        public static double GetRoundedScale(double scale)
        {
            double absScale = ((scale >= 0)) ? scale : -scale;
            // The log is taken only for a non-zero magnitude, because Log10(0) would be negative
            // infinity and would wreck the digit count. The sign of the scale is kept for the
            // rounding itself.
            double log10Scale = (!MiProAddInHelpers.CompareDoubles.Compare(absScale, 0.0)) ? Math.Floor(Math.Log10(absScale)) : 0;
            // This keeps four significant digits. For 123456, floor(log10) is 5, so digits = 4 - 5
            // - 1 = -2 and Mi_Round rounds to 10^2 = 100, giving 123500. The cap of 50 bounds the
            // step for very small scales. A scale of 0 takes log10 = 0, so it is rounded to 0.001
            // and stays 0.
            double digits = Math.Min((4 - log10Scale - 1), 50);
            return Mi_Round(scale, Math.Pow(10, -digits));
        }

        /// <summary>
        /// Format scale for representation
        /// </summary>
        /// <param name="scale">scale</param>
        /// <returns>the formated scale according to locale</returns>
        public static string FormatScaleForDisplay(double scale)
        {
            return FormatNumber(GetRoundedScale(scale));
        }

        /// <summary>
        /// Formats number for presentation purposes
        /// </summary>
        /// <param name="number">the number to format</param>
        /// <returns> the formated numbrt string according to locale</returns>
        public static string FormatNumber(double number)
        {
            // Group separators and the decimal point follow the current culture. In an en-US
            // culture, 63360 prints as "63,360". Up to 22 fractional digits print only when they
            // are non-zero.
            return number.ToString("##,###0.######################");
        }

        /// <summary>
        /// Round with a given round value
        /// </summary>
        /// <param name="val">number we want to be rounded</param>
        /// <param name="roundTo">round value (might be a fraction as well)</param>
        /// <returns> the rounded double</returns>
        public static double Mi_Round(double val, double roundTo)
        {
            if (!MiProAddInHelpers.CompareDoubles.Compare(roundTo, 0.0))
            {
                // This rounds half up on the roundTo grid. Adding half a step and then flooring
                // gives 7.3 to 0.5 → 7.55 / 0.5 = 15.1 → 15 → 7.5. Halves always go toward
                // positive infinity, so -2.5 to 1 gives -2. A roundTo of zero returns val
                // unchanged instead of dividing by zero.
                val += roundTo / 2.0;
                val /= roundTo;
                val = Math.Floor(val);
                val *= roundTo;
            }
            return val;
        }
        
        /// <summary>
        /// Formats the cartographic scale string for display 
        /// </summary>
        /// <param name="cartoScale">cartographic scale</param>
        /// <returns> string the cartographic scale</returns>
        public static string FormatCartoScaleForDisplay(double cartoScale)
        {
            return string.Format("{0} 1:{1}", 
                MiProAddInHelpers.Properties.Resources.CartographicScaleString_Scale, 
                FormatNumber(cartoScale));
        }

        /// <summary>
        /// Get the result of MapBasic's UnitName$ function
        /// </summary>
        /// <param name="abbreviation">the unit name to lookup</param>
        /// <returns> the UnitName$ function result string</returns>
        public static string GetUnitStringFromAbbreviation(string abbreviation)
        {
            // The abbreviation is placed into the literal unescaped. It is expected to be one of
            // the fixed abbreviations passed in by GetUnitsStringForDisplay.
            string MbCmd = "UnitName$(\"" + abbreviation + "\")";
            return TeltaTroApplication.EvalMapBasicCommand(MbCmd);
        }

        /// <summary>
        /// Gets the string unit name for display purposes in the ScaleBarPropertiesDialog
        /// </summary>
        /// <param name="units">the units to get the display string for</param>
        /// <returns> the string unit display name</returns>
        public static string GetUnitsStringForDisplay(string units)
        {
            string paperLengthUnitStr = "";
            // Matching here is case-sensitive, unlike GetQuantityLengthUnits and
            // GetSupportedLengthAbbr. Unrecognised input falls back to the host's name for miles.
            switch (units)
            {
                case "mi":
                case "mile":
                case "miles":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("mi");
                    break;
                case "li":
                case "lnk":
                case "link":
                case "links":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("li");
                    break;
                case "in":
                case "inch":
                case "inches":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("in");
                    break;
                case "rd":
                case "rod":
                case "rods":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("rd");
                    break;
                case "ft":
                case "foot":
                case "feet":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("ft");
                    break;
                case "yd":
                case "yard":
                case "yards":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("yd");
                    break;
                case "ch":
                case "chain":
                case "chains":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("ch");
                    break;
                case "nmi":
                case "nm":
                case "nautical mile":
                case "nautical miles":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("nmi");
                    break;
                case "mm":
                case "millimeter":
                case "millimeters":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("mm");
                    break;
                case "cm":
                case "centimeter":
                case "centimeters":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("cm");
                    break;
                case "m":
                case "meter":
                case "meters":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("m");
                    break;
                case "km":
                case "kilometer":
                case "kilometers":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("km");
                    break;
                case "ly":
                case "lightyear":
                case "lightyears":
                    // Light years are not sent through UnitName$. They use a resource string
                    // instead.
                    paperLengthUnitStr = MiProAddInHelpers.Properties.Resources.ScaleBarDisplayUnits_Lightyears;
                    break;
                case "sft":
                case "survey feet":
                case "us survey feet":
                    // The host unit name "survey ft" is used here, not the "sft" abbreviation.
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("survey ft");
                    break;
                case "pa":
                case "pica":
                case "picas":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("pica");
                    break;
                case "pt":
                case "point":
                case "points":
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("pt");
                    break;
                default:
                    paperLengthUnitStr = GetUnitStringFromAbbreviation("mi");
                    break;
            }
            return paperLengthUnitStr;
        }

        /// <summary>
        /// Converts values between distance/paper units.
        /// </summary>
        /// <param name="inputDistance">The input distance.</param>
        /// <param name="outputUnits"> The output units</param>
        /// <param name="inputUnits">Units of the input distance.</param>
        /// <returns></returns>
        public static double ConvertUnits(double inputDistance, string outputUnits, String inputUnits)
        {
            // The value is written with the invariant culture so the '.' decimal point matches the
            // invariant parse. Output units go through GetQuantityLengthUnits, so unknown output
            // names silently become miles. Input units must be a unit text that QuantityTypes can
            // parse.
            return QuantityTypes.Length.Parse(inputDistance.ToString(CultureInfo.InvariantCulture) + " " + inputUnits, CultureInfo.InvariantCulture).ConvertTo(GetQuantityLengthUnits(outputUnits));
        }

        /// <summary>
        /// Gets the QuantityTypes.Length unit which corresponds to that defined by the input string
        /// </summary>
        /// <remarks>For convenience, we recognize inch/in, yard/yd, mile,/mi as valid inputs to this function, even if these are not valid distance units for a ruler.</remarks>
        /// <param name="inputUnits">string defining the units</param>
        /// <returns>Enumeration of QuantityTypes.Length class, as defined by the units abbreviation</returns>
        public static QuantityTypes.Length GetQuantityLengthUnits(string inputUnits)
        {
            QuantityTypes.Length paperLengthUnit = new QuantityTypes.Length();
            // inputUnits must not be null. Matching is case-insensitive, and any unrecognised text
            // maps to miles.
            switch (inputUnits.ToLower())
            {
                case "in":
                case "inches":
                    paperLengthUnit = QuantityTypes.Length.Inch;
                    break;
                case "ft":
                case "feet":
                    paperLengthUnit = QuantityTypes.Length.Foot;
                    break;
                case "yd":
                case "yards":
                    paperLengthUnit = QuantityTypes.Length.Yard;
                    break;
                case "mi":
                case "miles":
                    paperLengthUnit = QuantityTypes.Length.Mile;
                    break;
                case "cm":
                case "centimeters":
                    paperLengthUnit = QuantityTypes.Length.Centimetre;
                    break;
                case "mm":
                case "millimeters":
                    paperLengthUnit = QuantityTypes.Length.Millimetre;
                    break;
                case "m":
                case "meters":
                    paperLengthUnit = QuantityTypes.Length.Metre;
                    break;
                case "km":
                case "kilometers":
                    paperLengthUnit = QuantityTypes.Length.Kilometre;
                    break;
                case "sft":
                case "survey ft":
                case "survey feet":
                    paperLengthUnit = QuantityTypes.Length.SurveyFeet;
                    break;
                case "ch":
                case "chains":
                    paperLengthUnit = QuantityTypes.Length.Chains;
                    break;
                case "nmi":
                case "nautical miles":
                    paperLengthUnit = QuantityTypes.Length.NauticalMile;
                    break;
                case "rd":
                case "rods":
                    paperLengthUnit = QuantityTypes.Length.Rods;
                    break;
                case "p":
                case "pa":
                case "pica":
                case "picas":
                    paperLengthUnit = QuantityTypes.Length.Picas;
                    break;
                case "pt":
                case "points":
                    paperLengthUnit = QuantityTypes.Length.Points;
                    break;
                case "li":
                case "lnk":
                case "links":
                    paperLengthUnit = QuantityTypes.Length.Links;
                    break;
                default:
                    paperLengthUnit = QuantityTypes.Length.Mile;
                    break;
            }
            return paperLengthUnit;
        }

        /// <summary>
        /// Returns a supported length abbr for set scalebar preferences.
        /// Needed for round trips between strings using synonims and TeltaTros Preference dialog
        /// unit options, and QuantityTypes.
        /// </summary>
        /// <param name="inputUnits">Input length abbreviation</param>
        /// <returns>Returns a supported length abbreviation between QuantityTypes.Length and ScaleBar preference.</returns>
        public static string GetSupportedLengthAbbr(string inputUnits)
        {
            string outputUnit = "";
            // inputUnits must not be null. Everything not listed collapses to "mi". This is why
            // GetCurrentPaperUnits and GetCurrentDistanceUnits, and so SystemPaperUnits, always
            // hold one of these abbreviations.
            inputUnits = inputUnits.ToLower();
            switch (inputUnits)
            {
                case "in":
                    outputUnit = "in";
                    break;
                case "li":
                    outputUnit = "li";
                    break;
                case "ft":
                    outputUnit = "ft";
                    break;
                case "sft":
                case "survey ft":
                    outputUnit = "sft";
                    break;
                case "yd":
                    outputUnit = "yd";
                    break;
                case "rd":
                    outputUnit = "rd";
                    break;
                case "ch":
                    outputUnit = "ch";
                    break;
                case "mi":
                    outputUnit = "mi";
                    break;
                case "nmi":
                    outputUnit = "nmi";
                    break;
                case "mm":
                    outputUnit = "mm";
                    break;
                case "cm":
                    outputUnit = "cm";
                    break;
                case "m":
                    outputUnit = "m";
                    break;
                case "km":
                    outputUnit = "km";
                    break;
                case "pt":
                    outputUnit = "pt";
                    break;
                case "pa":
                case "pica":
                    outputUnit = "pa";
                    break;
                default:
                    outputUnit = "mi";
                    break;
            }
            return outputUnit;
        }

        /// <summary>
        /// Returns a display length abbr for displaying scalebar dimensions.
        /// </summary>
        /// <param name="inputUnits">Input length abbreviation</param>
        /// <returns>Returns a display length abbreviation for scalebar dimensions.</returns>
        public static string GetDisplayLengthAbbr(string inputUnits)
        {
            string lengthAbr = "";
            // inputUnits must not be null. Any abbreviation not listed, including the long
            // synonyms, shows as miles.
            inputUnits = inputUnits.ToLower();

            if (inputUnits == "in")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_InchesAbbr;
            }
            else if (inputUnits == "li")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_LinksAbbr;
            }
            else if (inputUnits == "ft")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_FeetAbbr;
            }
            else if (inputUnits == "sft")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_SurveyFtAbbr;
            }
            else if (inputUnits == "yd")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_YardsAbbr;
            }
            else if (inputUnits == "rd")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_RodsAbbr;
            }
            else if (inputUnits == "ch")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_ChainsAbbr;
            }
            else if (inputUnits == "mi")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_MilesAbbr;
            }
            else if (inputUnits == "nmi")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_NMilesAbbr;
            }
            else if (inputUnits == "mm")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_MillimetersAbbr;
            }
            else if (inputUnits == "cm")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_CentimetersAbbr;
            }
            else if (inputUnits == "m")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_MetersAbbr;
            }
            else if (inputUnits == "km")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_KilometersAbbr;
            }
            else if (inputUnits == "pt")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_PointsAbbr;
            }
            else if (inputUnits == "pa")
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_PicasAbbr;
            }
            else
            {
                lengthAbr = Properties.Resources.ScaleBarPropertiesDialog_MilesAbbr;
            }
            return lengthAbr;
        }

        #endregion
    }
}
