using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using TeltaTro.Data;


namespace TeltaTro.Tools
{
    /// <summary>
    /// Indicates the phase of tool processing at which this event is fired.  The phases of processing
    /// consist of - Start, During, End and Cancel.  Tools which are complex and which use the above
    /// phases of processing such as Draw, Zoom, etc fire this status on their operation.  The tools
    /// simple in nature such as pan, circle and rectangle annotation which use a single step of processing
    /// will fire a Start Ending status.
    /// </summary>
    public enum ToolStatus
    {
        /// <summary>
        /// When the tool's status is 'Start' it means that the tool has been triggered.  The application
        /// can use this opportunity to implement any special behavior which should occur when the tool 
        /// processing begins.  Triggering of the tool has the following meanings:  For Annotation tools
        /// use the Region button of the Draw Ribbon; for Select, Zoom and Pan tools use the left mouse button;
        /// for probe use the Ctrl-Left mouse button.
        /// </summary>
        Start = 1,
        /// <summary>
        /// When the tool's status is 'InProgress' it means that the user has pressed the left mouse button
        /// the mouse remains pressed and is then moved across the Map window.  In response to the left
        /// mouse button down and move operation the tool will fire an event with a status of 'InProgress'.
        /// This event is fired once for every movement in the mouse.  This event is not available to simple
        /// tools.
        /// </summary>
        InProgress = 2,
        /// <summary>
        /// When the tool's status is 'End' the tool fires this event when the user releases the left  mouse
        /// button.  Unless otherwise stated, this is the time to refresh participating layers and update
        /// scrollbars.
        /// </summary>
        End = 3,
        /// <summary>
        /// When the user stops a tool's operation, the tool fires this event indicating the current
        /// tool's status.  There are a number of ways to cancel the operation of a tool.  The user can
        /// problematically press the Escape key to stop the operation.  If the user right mouse clicks a
        /// shortcut menu appears with a CheckBox menu option 'Enable Shortcut Menu'.  If the user selects 
        /// this item the tool's operation is cancelled.  
        /// </summary>
        Cancel = 4
    }

    #region Event Definitions

    /// <summary>
    /// The delegate for the code that responds to the ToolActivating event
    /// </summary>
    public delegate void ToolActivatingEventHandler(object sender, ToolActivatingEventArgs e);

    /// <summary>
    /// The delegate for the code that responds to the ToolActivated event
    /// </summary>
    public delegate void ToolActivatedEventHandler(object sender, ToolActivatedEventArgs e);

    /// <summary>
    /// The delegate for the code that responds to the ToolUsed event. 
    /// </summary>        
    public delegate void ToolUsedEventHandler(object sender, ToolUsedEventArgs e);

    /// <summary>
    /// The delegate for the code that responds to the ToolEnding event
    /// </summary>
    public delegate void ToolEndingEventHandler(object sender, ToolEndingEventArgs e);

    /// <summary>
    /// The delegate for the code that responds to the LabelAdding event
    /// </summary>
    public delegate void LabelAddingEventHandler(object sender, LabelAddingEventArgs e);

    /// <summary>
    /// The delegate for the code that responds to the LabelAdded event
    /// </summary>
    public delegate void LabelAddedEventHandler(object sender, LabelAddedEventArgs e);

    /// <summary>
    /// The delegate for the code that responds to the UnsnappedFromNode event
    /// </summary>
    public delegate void UnsnappedFromNodeEventHandler(object sender, UnsnappedFromNodeEventArgs e);

    /// <summary>
    /// The delegate for the code that responds to the SnappedToNode event
    /// </summary>
    public delegate void SnappedToNodeEventHandler(object sender, SnappedToNodeEventArgs e);

    /// <summary>
    /// The delegate for the code that responds to the NodeChanging event
    /// </summary>
    public delegate void NodeChangingEventHandler(object sender, NodeChangingEventArgs e);

    /// <summary>
    /// The delegate for the code that responds to the NodeChanged event
    /// </summary>
    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

    #endregion /// Event Definitions

    #region Node Editing Enumerations

    /// <summary>
    /// The possible modes in which nodes can be changed on a line or region geometry
    /// through commands such as adding, moving, deleting nodes, inserting parts and
    /// pasting geometry.
    /// </summary>
    public enum NodeChangeMode
    {
        /// <summary>
        /// The node is being added to the existing geometry
        /// </summary>
        Add,

        /// <summary>
        /// The node is being moved from its old location to its new location
        /// </summary>
        Move,

        /// <summary>
        /// The node is being deleted from the existing geometry
        /// </summary>
        Delete
    }

    /// <summary>
    /// Defines how a selection is made if the current selection is not empty.
    /// </summary>
    public enum SelectionMode
    {
        /// <summary>
        /// Replace any previous selection.
        /// </summary>
        Replace,

        /// <summary>
        /// Add matching objects to the previous selection.
        /// </summary>
        AddTo,

        /// <summary>
        /// Remove matching objects from the previous selection.
        /// </summary>
        RemoveFrom
    }

    #endregion /// Node Editing Enumerations
}
