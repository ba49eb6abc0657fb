using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using TeltaTro.Mapping;

namespace TeltaTro.Tools
{
    /// <summary>
    /// An interface for mouse tools which supports setting and getting
    /// common mouse tool properties
    /// This interface also inherits from ISerializable so that themed properties can be serialized
    /// per Mouse Tool instance, as opposed to by Mouse Tool type.
    /// </summary>
    public interface IMouseToolProperties: ISerializable
    {
        /// <summary>
        /// Cursor to be used for a MouseTool.
        /// </summary>
        /// <remarks>
        /// This cursor type isn't validated by the tool. Tools will ignore the cursor
        /// if it isn't supported by their tool type.
        /// </remarks>
        Cursor Cursor { get; set; }

        /// <summary>
        /// Cursor to be used for a MouseTool when the ShiftKey modifier is enabled.
        /// </summary>
        /// <remarks>
        /// This cursor type isn't validated by the tool. Tools will ignore the cursor
        /// if it isn't supported by their tool type.
        /// </remarks>
        Cursor ShiftCursor { get; set; }

        /// <summary>
        /// Cursor to be used for a MouseTool when the ControlKey modifier is enabled.
        /// </summary>
        /// <remarks>
        /// This cursor type isn't validated by the tool. Tools will ignore the cursor
        /// if it isn't supported by their tool type.
        /// </remarks>
        Cursor ControlCursor { get; set; }

        ///<summary>
        ///Gets if the tool has any of its properties set to something
        ///other than the tool type default.
        ///<remarks>
        ///Tools with properties set to anything except the tool type default 
        ///will not be persisted as the default tool type.
        ///</remarks>
        ///</summary>
        bool HasDefaultMouseToolProperties{ get;}

        /// <summary>
        /// Gets or sets whether the Cursor property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultCursor{ get; set; }

        /// <summary>
        /// Gets or sets whether the ShiftCursor property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultShiftCursor{ get; set; }

        /// <summary>
        /// Gets or sets whether the ControlCursor property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultControlCursor{ get; set; }

        /// <summary>
        /// Called when the Cursor property of a MouseTool changes
        /// </summary>
        event EventHandler CursorChanged;

        /// <summary>
        /// Called when the ShiftCursor property of a MouseTool changes
        /// </summary>
        event EventHandler ShiftCursorChanged;

        /// <summary>
        /// Called when the ControlCursor property of a MouseTool changes
        /// </summary>
        event EventHandler ControlCursorChanged;

    }

    /// <summary>
    /// An interface for mouse tools which support snapping and infotips
    /// and which supports setting and getting common tool properties
    /// Several types of tools will implement this interface, the interface
    /// also inherits from ISerializable so that themed properties can be serialized
    /// per Map tool instance, as opposed to by map tool type.
    /// </summary>
    public interface IMapToolProperties: ISerializable
    {
        /// <summary>
        /// Layer Filter applied to InfoTip Layers
        /// </summary>
        IMapLayerFilter InfoTipLayerFilter
        {
            // The filter chooses which layers InfoTips are taken from; replacing it raises
            // InfoTipLayerFilterChanged.
            get;
            set;
        }

        /// <summary>
        /// The Layer Expressions applied to the identified layers
        /// </summary>
        Hashtable InfoTipLayerExpressions
        {
            // Keys and values are untyped in a Hashtable, so the implementation decides which
            // layer keys and expression values it accepts.
            get;
            set;
        }


        /// <summary>
        /// Determines whether an InfoTip should be displayed over the object on the mouse position
        /// </summary>
        bool InfoTipsEnabled
        {
            // Toggling this raises InfoTipsEnabledChanged; UseDefaultInfoTipsEnabled records
            // whether the value still equals the tool type default.
            get;
            set;
        }

        /// <summary>
        /// The delay before showing the InfoTip in milliseconds.
        /// </summary>
        /// <remarks>
        /// The InfoTip pop-up is automatically dismissed after InfoTipTimeDelay time has passed,
        /// so your shortest time should be as long as the maximum time you expect a user to be
        /// looking at the InfotTip content behind the cursor. The default value is
        /// 800 milliseconds.  If InfoTipTimerDelay=0 the tooltip is never dismissed automatically.
        /// </remarks>
        /// <exception cref="TeltaTro.MapXException">Thrown if value is not greater than zero</exception>
        short InfoTipTimerDelay
        {
            // The value is in milliseconds and its range is limited to a short, so the longest
            // delay is 32767 ms, about 32.8 seconds. The remarks give 0 as never dismissing, while
            // the exception note rejects values not greater than zero, so check the implementation
            // before depending on 0.
            get;
            set;
        }

        /// <summary>
        /// Layer Filter applied to the Snap Layers
        /// </summary>
        IMapLayerFilter SnapLayerFilter
        {
            // The filter chooses which layers the cursor can snap to; it applies only while
            // SnapEnabled is true.
            get;
            set;
        }

        /// <summary>
        /// Determines whether snapping is enabled or disabled
        /// </summary>
        bool SnapEnabled
        {
            // Turning snapping off leaves SnapLayerFilter and SnapTolerance as they are, so
            // re-enabling uses the earlier settings.
            get;
            set;
        }

