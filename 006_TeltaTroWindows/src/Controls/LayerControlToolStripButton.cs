using TeltaTro.Windows.Dialogs;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Displays the layer control dialog allowing layers to be interacted with.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_LAYERS_24")]
    public class LayerControlToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public LayerControlToolStripButton()
            : base("Layer Control", "LayerControl", "MI_ICON_LAYERS_24")
        {
        }

        /// <summary>
        /// This does not make sense as a tool button because from a tool you cannot
        /// right mouse click to open the layer control.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event args</param>
        protected override void OnClick(object sender, EventArgs e)
        {
            // A new dialog is opened for each click and shown modal to the owner's form.
            if (this.mapControlInternal != null)
            {
                LayerControlDlg layerControlDlg = new LayerControlDlg();
                layerControlDlg.Map = this.mapControlInternal.Map;
                // The dialog shares the map control's tools, so tool changes made in the layer
                // control reach the map.
                layerControlDlg.LayerControl.Tools = this.mapControlInternal.Tools;
                layerControlDlg.ShowDialog(this.Owner.FindForm());
            }
        }

        /// <summary>
        /// Do nothing as this button is always on
        /// </summary>
        /// <param name="map">map</param>
        protected override void HookMapEvents(TeltaTro.Mapping.Map map)
        {
        }

        /// <summary>
        /// Do nothing as this button is always on
        /// </summary>
        /// <param name="map">map</param>
        protected override void UnhookMapEvents(TeltaTro.Mapping.Map map)
        {
        }

        /// <summary>
        /// Do nothing as this button is always on
        /// </summary>
        /// <param name="o">Sender</param>
        /// <param name="e">CollectionEvent args</param>
        protected override void Layers_CountChanged(object o, TeltaTro.Engine.CollectionEventArgs e)
        {
        }
    }
}
