using System;
using TeltaTro.Engine;

namespace TeltaTro.Windows.Controls
{
    /// <summary> 
    /// Interface that must be supported by ListBox items displayed by the TeltaTro.Windows.Controls.TeltaTroAddRemove control.
    /// </summary>
    public interface IAddRemoveItem : IComparable
    {
        /// <summary>
        /// Execute command. For example, for a Map Layer ListBox, this might be to open a dialog box to alter properties on the TeltaTro.MapLayer object.
        /// </summary>
        void Execute();

        /// <summary>
        /// When returns true, indicates the Execute function can be invoked.
        /// </summary>
        /// <returns>TeltaTro.Windows.Controls.IAddRemoveItem.Execute</returns>
        bool IsExecutable();

        /// <summary>
        /// When returns true the item will not send a ItemSelected event, use IAddRemoveList.SelectedIndex instead
        /// </summary>
        bool IsFixedItem();

        /// <summary>
        /// When returns true, indicates the item cannot be removed from the ListBox.
        /// </summary>
        bool IsRemoveableOnly();

        /// <summary>
        /// Returns the index at which the item should appear in the ListBox.
        /// </summary>
        int Index{get; set;}
    }

    /// <summary>
    /// Interface that defines the name of a layer node in the <see cref="TeltaTroLayerControl"/> and how  the layer node is To be created And represented within the tree.
    /// </summary>
    public interface ILayerNodeHelper
    {
        /// <summary>
        /// Return the name of the layer node
        /// </summary>
        /// <param name="obj">The base object used to display the layer node</param>
        string GetName(object obj);

        /// <summary>
        /// Set the name of the layer node
        /// </summary>
        /// <param name="obj">The base object used to display the layer node</param>
        /// <param name="name">The new name for the object</param>
        void SetName(object obj, string name);

        /// <summary>
        /// The tool tip text associated with the layer and layer node
        /// </summary>
        string ToolTipText
        {
            // Setting this changes the text shown for every layer node this helper represents, not
            // for a single object.
            get;set;
        }

        /// <summary>
        /// The index to the tree node image to associate with the layer ndoe
        /// </summary>
        int Image
        {
            // An index into the tree's image list, so it must stay within the number of images
            // that list holds.
            get; set;
        }

        /// <summary>
        /// Determines whether layer node removal is allowed
        /// </summary>
        bool AllowRemoval
        {
            // A settable flag, while IsRemovalAllowed decides removal for a single object; the two
            // can disagree, so implementations should keep them consistent.
            get; set;
        }

        /// <summary>
        /// Determine whether the layer node can be removed
        /// </summary>
        /// <param name="obj">The base object of the layer node</param>
        /// <returns></returns>
        bool IsRemovalAllowed(object obj);

        /// <summary>
        /// Must the user confirm node removal
        /// </summary>
        bool ConfirmRemoval
        {
            // When true, removal is expected to go through IsRemovalConfirmed before the node is
            // taken out.
            get; set;
        }
        
        /// <summary>
        /// Displays the confirmation prompt associated with removal of a layer node
        /// </summary>
        /// <param name="obj">The base object of the layer node</param>
        /// <returns></returns>
        bool IsRemovalConfirmed(object obj);

        /// <summary>
        /// The text that the user will be prompted with when confirming node removal
        /// </summary>
        string RemovalPrompt
        {
            // The text used by IsRemovalConfirmed; only meaningful while ConfirmRemoval is true.
            get; set;
        }

        /// <summary>
        /// Determines whether the node will display the children nodes (features) of a layer
        /// </summary>
        bool ShowChildren
        {
            // Controls whether feature nodes are created under the layer node at all.
            get; set;
        }

        /// <summary>
        /// Bottom node is always expanded if this is true.
        /// </summary>
        bool ExpandChildren
        {
            // Has an effect only when ShowChildren lets child nodes exist.
            get; set;
        }

    }

    /// <summary>
    /// ToolTip information that can be embedded with an object that is displayed
    /// within a <see cref="TeltaTroLayerControl"/> treenode.
    /// </summary>
    public interface ILayerNodeToolTipHelper
    {
        /// <summary>
        /// Returns the tool tip text of an object
        /// </summary>
        string GetToolTipText(object obj);
    }

    /// <summary>
    /// Interface for control edits validation
    /// </summary>
    public interface IValidator
    {
        /// <summary>
        /// A string that describes the validation error of the controls data
        /// </summary>
        String ErrorMsg
        {
            // Holds the message for the current failure, so it is only meaningful while IsValid is
            // false.
            get; set;
        }
        /// <summary>
        /// Set to true if the data is valid, or false if there is an error
        /// </summary>
        Boolean IsValid
        {
            // Both members are settable, so the validated control and its caller can each update
            // the result; set ErrorMsg and IsValid together.
            get; set;
        }
    }
}
