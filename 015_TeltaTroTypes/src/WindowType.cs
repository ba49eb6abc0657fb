using System.Collections.Generic;
using System.Threading.Tasks;

namespace TeltaTro.Types
{
    /// <summary>
    /// These are the standard TeltaTro window types.
    /// </summary>
    public enum WindowType
    {
        /// <summary>
        /// A view window, also known as a map
        /// </summary>
        ViewWindow = 1,

        /// <summary>
        /// A browser window
        /// </summary>
        BrowserWindow = 2,

        /// <summary>
        /// A report window
        /// </summary>
        ReportWindow = 3,

        /// <summary>
        /// A graph window
        /// </summary>
        GraphWindow = 4,

        /// <summary>
        /// Not supported
        /// </summary>
        HelpWindow = 5,

        /// <summary>
        /// Not supported
        /// </summary>
        ScriptWindow = 6,

        /// <summary>
        /// Not supported
        /// </summary>
        CommandWindow = 7,

        /// <summary>
        /// A message window (message box window), also called the TeltaTro Message Panel.
        /// </summary>
        MsgWindow = 8,

        /// <summary>
        /// A ButtonPad window
        /// </summary>
        ToolPaletteWindow = 9,

        /// <summary>
        /// A floating window
        /// </summary>
        FloatingWindow = 10,

        /// <summary>
        /// Not supported
        /// </summary>
        MapRulerWindow = 11,

        /// <summary>
        /// An Info Tool window
        /// </summary>
        InfoToolWindow = 12,

        /// <summary>
        /// A Legend Window
        /// </summary>
        LegendWindow = 13,

        /// <summary>
        /// A Statistics window
        /// </summary>
        StatisticsWindow = 15,

        /// <summary>
        /// A status bar window
        /// </summary>
        StatusBarWindow = 16,

        /// <summary>
        /// A Status Bar Popup window
        /// </summary>
        StatusBarPopupWindow = 18,

        /// <summary>
        /// A Button Pad window
        /// </summary>
        ButtonPadWindow = 19,

        /// <summary>
        /// A matrix window
        /// </summary>
        MimatrixWindow = 20,

        /// <summary>
        /// A raster window
        /// </summary>
        RasterWindow = 21,

        /// <summary>
        /// A .DCL color legend window
        /// </summary>
        DcolorWindow = 22,

        /// <summary>
        /// Not supported
        /// </summary>
        AdjrasterWindow = 23,

        /// <summary>
        /// The Help system
        /// </summary>
        MacHelpWindow = 24,

        /// <summary>
        /// A toolbar window
        /// </summary>
        ToolbarWindow = 25,

        /// <summary>
        /// Not supported
        /// </summary>
        ToolbarMgrWindow = 26,

        /// <summary>
        /// Not supported
        /// </summary>
        ViewLegendWindow = 27,

        /// <summary>
        /// A 3D view window
        /// </summary>
        View3DgridWindow = 28,

        /// <summary>
        /// The table list window
        /// </summary>
        TablelistWindow = 29,

        /// <summary>
        /// A report window with its ruler enabled
        /// </summary>
        ReportWindowRuler = 30,

        /// <summary>
        /// The MapList window
        /// </summary>
        MaplistWindow = 31,

        /// <summary>
        /// Not supported
        /// </summary>
        ViewAdornmentWindow = 32,

        /// <summary>
        /// A data grid (TeltaTro Browser window)
        /// </summary>
        DatagridWindow = 33,

        /// <summary>
        /// A Bing GeoCode window
        /// </summary>
        BingGeoCodeWindow = 34,

        /// <summary>
        /// A legend designer window
        /// </summary>
        LegendDesignerWindow = 35,

        /// <summary>
        /// A TeltaTro layout
        /// </summary>
        LayoutWindow = 36,

        /// <summary>
        /// A custom wpf window
        /// </summary>
        CustomWpfWindow = 37,

        /// <summary>
        /// The TeltaTro Workspace Explorer window
        /// </summary>
        WorkspaceExplorer = 38,

        /// <summary>
        /// The TeltaTro Window List window
        /// </summary>
        WindowList = 39,

        /// <summary>
        /// The TeltaTro Tool Manager window
        /// </summary>
        ToolManager = 40,

        /// <summary>
        /// The TeltaTro Task Manager Window
        /// </summary>
        TaskManager = 41,

        /// <summary>
        /// The TeltaTro Connection List window
        /// </summary>
        ConnectionListWindow = 42,

        /// <summary>
        /// The TeltaTro Notification window
        /// </summary>
        NotificationsWindow = 43,

        /// <summary>
        /// The TeltaTro SQL window
        /// </summary>
        SqlWindow = 44,

        /// <summary>
        /// The TeltaTro Python window
        /// </summary>
        PythonWindow = 45,

        /// <summary>
        /// A custom wpf window inside a docking environment
        /// </summary>
        CustomWpfDocWindow = 46,

        // The host's own kinds of window, which the script language does not name.

        /// <summary>
        /// The main page of a layout
        /// </summary>
        LayoutMain = 47,

        /// <summary>
        /// A legend shown as a document window
        /// </summary>
        Legend = 48,

        /// <summary>
        /// A map window being edited
        /// </summary>
        MapEditor = 49,

        /// <summary>
        /// A browser window being edited
        /// </summary>
        BrowserEditor = 50,

        /// <summary>
        /// The MapBasic window
        /// </summary>
        MBWindow = 51,

        /// <summary>
        /// A table metadata window
        /// </summary>
        Metadata = 52,

        /// <summary>
        /// A database query window
        /// </summary>
        ACCESSDBQUERY = 53,

        /// <summary>
        /// The more-tools window of running and registered programs
        /// </summary>
        MORETOOLS = 54,

        /// <summary>
        /// A visualizer window
        /// </summary>
        Visualizer = 55,

        /// <summary>
        /// An export window
        /// </summary>
        Export = 56,

        /// <summary>
        /// A mapper window
        /// </summary>
        Mapper = 57
    }
}