        /// <summary>
        /// The tolerance of snapping
        /// </summary>
        /// <exception cref="TeltaTro.MapXException">Thrown if value is not greater than zero</exception>
        short SnapTolerance
        {
            // Values not greater than zero are documented to throw MapXException, so the valid
            // range is 1 to 32767.
            get;
            set;
        }

        ///<summary>
        ///Gets if the tool has any of its properties set to something
        ///other than the tool type default.
        ///<remarks>
        ///Tools with properties set to anything except the tool type default 
        ///will not be persisted as the default tool type.
        ///</remarks>
        ///</summary>
        bool HasDefaultMapToolProperties{ get;}

        /// <summary>
        /// Gets or sets whether the InfoTipLayerFilter property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultInfoTipLayerFilter{ get; set; }

        /// <summary>
        /// Gets or sets whether the InfoTipLayerExpressions property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultInfoTipLayerExpressions{ get; set; }

        /// <summary>
        /// Gets or sets whether the InfoTipsEnabled property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultInfoTipsEnabled{ get; set; }

        /// <summary>
        /// Gets or sets whether the InfoTipTimerDelay property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultInfoTipTimerDelay{ get; set; }

        /// <summary>
        /// Gets or sets whether the SnapLayerFilter property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultSnapLayerFilter{ get; set; }

        /// <summary>
        /// Gets or sets whether the SnapEnabled property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultSnapEnabled{ get; set; }

        /// <summary>
        /// Gets or sets whether the SnapTolerance property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultSnapTolerance{ get; set; }

        /// <summary>
        /// Use Layer Map Coordinates to select objects
        /// </summary>
        bool SnappedLayerMapCoordinates { get; set; }

        /// <summary>
        /// Called when the InfoTipLayerFilter property of a MouseTool changes
        /// </summary>
        event MapLayerFilterChangedEventHandler InfoTipLayerFilterChanged;

        /// <summary>
        /// Called when the InfoTipLayerExpressions property of a MouseTool changes
        /// </summary>
        event EventHandler InfoTipLayerExpressionsChanged;

        /// <summary>
        /// Called when the InfoTipsEnaled property of a MouseTool changes
        /// </summary>
        event EventHandler InfoTipsEnabledChanged;

        /// <summary>
        /// Called when the InfoTipTimerDelay property of a MouseTool changes
        /// </summary>
        event EventHandler InfoTipTimerDelayChanged;

        /// <summary>
        /// Called when the SnapLayerFilter property of a MouseTool changes
        /// </summary>
        event MapLayerFilterChangedEventHandler SnapLayerFilterChanged;

        /// <summary>
        /// Called when the SnapEnabled property of a MouseTool changes
        /// </summary>
        event EventHandler SnapEnabledChanged;

        /// <summary>
        /// Called when the SnapTolerance property of a MouseTool changes
        /// </summary>
        event EventHandler SnapToleranceChanged;
    }

    /// <summary>
    /// An interface for the Select Tool and its derivatives
    /// which supports setting and getting selectable layer filter,
    /// editable layer filter, selection and edit mode
    /// The interface also inherits from ISerializable so that themed properties
    /// can be serialized per Select tool instance, as opposed to by tool type.
    /// </summary>
    public interface ISelectMapToolProperties: ISerializable
    {
        ///<summary>
        ///Gets and sets the Selectable Layer Filter
        ///This layer filter identifies those layers can be selected on Map.
        ///By default the layer filter is SelectableLayerFilter,
        ///which identifies map layers to which Auto Label is not set.
        ///
        ///The following layer filters are provided as part of CoreEngine
        ///TeltaTro.Mapping.AllLayersFilter,
        ///TeltaTro.Mapping.SelectableLayersFilter,
        ///TeltaTro.Mapping.EditableLayersFilter,
        ///TeltaTro.Mapping.DisplayableLayersFilter
        ///</summary>
        IMapLayerFilter SelectableLayerFilter
        {
            // By default selection uses SelectableLayersFilter; any IMapLayerFilter may be
            // assigned, and a change raises SelectableLayerFilterChanged.
            get;
            set;
        }

        ///<summary>
        ///Gets and sets the Editable Layer Filter
        ///This layer filter identifies those layers can be edited on Map.
        ///By default, the layer filter is TeltaTro.Mapping.EditableLayersFilter,
        ///which identifies map layers without auto label, and updated.
        ///
        ///The following layer filters are provided as part of CoreEngine
        ///TeltaTro.Mapping.AllLayersFilter,
        ///TeltaTro.Mapping.SelectableLayersFilter,
        ///TeltaTro.Mapping.EditableLayersFilter,
        ///TeltaTro.Mapping.DisplayableLayersFilter
        ///</summary>
        IMapLayerFilter EditableLayerFilter
        {
            // By default editing uses EditableLayersFilter; a change raises
            // EditableLayerFilterChanged.
            get;
            set;
        }

