#region Namespaces

using System.Windows.Forms;
using System.Drawing;


#endregion

namespace TeltaTro.Tools
{
    /// <summary>
    /// A tool for beginning Text Creation.
    /// </summary>
    public class AddTextMapTool : AddMapTool
    {
        /// <summary>
        /// Holds the selection settings that the layer filter properties below read and write. The
        /// native text tool also receives it.
        /// </summary>
        SelectMapToolData _selectMapToolData;
        MapTools _maptools;
        /// <summary>
        /// Creates the default Text Add Map Tool.
        /// </summary>
        /// <param name="featureViewerControl">A <see cref="TeltaTro.Windows.Controls.FeatureViewerControl"/>.</param>
        /// <param name="maptools">A <see cref="MapTools"/>.</param>
        /// <param name="iMouseToolProperties">Mouse Tool Properties.</param>
        /// <param name="iMapToolProperties">Map Tool Properties.</param>
        /// <param name="defaultSelectMapToolProperties">Default Select Map Tool Properties.</param>
        /// <param name="defaultAddMapToolProperties">Default Add Map Tool Properties.</param>
        public AddTextMapTool(TeltaTro.Windows.Controls.FeatureViewerControl featureViewerControl, MapTools maptools,
            IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties,
            ISelectMapToolProperties defaultSelectMapToolProperties,
            IAddMapToolProperties defaultAddMapToolProperties) : base(featureViewerControl.Viewer, iMouseToolProperties, iMapToolProperties, defaultAddMapToolProperties)
        {
            // The defaults are wrapped in a new properties object, so later changes through this
            // tool's filter properties go to that object.
            SelectMapToolProperties selectMapToolProperties = new SelectMapToolProperties(defaultSelectMapToolProperties);
            _selectMapToolData = new SelectMapToolData(featureViewerControl.Viewer, selectMapToolProperties);
            // Status goes through AddToolStatus, not ToolStatus. The handle of the control is
            // passed as a 32-bit int, as the native layer expects.
            Init(featureViewerControl.Viewer.mObjWin, featureViewerControl.Viewer.Window, featureViewerControl.Handle.ToInt32(), maptools.AddToolStatus._mtoolstatus, this.MapToolData, _selectMapToolData, this.AddMapToolData);
            _maptools = maptools;
        }

        /// <summary>
        /// Gets or sets the <see cref="TeltaTro.Mapping.IMapLayerFilter"/> for selection.
        /// </summary>
        public TeltaTro.Mapping.IMapLayerFilter SelectableLayerFilter
        {
            get { return _selectMapToolData.SelectMapToolProperties.SelectableLayerFilter; }
            set { _selectMapToolData.SelectMapToolProperties.SelectableLayerFilter = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="TeltaTro.Mapping.IMapLayerFilter"/> for selection editing.
        /// </summary>
        public TeltaTro.Mapping.IMapLayerFilter EditableLayerFilter
        {
            get { return _selectMapToolData.SelectMapToolProperties.EditableLayerFilter; }
            set { _selectMapToolData.SelectMapToolProperties.EditableLayerFilter = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tool's default selectable layer filter is used.
        /// </summary>
        public bool UseDefaultSelectableLayerFilter
        {
            get { return _selectMapToolData.SelectMapToolProperties.UseDefaultSelectableLayerFilter; }
            set { _selectMapToolData.SelectMapToolProperties.UseDefaultSelectableLayerFilter= value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tool's default editable layer filter is used.
        /// </summary>
        public bool UseDefaultEditableLayerFilter
        {
            get { return _selectMapToolData.SelectMapToolProperties.UseDefaultEditableLayerFilter; }
            set { _selectMapToolData.SelectMapToolProperties.UseDefaultEditableLayerFilter = value; }
        }

        /// <summary>
        /// Applies the AddText properties rectangle following a resize.
        /// </summary>
        /// <param name="rectangle">The new rectangle.</param>
        public void OnResize(Rectangle rectangle)
        {
            // Calls made before Init has created the native tool are ignored.
            if (_toolswrapper == null)
                return;
            // Only a native add-text tool can be resized. Any other wrapper type makes this method
            // do nothing.
            TeltaTro.ToolsWrapper.mMIAddTextTool mithis = _toolswrapper as TeltaTro.ToolsWrapper.mMIAddTextTool;
            Geometry.LRect r = new TeltaTro.Geometry.LRect(rectangle);
            if (mithis != null)
                mithis.OnResize(ref r);
        }

        private void Init(TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC mObjWin
            , TeltaTro.WindowWrapper.mWindow window, int hwnd, TeltaTro.ToolsWrapper.mToolStatus mtoolstatus, TeltaTro.ToolsWrapper.IToolData iToolData
            , TeltaTro.ToolsWrapper.ISelectToolData iSelectToolData, TeltaTro.ToolsWrapper.IAddToolData iAddToolData)
        {
            // The select data is passed along with the add data, so the native tool can pick
            // features using the same filters exposed here.
            _toolswrapper = TeltaTro.ToolsWrapper.mMIAddTextTool.Create(iToolData, iSelectToolData, iAddToolData, true, mObjWin
                    , window, hwnd, 1, mtoolstatus);
        }

        /// <summary>
        /// Gets or sets the <see cref="TeltaTro.Mapping.FeatureViewer"/> associated with this mouse tool.
        /// </summary>
        /// <value>
        /// <para>
        /// The setter will enable toolbar buttons associated with the new <see cref="TeltaTro.Mapping.FeatureViewer"/> and disable toolbar 
        /// buttons associated with the old <see cref="TeltaTro.Mapping.FeatureViewer"/>, if any.
        /// </para>
        /// <para>
        /// If the setter's <see cref="TeltaTro.Mapping.FeatureViewer"/> is <b>null</b>, 
        /// all toolbar buttons associated with the old <see cref="TeltaTro.Mapping.FeatureViewer"/>, if any, will be disabled.
        /// </para>
        /// </value>
        public override TeltaTro.Mapping.FeatureViewer FeatureViewer
        {
            get
            {
                return base.FeatureViewer;
            }
            set
            {
                base.FeatureViewer = value;
                // The base constructor may assign FeatureViewer before _selectMapToolData exists,
                // hence the null check. A viewer that is not a Map sets the selection map to null.
                if (_selectMapToolData != null)
                    _selectMapToolData.Map = value as TeltaTro.Mapping.Map;
            }
        }

    }
}
