/*
 * Builds a custom line tool: after the MapTool base constructor runs, Init asks the tools wrapper
 * to create the underlying line tool from the viewer's window data, the shared tool status and
 * this tool's MapToolData.
 */
#region Namespaces

using System.Windows.Forms;


#endregion

namespace TeltaTro.Tools
{
    /// <summary>
    /// A user-defined mouse tool for drawing a line.
    /// </summary>
    public class CustomLineMapTool : MapTool
    {
        /// <summary>
        /// Constructs a CustomLineMapTool.
        /// </summary>
        public CustomLineMapTool(bool alterobject, bool callcomplete, bool drawrubberobject
            , TeltaTro.Mapping.FeatureViewer featureViewer, int hwnd, MapTools maptools
            , IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties)
            : base(featureViewer, iMouseToolProperties, iMapToolProperties)
        {
            // MapToolData is read here, after the base constructor has run. featureViewer cannot
            // be null, because its members are read directly.
            Init(alterobject, callcomplete, drawrubberobject, featureViewer.mObjWin,
                featureViewer.Window, hwnd, maptools.ToolStatus._mtoolstatus, this.MapToolData);
        }

        private void Init(bool alterobject, bool callcomplete, bool drawrubberobject, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC mObjWin
            , TeltaTro.WindowWrapper.mWindow window, int hwnd, TeltaTro.ToolsWrapper.mToolStatus mtoolstatus, TeltaTro.ToolsWrapper.IToolData iToolData)
        {
            // The three flags pass through unchanged, and the created tool is kept in the
            // inherited _toolswrapper field.
            _toolswrapper = TeltaTro.ToolsWrapper.mMITool.CreateCustomLineTool(iToolData, alterobject, callcomplete, drawrubberobject, mObjWin
                    , window, hwnd, mtoolstatus);
        }
    }
}
