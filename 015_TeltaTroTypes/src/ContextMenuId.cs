namespace TeltaTro.Types
{
    /// <summary>
    /// Enumeration to identify context menu
    /// </summary>
    public enum ContextMenuId
    {
        /// <summary>
        /// Default ContextMenuId
        /// </summary>
        DefaultShortcut = 16,
        /// <summary>
        /// Shortcut menu id for the mapper window
        /// </summary>
        MapperShortcut = 17,
        /// <summary>
        /// Shortcut menu id for the browser window
        /// </summary>
        BrowserShortcut = 18,
        /// <summary>
        /// Shortcut menu id for the layout window
        /// </summary>
        LayoutShortcut=19,
        /// <summary>
        /// Shortcut menu id for the command window
        /// </summary>
        CmdShortcut=21,
        /// <summary>
        /// Shortcut menu id for the redistrict window
        /// </summary>
        RedistrictShortcut = 22,

        /// <summary>
        /// Shortcut menu id for the legend window
        /// </summary>
        LegendShortcut=23,
        /// <summary>
        /// Shortcut menu id for the 3d map window
        /// </summary>
        ThreeDMapShortcut = 25,
        /// <summary>
        /// Shortcut menu id for the message window
        /// </summary>
        MessageWinShortcut = 26,
        /// <summary>
        /// Shortcut menu id for the statistics window
        /// </summary>
        StatisticsWinShortcut =27,
       
        /// <summary>
        /// Shortcut menu id for the adornment window
        /// </summary>
        AdornmentShortcut = 32,
        /// <summary>
        /// Shortcut menu id for the layer control
        /// </summary>
        LcLayersShortcut = 33,
        /// <summary>
        /// Shortcut menu id for the layer control maps
        /// </summary>
        LcMapsShortcut = 34,
        /// <summary>
        /// Shortcut menu id for the layer control group
        /// </summary>
        LcGroupsShortcut = 35,
        /// <summary>
        /// Shortcut menu id for table adornments
        /// </summary>
        TableAdornmentShortcut = 36,
        /// <summary>
        /// Shortcut menu id for the table list tables
        /// </summary>
        TableListTablesShortcut = 37,
        /// <summary>
        /// Shortcut menu id for layer control style overrides
        /// </summary>
        LcOverridesShortcut = 38,
        /// <summary>
        /// Shortcut menu id for the Browser tool
        /// </summary>
        DataGridColFilterShortcut = 47,
        /// <summary>
        ///Shortcut menu id for the Browser tool column selection
        /// </summary>
        DataGridColFilterSelectShortcut = 48,
        /// <summary>
        /// Shortcut menu id for the Legend Designer window
        /// </summary>
        LegendDesignerShortcut = 50,
        /// <summary>
        /// Shortcut menu id for the layout window
        /// </summary>
        LayoutCanvasShortcut = 52,
        /// <summary>
        /// Shortcut menu id for the frame window in layout window
        /// </summary>
        LayoutFrameShortcut = 53,
        /// <summary>
        /// Shortcut menu id for the window list control
        /// </summary>
        WindowListShortcut = 54,
        /// <summary>
        /// Shortcut menu id for the connection list control
        /// </summary>
        ConnectionListShortcut = 55,
        /// <summary>
        /// Shortcut menu id for the layout canvas tool box
        /// </summary>
        LayoutThumbnailShortcut = 56,
        /// <summary>
        /// Shortcut menu id for the Embedded Legend
        /// </summary>
        EmbeddedLegendShortcut = 57,

        // The names the application object and the host's menu definitions give these menus.
        NoContextMenu = 0,
        MapperContextMenu = MapperShortcut,
        MapContextMenu = MapperShortcut,
        MAP = MapperShortcut,
        BrowserContextMenu = BrowserShortcut,
        BrowseContextMenu = BrowserShortcut,
        LayoutContextMenu = LayoutShortcut,
        LayoutCanvasContextMenu = LayoutCanvasShortcut,
        LayoutFrameContextMenu = LayoutFrameShortcut,
        LayoutThumbnailContextMenu = LayoutThumbnailShortcut,
        GraphContextMenu = 58,
        VisualizerContextMenu = 59,
        ExportContextMenu = 60
    }
}
