namespace TeltaTro.ToolsWrapper
{
    using System;

    /// <summary>A set of properties that apply to an edit node tool at the time the geoobject is selected and the edit tool is invoked.
    /// <para>Required Namespace: TeltaTro.ToolsWrapper</para></summary>
    public enum eEditMode
    {
        /// <summary>Edit is turned off.
        /// <para>Required Namespace: TeltaTro.ToolsWrapper</para></summary>
        EditNone = 0,
        /// <summary>Object editing mode.
        /// <para>Required Namespace: TeltaTro.ToolsWrapper</para></summary>
        EditObject = 1,
        /// <summary>Node editing mode.
        /// <para>Required Namespace: TeltaTro.ToolsWrapper</para></summary>
        EditNodes = 2,
        /// <summary>Enable insertion of nodes and lines into the edited geoobject when using the NodeTool.
        /// <para>Required Namespace: TeltaTro.ToolsWrapper</para></summary>
        EditAddNode = 4,
        // Names by which the engine API and other parts call these values (aliases).
        MI_EM_NONE = EditNone,
    }

    /// <summary>Defines selection methods.
    /// <para>Required Namespace: TeltaTro.ToolsWrapper</para></summary>
    internal enum SelectionType
    {
        /// <summary>
        /// NEW is 0, so a default value of this enum starts a new selection.
        /// </summary>
        MI_SELECTION_NEW = 0,
        MI_SELECTION_ADD_TO = 1,
        MI_SELECTION_REMOVE_FROM = 2,
        // Names by which the engine API and other parts call these values (new values above the engine codes stand for names no code here holds).
        SELECTION_TYPE_SELECT_ALL = 1000,
        SELECTION_TYPE_SELECT_REGION = 1001,
    }

    /// <summary>
    /// Feature operations take 0 to 3 and node operations take 4 to 6.
    /// </summary>
    internal enum mOperationMode
    {
        FeatureMove = 0,
        FeatureResize = 1,
        FeatureRotate = 2,
        FeatureDelete = 3,
        NodeMove = 4,
        NodeAdd = 5,
        NodeDelete = 6,
        // Names by which the engine API and other parts call these values (aliases).
        OP_MODE_MOVE = FeatureMove,
        OP_MODE_RESIZE = FeatureResize,
        OP_MODE_ROTATE = FeatureRotate,
        OP_MODE_DELETE = FeatureDelete,
        OP_MODE_NODE_MOVE = NodeMove,
        OP_MODE_NODE_ADD = NodeAdd,
        OP_MODE_NODE_DELETE = NodeDelete,
    }
}
