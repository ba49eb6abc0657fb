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
    public class CustomRectangleMapTool : MapTool
    {
        /// <summary>
        /// Constructs a <see cref="TeltaTro.Tools.CustomRectangleMapTool"/>.
        /// </summary>
        /// <param name="alterobject">True allows for altering certain properties of the <see cref="TeltaTro.Engine.Selection"/> object.</param>
        /// <param name="callcomplete">Specifies whether to end the MapTool and generate the ToolEndingEventArgs event. Use true for callcomplete to perform default processing after a user-end function.</param>
        /// <param name="drawrubberobject">Not implemented.</param>
        /// <param name="featureViewer">The <see cref="TeltaTro.Mapping.FeatureViewer"/> object.</param>
        /// <param name="hwnd">The Window Handle (or hwnd) of the window displaying the Map.</param>
        /// <param name="maptools">The <see cref="TeltaTro.Tools.MapTools"/> object associated with this MapTool.</param>
        /// <param name="iMouseToolProperties">The desired mouse properties.</param>
        /// <param name="iMapToolProperties">The desired map tool properties.</param>
        public CustomRectangleMapTool(bool alterobject, bool callcomplete, bool drawrubberobject
            , TeltaTro.Mapping.FeatureViewer featureViewer, int hwnd, MapTools maptools, 
            IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties)
            : base(featureViewer, iMouseToolProperties, iMapToolProperties)
        {            
            // Init runs after the base constructor so this.MapToolData exists. The native tool
            // reports through the ToolStatus of maptools, which is why maptools must not be null.
            Init(alterobject, callcomplete, drawrubberobject, featureViewer.mObjWin,
                featureViewer.Window, hwnd, maptools.ToolStatus._mtoolstatus, this.MapToolData);                                           
        }

        private void Init(bool alterobject, bool callcomplete, bool drawrubberobject, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC mObjWin
            , TeltaTro.WindowWrapper.mWindow window, int hwnd, TeltaTro.ToolsWrapper.mToolStatus mtoolstatus, TeltaTro.ToolsWrapper.IToolData iToolData)
        {
            // The native rectangle tool is created with the same flag order as the other custom
            // shape tools: alterobject, callcomplete, drawrubberobject.
            _toolswrapper = TeltaTro.ToolsWrapper.mMITool.CreateCustomRectangleTool(iToolData, alterobject, callcomplete, 
                drawrubberobject, mObjWin, window, hwnd, mtoolstatus);
        }
    }
}
