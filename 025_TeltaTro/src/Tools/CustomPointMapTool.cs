#region Namespaces

using System.Windows.Forms;


#endregion


namespace TeltaTro.Tools
{
    /// <summary>
    /// A user-defined option for manipulating the mouse. When used, 
    /// allows data access via <see cref="TeltaTro.Tools.ToolUsedEventArgs"/> and 
    /// <see cref="TeltaTro.Tools.ToolEndingEventArgs"/> without 
    /// affecting default map tool behavior.
    /// </summary>
    public class CustomPointMapTool : MapTool
    {
        /// <summary>
        /// Constructs a default <see cref="TeltaTro.Tools.CustomPointMapTool"/> for adding new objects to the first layer in a workspace.
        /// </summary>
        /// <param name="callcomplete">Specifies whether to end the MapTool and generate the ToolEndingEventArgs event. Use true for callcomplete to perform default processing after a user-end function.</param>
        /// <param name="featureViewer">The <see cref="TeltaTro.Mapping.FeatureViewer"/> object.</param>
        /// <param name="hwnd">The Window Handle (or hwnd) of the window displaying the Map.</param>
        /// <param name="maptools">The <see cref="TeltaTro.Tools.MapTools"/> object associated with this MapTool.</param>
        /// <param name="iMouseToolProperties">The desired mouse properties.</param>
        /// <param name="iMapToolProperties">The desired map tool properties.</param>
        public CustomPointMapTool(bool callcomplete, TeltaTro.Mapping.FeatureViewer featureViewer, int hwnd, MapTools maptools, 
            IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties)
            : base(featureViewer, iMouseToolProperties, iMapToolProperties)
        {
            // Init runs after the base constructor so this.MapToolData is available. The viewer's
            // window and the ToolStatus of maptools tie the native tool to this map.
            Init(callcomplete, featureViewer.mObjWin, featureViewer.Window, hwnd, maptools.ToolStatus._mtoolstatus, this.MapToolData);
        }

        private void Init(bool callcomplete, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC mObjWin
            , TeltaTro.WindowWrapper.mWindow window, int hwnd, TeltaTro.ToolsWrapper.mToolStatus mtoolstatus, TeltaTro.ToolsWrapper.IToolData iToolData)
        {
            // Unlike the line, polyline, polygon and rectangle tools, a point tool takes no
            // alterobject or drawrubberobject flag, so only callcomplete controls how it ends.
            _toolswrapper = TeltaTro.ToolsWrapper.mMITool.CreateCustomPointTool(iToolData, callcomplete, mObjWin
                , window, hwnd, mtoolstatus);
        }
    }
}
