using TeltaTro.Windows.Framework;
using TeltaTro.Data;
using TeltaTro.Browser;

using TeltaTro.Browser.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Controls;
using TeltaTro.Browser.Windows.Application;

namespace TeltaTro.Windows.Commands
{
    using L10N=TeltaTro.Browser.Windows.Application.ResourceManager;

    /// <summary>
    /// Undo record for a selection change made in a browser.
    /// </summary>
    public class BrowserSelectionUndoRecord : SelectionUndoRecord
    {
        /// <summary>
        /// Constructs a new BrowserSelectionUndoRecord.
        /// </summary>
        /// <param name="view">Document view in which the selection changed.</param>
        public BrowserSelectionUndoRecord(IBrowserDocumentView view) : base(view)
        {
        }

        /// <summary>
        /// Adds the features of each collection to the unselected features.
        /// </summary>
        /// <param name="features">Features in that table that were unselected.</param>
        public void AddToUnselectedFeatures(MultiResultSetFeatureCollection features)
        {
            foreach (IResultSetFeatureCollection c in features)
            {
                this.AddToUnselectedFeatures(c);
            }
        }

        /// <summary>
        /// Gets the tip for undo.
        /// </summary>
        public override string UndoTip
        {
            get
            {
                // An undo record with neither selected nor unselected features reports the
                // Unselect text.
                if (this.HasSelectedFeatures && this.HasUnselectedFeatures)
                {
                    return L10N.Resources.GetString("BrowserSelectionUndoRecord.UndoTip.SelectUnselect");
                }
                else if (this.HasSelectedFeatures)
                {
                    return L10N.Resources.GetString("BrowserSelectionUndoRecord.UndoTip.Select");
                }
                else
                {
                    return L10N.Resources.GetString("BrowserSelectionUndoRecord.UndoTip.Unselect");
                }
            }
        }

        /// <summary>
        /// Gets the tip for redo.
        /// </summary>
        public override string RedoTip
        {
            get
            {
                if (this.HasSelectedFeatures && this.HasUnselectedFeatures)
                {
                    return L10N.Resources.GetString("BrowserSelectionUndoRecord.RedoTip.SelectUnselect");
                }
                else if (this.HasSelectedFeatures)
                {
                    return L10N.Resources.GetString("BrowserSelectionUndoRecord.RedoTip.Select");
                }
                else
                {
                    return L10N.Resources.GetString("BrowserSelectionUndoRecord.RedoTip.Unselect");
                }
            }
        }
    }
}
