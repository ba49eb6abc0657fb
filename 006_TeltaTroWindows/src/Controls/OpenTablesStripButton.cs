using System;
using System.Drawing;
using System.ComponentModel;
using TeltaTro.Mapping;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Engine;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Opens tables and adds them to the layer control of the map.
	/// </summary>
	[Description("Brings up Add Layer Wizard")]
	[DisplayName("Add Layers")]
	[ToolboxBitmap (typeof(Resources), "addlayer_sm")]
	public class OpenTablesStripButton : MapToolStripButtonBase
	{
		///<summary>
		/// Constructor
		///</summary>
		public OpenTablesStripButton():base("Open Tables", "OpenTables", "addlayer_sm", System.Drawing.Color.White)
		{
		}

        /// <summary>
        /// Click Event Handler
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">An EventArgs instance.</param>
        protected override void OnClick(object sender, EventArgs e)
        {
            // The wizard is created anew on each click, so nothing is kept between runs.
            if (this.mapControlInternal != null)
            {
                LoadMapWizard wiz = new LoadMapWizard();
                wiz.ShowDbms=true;
                // This assumes the button has an Owner that sits on a form.
                wiz.Run(this.Owner.FindForm(), this.mapControlInternal.Map);
            }
            
        }
        /// <summary>
        /// Do nothing as this button is always on
        /// </summary>
        /// <param name="map">map</param>
        protected override void HookMapEvents(Map map)
        {
        }

        /// <summary>
        /// Do nothing as this button is always on
        /// </summary>
        /// <param name="map">map</param>
        protected override void UnhookMapEvents(Map map)
        {
        }

        /// <summary>
        /// Do nothing as this button is always on
        /// </summary>
        /// <param name="o">Sender</param>
        /// <param name="e">CollectionEvent args</param>
        protected override void Layers_CountChanged(object o, CollectionEventArgs e)
        {
        }

       
	}
}
