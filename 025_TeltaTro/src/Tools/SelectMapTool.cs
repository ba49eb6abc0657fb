using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace TeltaTro.Tools
{
    /// <summary>
    /// Base class for mouse tools that select and edit features on a map.
    /// </summary>
    [Serializable()]
    public abstract class SelectMapTool : MapTool, ISelectMapToolProperties, ISerializable
    {
        /// <summary>
        /// Holds every selection setting; the properties below only forward to its
        /// SelectMapToolProperties.
        /// </summary>
        private SelectMapToolData _selectMapToolData;

        /// <summary>
        /// Initializes a new instance of the SelectMapTool class with default cursors, default tool status, 
        /// and default select map tool status.
        /// </summary>
        protected SelectMapTool(TeltaTro.Mapping.FeatureViewer featureViewer
            , IMouseToolProperties defaultMouseToolProperties
            , IMapToolProperties defaultMapToolProperties
            , ISelectMapToolProperties defaultSelectMapToolProperties)
            : base(featureViewer, defaultMouseToolProperties, defaultMapToolProperties)
        {
            // Each tool gets its own properties object built from the shared select defaults.
            SelectMapToolProperties selectMapToolProperties = new SelectMapToolProperties(defaultSelectMapToolProperties);

            // Created after the base constructor has run, and never by the serialization
            // constructor, so code reached before this line or on a deserialized tool sees null.
            _selectMapToolData = new SelectMapToolData(featureViewer, selectMapToolProperties);
        }

        /// <summary>
        /// Serialization ctor
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        protected SelectMapTool(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Gets the SelectMapToolData for this SelectMapTool.
        /// </summary>
        internal SelectMapToolData SelectMapToolData
        {
            // Null for a tool built by the serialization constructor.
            get { return _selectMapToolData; }
        }

        #region Attributes

        /// <summary>
        /// Gets and sets the TeltaTro Map Control instance that this mouse tool will interact with.
        /// </summary>
        [Bindable(false), Category("Action"), DefaultValue(null),
        Browsable(true), Description("TeltaTro Map Control Instance")]
        public override TeltaTro.Mapping.FeatureViewer FeatureViewer
        {
            get { return base.FeatureViewer; }
            set
            {
                // The base is updated first, so the viewer is stored even when the data object
                // does not exist yet.
                base.FeatureViewer = value;
                // The null check covers the time before the constructor body runs. The as cast
                // gives null rather than an exception when the viewer is not a Map.
                if (_selectMapToolData != null)
                    _selectMapToolData.Map = value as TeltaTro.Mapping.Map;
            }
        }

        /// <summary>
        /// Gets or sets the layer filter that specifies the available for selection.
        /// </summary>
        [Browsable(false)]
        [Obsolete("This member is obsolete.  Use the version of this member without any parameters instead.", true)]
        public TeltaTro.Mapping.IMapLayerFilter SelectableLayerFilter
        {
            // Reads and writes go straight to the shared properties object; any checks happen
            // there.
            get { return _selectMapToolData.SelectMapToolProperties.SelectableLayerFilter; }
            set { _selectMapToolData.SelectMapToolProperties.SelectableLayerFilter = value; }
        }


        /// <summary>
        /// Gets and sets the layer filter by editable layers can be in.  If a layer is in the selectable
        /// layers but not in the editable, then only attribute modifications can be made.  If a layer
        /// is neither in the selectable not editable layers, then modifications to the feature of that
        /// layer will be ignorred.
        /// </summary>
        [Browsable(false)]
        [Obsolete("This member is obsolete.  Use the version of this member without any parameters instead.", true)]
        public TeltaTro.Mapping.IMapLayerFilter EditableLayerFilter
        {
            get { return _selectMapToolData.SelectMapToolProperties.EditableLayerFilter; }
            set { _selectMapToolData.SelectMapToolProperties.EditableLayerFilter = value; }
        }

        /// <summary>
        /// Gets and sets the selection that the select button on the map control will manipulate.  Note that
        /// the selection must be in the layer controls selectable layers property.
        /// </summary>
        [Browsable(false)]
        [Obsolete("This member is obsolete.  Use the version of this member without any parameters instead.", false)]
        public TeltaTro.Engine.Selection Selection
		{
            get { return _selectMapToolData.SelectMapToolProperties.Selection; }
            set { _selectMapToolData.SelectMapToolProperties.Selection = value; }
        }

        /// <summary>
        /// Gets and sets the EditMode of the Map control.
        /// </summary>
        [Bindable(false), Category("Behavior"),
         Browsable(true), Description("EditMode of map control")]
        public EditMode EditMode
        {
			// Forwarded unchanged; the value is stored in the properties object, not in the tool.
			get { return _selectMapToolData.SelectMapToolProperties.EditMode; }
			set { _selectMapToolData.SelectMapToolProperties.EditMode = value; }
        }

        /// <summary>
        /// Gets and sets a value indicating whether dynamic selection is enabled.
        /// </summary>
        [Browsable(false)]
        [Obsolete("This member is obsolete.  Use the version of this member without any parameters instead.", true)]
        public bool DynamicSelectionEnabled
        {
            get { return _selectMapToolData.SelectMapToolProperties.DynamicSelectionEnabled; }
            set { _selectMapToolData.SelectMapToolProperties.DynamicSelectionEnabled = value; }
        }

        /// <summary>
        /// Gets and sets a value indicating whether user initiate edit on Map control labels.
        /// </summary>
        [Bindable(false), Category("Behavior"), DefaultValue(null),
        Browsable(true), Description("Whether to allow Map control labels editing")]
        public bool LabelsAreEditable
        {
            get { return _selectMapToolData.SelectMapToolProperties.LabelsAreEditable; }
            set { _selectMapToolData.SelectMapToolProperties.LabelsAreEditable = value; }
        }

        /// <summary>
		/// Gets and sets a value that indicates the selection of duplicate features.
		/// If true any duplicated nodes are also moved. Otherwise, no duplicated nodes are moved.
		/// </summary>
		[Bindable(false), Category("Behavior"),
		 Browsable(true), Description("MoveDuplicateNodesMode of Map control")]
        public DuplicateNode MoveDuplicateNodesMode
		{
			get { return _selectMapToolData.SelectMapToolProperties.MoveDuplicateNodesMode; }
			set { _selectMapToolData.SelectMapToolProperties.MoveDuplicateNodesMode = value; }
		}

        /// <summary>
		/// Gets and sets a value that indicates the selection of duplicate nodes.
		/// If true any duplicated nodes are also deleted. Otherwise, no duplicated nodes are deleted.
		/// </summary>
		[Bindable(false), Category("Behavior"), DefaultValue(DuplicateNode.None),
		 Browsable(true), Description("DeleteDuplicateNodesMode of Map control")]
		public DuplicateNode DeleteDuplicateNodesMode
		{
            get { return _selectMapToolData.SelectMapToolProperties.DeleteDuplicateNodesMode; }
            set { _selectMapToolData.SelectMapToolProperties.DeleteDuplicateNodesMode = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this SelectMapTool is linked to a DefaultSelectMapToolProperties
        /// </summary>
        [Browsable(false)]
        public bool HasDefaultSelectMapToolProperties
        {
            // Reports the link kept by the properties object; the tool keeps no link of its own.
            get { return _selectMapToolData.SelectMapToolProperties.HasDefaultSelectMapToolProperties; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this SelectMapTool is using the default selectable layer filter.
        /// </summary>
        public bool UseDefaultSelectableLayerFilter
        {
            // Each Use-default flag is forwarded unchanged, so any rule about when it may be set
            // is enforced by SelectMapToolProperties.
            get { return _selectMapToolData.SelectMapToolProperties.UseDefaultSelectableLayerFilter; }
            set { _selectMapToolData.SelectMapToolProperties.UseDefaultSelectableLayerFilter = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this SelectMapTool is using the default editable layer filter.
        /// </summary>
        public bool UseDefaultEditableLayerFilter
        {
            get { return _selectMapToolData.SelectMapToolProperties.UseDefaultEditableLayerFilter; }
            set { _selectMapToolData.SelectMapToolProperties.UseDefaultEditableLayerFilter = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this SelectMapTool is using the default selection.
        /// </summary>
        public bool UseDefaultSelection
        {
            get { return _selectMapToolData.SelectMapToolProperties.UseDefaultSelection; }
            set { _selectMapToolData.SelectMapToolProperties.UseDefaultSelection = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this SelectMapTool is using the default edit mode.
        /// </summary>
        public bool UseDefaultEditMode
        {
            get { return _selectMapToolData.SelectMapToolProperties.UseDefaultEditMode; }
            set { _selectMapToolData.SelectMapToolProperties.UseDefaultEditMode = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this SelectMapTool is using the default dynamic selection.
        /// </summary>
        public bool UseDefaultDynamicSelectionEnabled
        {
            get { return _selectMapToolData.SelectMapToolProperties.UseDefaultDynamicSelectionEnabled; }
            set { _selectMapToolData.SelectMapToolProperties.UseDefaultDynamicSelectionEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this SelectMapTool is using the default labels are editable.
        /// </summary>
        public bool UseDefaultLabelsAreEditable
        {
            get { return _selectMapToolData.SelectMapToolProperties.UseDefaultLabelsAreEditable; }
            set { _selectMapToolData.SelectMapToolProperties.UseDefaultLabelsAreEditable = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this SelectMapTool is using the default move duplicates modes.
        /// </summary>
        public bool UseDefaultMoveDuplicateNodesMode
        {
            get { return _selectMapToolData.SelectMapToolProperties.UseDefaultMoveDuplicateNodesMode; }
            set { _selectMapToolData.SelectMapToolProperties.UseDefaultMoveDuplicateNodesMode = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this SelectMapTool is using the default delete duplicate nodes mode.
        /// </summary>
        public bool UseDefaultDeleteDuplicateNodesMode
        {
            get { return _selectMapToolData.SelectMapToolProperties.UseDefaultDeleteDuplicateNodesMode; }
            set { _selectMapToolData.SelectMapToolProperties.UseDefaultDeleteDuplicateNodesMode = value; }
        }



        // Events


        /// <summary>
        /// Fires when the SelectableLayerFilter property has changed
        /// </summary>
        [Obsolete("This member is obsolete.  Use the version of this member without any parameters instead.", true)]
        public event TeltaTro.Mapping.MapLayerFilterChangedEventHandler SelectableLayerFilterChanged
        {
            // Subscriptions are held by the properties object, so removing a handler must also go
            // through this tool or that object.
            add { _selectMapToolData.SelectMapToolProperties.SelectableLayerFilterChanged += value; }
            remove { _selectMapToolData.SelectMapToolProperties.SelectableLayerFilterChanged -= value; }
        }

        /// <summary>
        /// Fires when the EditableLayerFilter property has changed
        /// </summary>
        [Obsolete("This member is obsolete.  Use the version of this member without any parameters instead.", false)]
        public event TeltaTro.Mapping.MapLayerFilterChangedEventHandler EditableLayerFilterChanged
        {
            add { _selectMapToolData.SelectMapToolProperties.EditableLayerFilterChanged += value; }
            remove { _selectMapToolData.SelectMapToolProperties.EditableLayerFilterChanged -= value; }
        }

        /// <summary>
        /// Fires when the Selection property has changed
        /// </summary>
        [Obsolete("This member is obsolete.  Use the version of this member without any parameters instead.", false)]
        public event EventHandler SelectionChanged
        {
            add { _selectMapToolData.SelectMapToolProperties.SelectionChanged += value; }
            remove { _selectMapToolData.SelectMapToolProperties.SelectionChanged -= value; }
        }

        /// <summary>
        /// Fires when the EditMode property has changed
        /// </summary>
        public event EventHandler EditModeChanged
        {
            // This is the only selection change event here that is not obsolete.
            add { _selectMapToolData.SelectMapToolProperties.EditModeChanged += value; }
            remove { _selectMapToolData.SelectMapToolProperties.EditModeChanged -= value; }
        }

        /// <summary>
        /// Fires when the DynamicSelectionEnabled property has changed
        /// </summary>
        [Obsolete("This member is obsolete.  Use the version of this member without any parameters instead.", true)]
        public event EventHandler DynamicSelectionEnabledChanged
        {
            add { _selectMapToolData.SelectMapToolProperties.DynamicSelectionEnabledChanged += value; }
            remove { _selectMapToolData.SelectMapToolProperties.DynamicSelectionEnabledChanged -= value; }
        }

        /// <summary>
        /// Fires when the LabelsAreEditable property has changed
        /// </summary>
        [Obsolete("This member is obsolete.  Use the version of this member without any parameters instead.", true)]
        public event EventHandler LabelsAreEditableChanged
        {
            add { _selectMapToolData.SelectMapToolProperties.LabelsAreEditableChanged += value; }
            remove { _selectMapToolData.SelectMapToolProperties.LabelsAreEditableChanged -= value; }
        }

        /// <summary>
		/// Fires when the MoveDuplicateNodesMode property has changed
        /// </summary>
        [Obsolete("This member is obsolete.  Use the version of this member without any parameters instead.", true)]
        public event EventHandler MoveDuplicateNodesModeChanged
		{
            add { _selectMapToolData.SelectMapToolProperties.MoveDuplicateNodesModeChanged += value; }
            remove { _selectMapToolData.SelectMapToolProperties.MoveDuplicateNodesModeChanged -= value; }
        }

        /// <summary>
		/// Fires when the DeleteDuplicateNodesMode property has changed
        /// </summary>
        [Obsolete("This member is obsolete.  Use the version of this member without any parameters instead.", true)]
        public event EventHandler DeleteDuplicateNodesModeChanged
		{
            add { _selectMapToolData.SelectMapToolProperties.DeleteDuplicateNodesModeChanged += value; }
            remove { _selectMapToolData.SelectMapToolProperties.DeleteDuplicateNodesModeChanged -= value; }
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// This method is not supported.
        /// member of ISerializable
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Serialization context</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            // Defers only to the base, which writes nothing, so no selection setting is
            // serialized.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// This method is not supported.
        /// member of ISerializable
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Serialization context</param>
        public override void SetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Defers only to the base, which reads nothing, so no selection setting is restored.
            base.SetObjectData(info, context);
        }

        #endregion
    }
}
