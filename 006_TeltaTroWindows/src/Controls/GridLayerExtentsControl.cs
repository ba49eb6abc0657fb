/*
 * Shows and edits the grid extent of a graticule layer in the map display coordinate system. Setup
 * binds the layer, converts its stored extent to display coordinates, fills the four boxes rounded
 * to three decimals, and enables the boxes and button only when the layer's automatic spacing is
 * off. The button handler parses and checks the boxes, may ask the user to confirm a large line
 * count, then converts the values back to internal coordinates and stores them on the layer. Setup
 * must run before the button is clicked, because the handler uses the layer field that Setup
 * assigns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Engine; 
using TeltaTro.Mapping;
using TeltaTro.Windows;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Controls
{
	public class GridLayerExtentsControl : TeltaTro.Windows.Controls.PropertiesUserControl
	{
		private System.Windows.Forms.Label lblSouth;
		private System.Windows.Forms.Label lblEast;
		private System.Windows.Forms.Label lblWest;
		private System.Windows.Forms.Label lblNorth;
		private TextBox tbSouth;
		private TextBox tbEast;
		private TextBox tbWest;
		private TextBox tbNorth;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button btnSetExtents;
		private System.Windows.Forms.Label label2;
        /// <summary>
        /// Layer bound by Setup; it stays null until then, and both Setup and the click handler use
        /// it without a null check.
        /// </summary>
        private TeltaTro.Mapping.GraticuleLayer _graticuleLayer;
		
		public GridLayerExtentsControl()
		{
			InitializeComponent();

			this.Category = PropertiesCategory.GraticuleGridLayerExtentsControl;
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

        public override void Setup(Object obj)
        {
            // A direct cast, so an argument that is not a GraticuleLayer throws
            // InvalidCastException before any box is filled.
            _graticuleLayer = (GraticuleLayer)obj;
            GridExtents displayCoordsExtent;
            GridExtents originalExtent = _graticuleLayer.GridExtent;
            displayCoordsExtent = _graticuleLayer.ConvertToMapDisplayCoordsys(originalExtent);

            // Rounding to three places only changes what is shown: 12.34567 displays as 12.346.
            // Clicking the button without editing the boxes stores the rounded value, not the
            // original.
            tbSouth.Text = Math.Round(displayCoordsExtent.south,3).ToString();
            tbEast.Text = Math.Round(displayCoordsExtent.east,3).ToString();
            tbWest.Text = Math.Round(displayCoordsExtent.west,3).ToString();
            tbNorth.Text = Math.Round(displayCoordsExtent.north,3).ToString();
            // Disables editing while the layer spaces its lines automatically, so user extents are
            // only accepted in manual mode.
            UpdateViewSettings(_graticuleLayer.AutomaticSpacing);
            // Fills the layer's units text into the localized caption, so the user knows which
            // units the four boxes use.
            this.label2.Text = String.Format(this.GetResources().GetString("LayerControl.GraticuleLayer.ExtentsSpecified"), 
                                            _graticuleLayer.DisplayCoordsysUnitsString);
        }


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GridLayerExtentsControl));
			this.lblSouth = new System.Windows.Forms.Label();
			this.lblEast = new System.Windows.Forms.Label();
			this.lblWest = new System.Windows.Forms.Label();
			this.lblNorth = new System.Windows.Forms.Label();
			this.tbSouth = new TextBox();
			this.tbEast = new TextBox();
			this.tbWest = new TextBox();
			this.tbNorth = new TextBox();
			this.btnSetExtents = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblSouth
			// 
			this.lblSouth.AccessibleDescription = resources.GetString("lblSouth.AccessibleDescription");
			this.lblSouth.AccessibleName = resources.GetString("lblSouth.AccessibleName");
			this.lblSouth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSouth.Anchor")));
			this.lblSouth.AutoSize = ((bool)(resources.GetObject("lblSouth.AutoSize")));
			this.lblSouth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSouth.Dock")));
			this.lblSouth.Enabled = ((bool)(resources.GetObject("lblSouth.Enabled")));
			this.lblSouth.Font = ((System.Drawing.Font)(resources.GetObject("lblSouth.Font")));
			this.lblSouth.Image = ((System.Drawing.Image)(resources.GetObject("lblSouth.Image")));
			this.lblSouth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSouth.ImageAlign")));
			this.lblSouth.ImageIndex = ((int)(resources.GetObject("lblSouth.ImageIndex")));
			this.lblSouth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSouth.ImeMode")));
			this.lblSouth.Location = ((System.Drawing.Point)(resources.GetObject("lblSouth.Location")));
			this.lblSouth.Name = "lblSouth";
			this.lblSouth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSouth.RightToLeft")));
			this.lblSouth.Size = ((System.Drawing.Size)(resources.GetObject("lblSouth.Size")));
			this.lblSouth.TabIndex = ((int)(resources.GetObject("lblSouth.TabIndex")));
			this.lblSouth.Text = resources.GetString("lblSouth.Text");
			this.lblSouth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSouth.TextAlign")));
			this.lblSouth.Visible = ((bool)(resources.GetObject("lblSouth.Visible")));
			// 
			// lblEast
			// 
			this.lblEast.AccessibleDescription = resources.GetString("lblEast.AccessibleDescription");
			this.lblEast.AccessibleName = resources.GetString("lblEast.AccessibleName");
			this.lblEast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblEast.Anchor")));
			this.lblEast.AutoSize = ((bool)(resources.GetObject("lblEast.AutoSize")));
			this.lblEast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblEast.Dock")));
			this.lblEast.Enabled = ((bool)(resources.GetObject("lblEast.Enabled")));
			this.lblEast.Font = ((System.Drawing.Font)(resources.GetObject("lblEast.Font")));
			this.lblEast.Image = ((System.Drawing.Image)(resources.GetObject("lblEast.Image")));
			this.lblEast.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEast.ImageAlign")));
			this.lblEast.ImageIndex = ((int)(resources.GetObject("lblEast.ImageIndex")));
			this.lblEast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblEast.ImeMode")));
			this.lblEast.Location = ((System.Drawing.Point)(resources.GetObject("lblEast.Location")));
			this.lblEast.Name = "lblEast";
			this.lblEast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblEast.RightToLeft")));
			this.lblEast.Size = ((System.Drawing.Size)(resources.GetObject("lblEast.Size")));
			this.lblEast.TabIndex = ((int)(resources.GetObject("lblEast.TabIndex")));
			this.lblEast.Text = resources.GetString("lblEast.Text");
			this.lblEast.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEast.TextAlign")));
			this.lblEast.Visible = ((bool)(resources.GetObject("lblEast.Visible")));
			// 
			// lblWest
			// 
			this.lblWest.AccessibleDescription = resources.GetString("lblWest.AccessibleDescription");
			this.lblWest.AccessibleName = resources.GetString("lblWest.AccessibleName");
			this.lblWest.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWest.Anchor")));
			this.lblWest.AutoSize = ((bool)(resources.GetObject("lblWest.AutoSize")));
			this.lblWest.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWest.Dock")));
			this.lblWest.Enabled = ((bool)(resources.GetObject("lblWest.Enabled")));
			this.lblWest.Font = ((System.Drawing.Font)(resources.GetObject("lblWest.Font")));
			this.lblWest.Image = ((System.Drawing.Image)(resources.GetObject("lblWest.Image")));
			this.lblWest.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWest.ImageAlign")));
			this.lblWest.ImageIndex = ((int)(resources.GetObject("lblWest.ImageIndex")));
			this.lblWest.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWest.ImeMode")));
			this.lblWest.Location = ((System.Drawing.Point)(resources.GetObject("lblWest.Location")));
			this.lblWest.Name = "lblWest";
			this.lblWest.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWest.RightToLeft")));
			this.lblWest.Size = ((System.Drawing.Size)(resources.GetObject("lblWest.Size")));
			this.lblWest.TabIndex = ((int)(resources.GetObject("lblWest.TabIndex")));
			this.lblWest.Text = resources.GetString("lblWest.Text");
			this.lblWest.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWest.TextAlign")));
			this.lblWest.Visible = ((bool)(resources.GetObject("lblWest.Visible")));
			// 
			// lblNorth
			// 
			this.lblNorth.AccessibleDescription = resources.GetString("lblNorth.AccessibleDescription");
			this.lblNorth.AccessibleName = resources.GetString("lblNorth.AccessibleName");
			this.lblNorth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNorth.Anchor")));
			this.lblNorth.AutoSize = ((bool)(resources.GetObject("lblNorth.AutoSize")));
			this.lblNorth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNorth.Dock")));
			this.lblNorth.Enabled = ((bool)(resources.GetObject("lblNorth.Enabled")));
			this.lblNorth.Font = ((System.Drawing.Font)(resources.GetObject("lblNorth.Font")));
			this.lblNorth.Image = ((System.Drawing.Image)(resources.GetObject("lblNorth.Image")));
			this.lblNorth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNorth.ImageAlign")));
			this.lblNorth.ImageIndex = ((int)(resources.GetObject("lblNorth.ImageIndex")));
			this.lblNorth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNorth.ImeMode")));
			this.lblNorth.Location = ((System.Drawing.Point)(resources.GetObject("lblNorth.Location")));
			this.lblNorth.Name = "lblNorth";
			this.lblNorth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNorth.RightToLeft")));
			this.lblNorth.Size = ((System.Drawing.Size)(resources.GetObject("lblNorth.Size")));
			this.lblNorth.TabIndex = ((int)(resources.GetObject("lblNorth.TabIndex")));
			this.lblNorth.Text = resources.GetString("lblNorth.Text");
			this.lblNorth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNorth.TextAlign")));
			this.lblNorth.Visible = ((bool)(resources.GetObject("lblNorth.Visible")));
			// 
			// tbSouth
			// 
			this.tbSouth.AccessibleDescription = resources.GetString("tbSouth.AccessibleDescription");
			this.tbSouth.AccessibleName = resources.GetString("tbSouth.AccessibleName");
			this.tbSouth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbSouth.Anchor")));
			this.tbSouth.AutoSize = ((bool)(resources.GetObject("tbSouth.AutoSize")));
			this.tbSouth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbSouth.BackgroundImage")));
			this.tbSouth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbSouth.Dock")));
			this.tbSouth.Enabled = ((bool)(resources.GetObject("tbSouth.Enabled")));
			this.tbSouth.Font = ((System.Drawing.Font)(resources.GetObject("tbSouth.Font")));
			this.tbSouth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbSouth.ImeMode")));
			this.tbSouth.Location = ((System.Drawing.Point)(resources.GetObject("tbSouth.Location")));
			this.tbSouth.MaxLength = ((int)(resources.GetObject("tbSouth.MaxLength")));
			this.tbSouth.Multiline = ((bool)(resources.GetObject("tbSouth.Multiline")));
			this.tbSouth.Name = "tbSouth";
			this.tbSouth.PasswordChar = ((char)(resources.GetObject("tbSouth.PasswordChar")));
			this.tbSouth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbSouth.RightToLeft")));
			this.tbSouth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbSouth.ScrollBars")));
			this.tbSouth.Size = ((System.Drawing.Size)(resources.GetObject("tbSouth.Size")));
			this.tbSouth.TabIndex = ((int)(resources.GetObject("tbSouth.TabIndex")));
			this.tbSouth.Text = resources.GetString("tbSouth.Text");
			this.tbSouth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbSouth.TextAlign")));
			this.tbSouth.Visible = ((bool)(resources.GetObject("tbSouth.Visible")));
			this.tbSouth.WordWrap = ((bool)(resources.GetObject("tbSouth.WordWrap")));
			// 
			// tbEast
			// 
			this.tbEast.AccessibleDescription = resources.GetString("tbEast.AccessibleDescription");
			this.tbEast.AccessibleName = resources.GetString("tbEast.AccessibleName");
			this.tbEast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbEast.Anchor")));
			this.tbEast.AutoSize = ((bool)(resources.GetObject("tbEast.AutoSize")));
			this.tbEast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbEast.BackgroundImage")));
			this.tbEast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbEast.Dock")));
			this.tbEast.Enabled = ((bool)(resources.GetObject("tbEast.Enabled")));
			this.tbEast.Font = ((System.Drawing.Font)(resources.GetObject("tbEast.Font")));
			this.tbEast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbEast.ImeMode")));
			this.tbEast.Location = ((System.Drawing.Point)(resources.GetObject("tbEast.Location")));
			this.tbEast.MaxLength = ((int)(resources.GetObject("tbEast.MaxLength")));
			this.tbEast.Multiline = ((bool)(resources.GetObject("tbEast.Multiline")));
			this.tbEast.Name = "tbEast";
			this.tbEast.PasswordChar = ((char)(resources.GetObject("tbEast.PasswordChar")));
			this.tbEast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbEast.RightToLeft")));
			this.tbEast.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbEast.ScrollBars")));
			this.tbEast.Size = ((System.Drawing.Size)(resources.GetObject("tbEast.Size")));
			this.tbEast.TabIndex = ((int)(resources.GetObject("tbEast.TabIndex")));
			this.tbEast.Text = resources.GetString("tbEast.Text");
			this.tbEast.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbEast.TextAlign")));
			this.tbEast.Visible = ((bool)(resources.GetObject("tbEast.Visible")));
			this.tbEast.WordWrap = ((bool)(resources.GetObject("tbEast.WordWrap")));
			// 
			// tbWest
			// 
			this.tbWest.AccessibleDescription = resources.GetString("tbWest.AccessibleDescription");
			this.tbWest.AccessibleName = resources.GetString("tbWest.AccessibleName");
			this.tbWest.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbWest.Anchor")));
			this.tbWest.AutoSize = ((bool)(resources.GetObject("tbWest.AutoSize")));
			this.tbWest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbWest.BackgroundImage")));
			this.tbWest.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbWest.Dock")));
			this.tbWest.Enabled = ((bool)(resources.GetObject("tbWest.Enabled")));
			this.tbWest.Font = ((System.Drawing.Font)(resources.GetObject("tbWest.Font")));
			this.tbWest.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbWest.ImeMode")));
			this.tbWest.Location = ((System.Drawing.Point)(resources.GetObject("tbWest.Location")));
			this.tbWest.MaxLength = ((int)(resources.GetObject("tbWest.MaxLength")));
			this.tbWest.Multiline = ((bool)(resources.GetObject("tbWest.Multiline")));
			this.tbWest.Name = "tbWest";
			this.tbWest.PasswordChar = ((char)(resources.GetObject("tbWest.PasswordChar")));
			this.tbWest.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbWest.RightToLeft")));
			this.tbWest.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbWest.ScrollBars")));
			this.tbWest.Size = ((System.Drawing.Size)(resources.GetObject("tbWest.Size")));
			this.tbWest.TabIndex = ((int)(resources.GetObject("tbWest.TabIndex")));
			this.tbWest.Text = resources.GetString("tbWest.Text");
			this.tbWest.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbWest.TextAlign")));
			this.tbWest.Visible = ((bool)(resources.GetObject("tbWest.Visible")));
			this.tbWest.WordWrap = ((bool)(resources.GetObject("tbWest.WordWrap")));
			// 
			// tbNorth
			// 
			this.tbNorth.AccessibleDescription = resources.GetString("tbNorth.AccessibleDescription");
			this.tbNorth.AccessibleName = resources.GetString("tbNorth.AccessibleName");
			this.tbNorth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbNorth.Anchor")));
			this.tbNorth.AutoSize = ((bool)(resources.GetObject("tbNorth.AutoSize")));
			this.tbNorth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbNorth.BackgroundImage")));
			this.tbNorth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbNorth.Dock")));
			this.tbNorth.Enabled = ((bool)(resources.GetObject("tbNorth.Enabled")));
			this.tbNorth.Font = ((System.Drawing.Font)(resources.GetObject("tbNorth.Font")));
			this.tbNorth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbNorth.ImeMode")));
			this.tbNorth.Location = ((System.Drawing.Point)(resources.GetObject("tbNorth.Location")));
			this.tbNorth.MaxLength = ((int)(resources.GetObject("tbNorth.MaxLength")));
			this.tbNorth.Multiline = ((bool)(resources.GetObject("tbNorth.Multiline")));
			this.tbNorth.Name = "tbNorth";
			this.tbNorth.PasswordChar = ((char)(resources.GetObject("tbNorth.PasswordChar")));
			this.tbNorth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbNorth.RightToLeft")));
			this.tbNorth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbNorth.ScrollBars")));
			this.tbNorth.Size = ((System.Drawing.Size)(resources.GetObject("tbNorth.Size")));
			this.tbNorth.TabIndex = ((int)(resources.GetObject("tbNorth.TabIndex")));
			this.tbNorth.Text = resources.GetString("tbNorth.Text");
			this.tbNorth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbNorth.TextAlign")));
			this.tbNorth.Visible = ((bool)(resources.GetObject("tbNorth.Visible")));
			this.tbNorth.WordWrap = ((bool)(resources.GetObject("tbNorth.WordWrap")));
			// 
			// btnSetExtents
			// 
			this.btnSetExtents.AccessibleDescription = resources.GetString("btnSetExtents.AccessibleDescription");
			this.btnSetExtents.AccessibleName = resources.GetString("btnSetExtents.AccessibleName");
			this.btnSetExtents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSetExtents.Anchor")));
			this.btnSetExtents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSetExtents.BackgroundImage")));
			this.btnSetExtents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSetExtents.Dock")));
			this.btnSetExtents.Enabled = ((bool)(resources.GetObject("btnSetExtents.Enabled")));
			this.btnSetExtents.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSetExtents.FlatStyle")));
			this.btnSetExtents.Font = ((System.Drawing.Font)(resources.GetObject("btnSetExtents.Font")));
			this.btnSetExtents.Image = ((System.Drawing.Image)(resources.GetObject("btnSetExtents.Image")));
			this.btnSetExtents.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSetExtents.ImageAlign")));
			this.btnSetExtents.ImageIndex = ((int)(resources.GetObject("btnSetExtents.ImageIndex")));
			this.btnSetExtents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSetExtents.ImeMode")));
			this.btnSetExtents.Location = ((System.Drawing.Point)(resources.GetObject("btnSetExtents.Location")));
			this.btnSetExtents.Name = "btnSetExtents";
			this.btnSetExtents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSetExtents.RightToLeft")));
			this.btnSetExtents.Size = ((System.Drawing.Size)(resources.GetObject("btnSetExtents.Size")));
			this.btnSetExtents.TabIndex = ((int)(resources.GetObject("btnSetExtents.TabIndex")));
			this.btnSetExtents.Text = resources.GetString("btnSetExtents.Text");
			this.btnSetExtents.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSetExtents.TextAlign")));
			this.btnSetExtents.Visible = ((bool)(resources.GetObject("btnSetExtents.Visible")));
			this.btnSetExtents.Click += new System.EventHandler(this.btnSetExtents_Click);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// GridLayerExtentsControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnSetExtents);
			this.Controls.Add(this.tbNorth);
			this.Controls.Add(this.tbWest);
			this.Controls.Add(this.tbEast);
			this.Controls.Add(this.tbSouth);
			this.Controls.Add(this.lblNorth);
			this.Controls.Add(this.lblWest);
			this.Controls.Add(this.lblEast);
			this.Controls.Add(this.lblSouth);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "GridLayerExtentsControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Runs the checks as a chain in which each step runs only while extentInputError is false.
        /// The first failure sets the one message that is shown at the end, and no later field is
        /// parsed or checked.
        /// </summary>
        private void btnSetExtents_Click(object sender, System.EventArgs e)
        {
            //NOTE: All extents specified by user entry go from Display Coordsys to Internal Extents for use
            double west = 0;
            double east = 0;
            double north = 0;
            double south = 0;
            bool extentInputError = false;
            string errorMessage = "";

            if (extentInputError == false)
            {
                try
                {
                    // Double.Parse uses the current culture, so a decimal separator typed for
                    // another locale fails here. The bare catch turns any parse exception into the
                    // west-field message.
                    west = Double.Parse(tbWest.Text);
                }
                catch
                {
                    string tmpmsg = this.GetResources().GetString("LayerControl.GraticuleLayer.BadInputMessageWest");
                    errorMessage = String.Format(this.GetResources().GetString("LayerControl.GraticuleLayer.BadInputMessage"), tmpmsg);
                    extentInputError = true;
                }
            }

            if (extentInputError == false)
            {
                try
                {
                    east = Double.Parse(tbEast.Text);
                }
                catch
                {
                    string tmpmsg = this.GetResources().GetString("LayerControl.GraticuleLayer.BadInputMessageEast");
                    errorMessage = String.Format(this.GetResources().GetString("LayerControl.GraticuleLayer.BadInputMessage"), tmpmsg);

                    extentInputError = true;
                }
            }

            if (extentInputError == false)
            {
                try
                {
                    north = Double.Parse(tbNorth.Text);
                }
                catch
                {
                    string tmpmsg = this.GetResources().GetString("LayerControl.GraticuleLayer.BadInputMessageNorth");
                    errorMessage = String.Format(this.GetResources().GetString("LayerControl.GraticuleLayer.BadInputMessage"), tmpmsg);

                    extentInputError = true;
                }
            }

            if (extentInputError == false)
            {
                try
                {
                    south = Double.Parse(tbSouth.Text);
                }
                catch
                {
                    string tmpmsg = this.GetResources().GetString("LayerControl.GraticuleLayer.BadInputMessageSouth");
                    errorMessage = String.Format(this.GetResources().GetString("LayerControl.GraticuleLayer.BadInputMessage"), tmpmsg);
                    extentInputError = true;
                }
            }

            if (extentInputError == false)
            {
                // Only a strictly larger west is rejected. Equal west and east values pass, as do
                // equal south and north values below.
                if (west > east)
                {
                    extentInputError = true;
                    errorMessage = this.GetResources().GetString("LayerControl.GraticuleLayer.WestEastExtentError");
                }
            }

            if (extentInputError == false)
            {
                if (south > north)
                {
                    extentInputError = true;
                    errorMessage = this.GetResources().GetString("LayerControl.GraticuleLayer.SouthNorthExtentError");
                }
            }

            if (extentInputError == false)
            {
                // GridExtents takes its arguments in the order west, east, north, south, and the
                // values are still in display coordinates.
                GridExtents displayCoordsExtents = new GridExtents(west, east, north, south);
                int numGridLines = _graticuleLayer.NumGraticuleLinesForExtents(displayCoordsExtents, _graticuleLayer.MajorGridLineSpacingValue);
                // With the 120-line limit, a result of 150 lines brings up a Yes/No prompt, while
                // 120 lines goes straight through.
                int gridLinesWarningLimit = 120;

                if (numGridLines > gridLinesWarningLimit)
                {
                    String txtMsg = string.Format(
                        this.GetResources().GetString("LayerControl.GraticuleLayer.LongProcessingTimeWarning"),
                        numGridLines);
                    if (TeltaTro.Windows.MessageBox.Show(txtMsg,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        // Choosing No leaves the layer unchanged and shows no error message.
                        return;
                    }
                    else
                    {
                        extentInputError = false;
                    }
                }
            }

            if (extentInputError == false)
            {
                // Converts the display values back to internal coordinates, the reverse of the
                // conversion in Setup, before the new extent is stored on the layer.
                _graticuleLayer.GridExtent = _graticuleLayer.ConvertToInternalDisplayCoordsys(new GridExtents(west, east, north, south));
            }
            else
            {
                // Reached only after a parse or ordering failure. It shows the single message
                // recorded by the first check that failed.
                TeltaTro.Windows.MessageBox.Show(errorMessage, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Passing true disables all four boxes and the button. Passing false enables them.
        /// </summary>
        private void UpdateViewSettings(bool autoSpacing)
        {
            this.tbSouth.Enabled = !autoSpacing;
            this.tbEast.Enabled = !autoSpacing;
            this.tbWest.Enabled = !autoSpacing;
            this.tbNorth.Enabled = !autoSpacing;
            this.btnSetExtents.Enabled = !autoSpacing;
        }
	}
}