        ///<summary>
        ///Tool's selection used when the Select Tool is used
        ///for selecting objects via Core operations. (eg via an Area Select sending the
        ///resulting selection out)
        ///</summary>
        TeltaTro.Engine.Selection Selection
        {
            // This selection receives the results of core operations such as an area select;
            // replacing it raises SelectionChanged.
            get;
            set;
        }

        ///<summary>
        ///Edit Mode of the tool
        ///</summary>
        EditMode EditMode
        {
            // A change raises EditModeChanged; UseDefaultEditMode records whether the mode still
            // equals the tool type default.
            get;
            set;
        }

        ///<summary>
        /// Determines whether dynamic selection is enabled.  Dynamic selection
        /// allows you to see features (as small hatched circles) in a radius from mouse up.
        /// When a single feature or multiple features are 'dynamically' selected
        /// the SelectedMapFeaturesChanged event on the Map object is fired with the selected
        /// features.
        /// </summary>
        bool DynamicSelectionEnabled
        {
            // When this is on, features near the mouse-up point are reported through the Map's
            // SelectedMapFeaturesChanged event.
            get;
            set;
        }

        ///<summary>
        /// When Layer Labels are Editable - you can use the select tool to select and move
        /// layer labels.  When this property is set to false, this ability is disabled.  The default
        /// value is set to true.
        /// <b> Please note that the Annotation Text is always editable, regardless of the setting
        ///for this property, in case of Annotation Layers.</b>
        /// </summary>
        bool LabelsAreEditable
        {
            // Annotation text on annotation layers stays editable even when this is false, so
            // false only stops layer labels from being selected and moved.
            get;
            set;
        }

        /// <summary>
        /// This sets how duplicate nodes are treated when a node is moved; a change raises
        /// MoveDuplicateNodesModeChanged.
        /// </summary>
        DuplicateNode MoveDuplicateNodesMode
        {
            // UseDefaultMoveDuplicateNodesMode records whether this value still equals the tool
            // type default.
            get;
            set;
        }

        /// <summary>
        /// This sets how duplicate nodes are treated when a node is deleted; it is separate from
        /// the move setting, so the two may differ.
        /// </summary>
        DuplicateNode DeleteDuplicateNodesMode
        {
            // A change raises DeleteDuplicateNodesModeChanged, and
            // UseDefaultDeleteDuplicateNodesMode records whether the value is still the tool type
            // default.
            get;
            set;
        }

        ///<summary>
        ///Gets if the tool has any of its properties set to something
        ///other than the tool type default.
        ///<remarks>
        ///Tools with properties set to anything except the tool type default 
        ///will not be persisted as the default tool type.
        ///</remarks>
        ///</summary>
        bool HasDefaultSelectMapToolProperties { get; }

        /// <summary>
        /// Gets or sets whether the SelectableLayerFilter property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultSelectableLayerFilter { get; set; }

        /// <summary>
        /// Gets or sets whether the EditableLayerFilter property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultEditableLayerFilter { get; set; }

        /// <summary>
        /// Gets or sets whether the Selection property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultSelection { get; set; }

        /// <summary>
        /// Gets or sets whether the EditMode property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultEditMode { get; set; }

        /// <summary>
        /// Gets or sets whether the DynamicSelectionEnabled property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultDynamicSelectionEnabled { get; set; }

        /// <summary>
        /// Gets or sets whether the LabelsAreEditable property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultLabelsAreEditable { get; set; }

        /// <summary>
        /// Gets or sets whether the MoveDuplicateNodesMode property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultMoveDuplicateNodesMode { get; set; }

        /// <summary>
        /// Gets or sets whether the DeleteDuplicateNodesMode property is set to
        /// the tool type default. A value of true indicates it is
        /// set to the tool type default.
        /// </summary>
        bool UseDefaultDeleteDuplicateNodesMode { get; set; }

        /// <summary>
        /// Called when the SelectableLayerFilter property of a MouseTool changes
        /// </summary>
        event MapLayerFilterChangedEventHandler SelectableLayerFilterChanged;

        /// <summary>
        /// Called when the EditableLayerFilter property of a MouseTool changes
        /// </summary>
        event MapLayerFilterChangedEventHandler EditableLayerFilterChanged;

        /// <summary>
        /// Called when the Selection property of a MouseTool changes
        /// </summary>
        event EventHandler SelectionChanged;

        /// <summary>
        /// Called when the EditMode property of a MouseTool changes
        /// </summary>
        event EventHandler EditModeChanged;

        /// <summary>
        /// Called when the DynamicSelectionEnabled property of a MouseTool changes
        /// </summary>
        event EventHandler DynamicSelectionEnabledChanged;

        /// <summary>
        /// Called when the LabelsAreEditable property of a MouseTool changes
        /// </summary>
        event EventHandler LabelsAreEditableChanged;

        /// <summary>
        /// Called when the MoveDuplicateNodesMode property of a MouseTool changes
        /// </summary>
        event EventHandler MoveDuplicateNodesModeChanged;

        /// <summary>
        /// Called when the DeleteDuplicateNodesMode property of a MouseTool changes
        /// </summary>
        event EventHandler DeleteDuplicateNodesModeChanged;
    }
}
