/*
 * Shows the name of a map's display coordinate system and lets the user change it through a picker
 * dialog. Setup binds the control to a Map and enables the button. It refreshes the label only
 * when the coordinate system differs from the cached one. When the system is read-only, the button
 * shows a message naming it instead of opening the picker. SetLabelText needs _map to be set, so
 * it runs only from Setup or from the click handler, which checks _map first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.L10N;
using TeltaTro.Mapping;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{

	public class MapCoordSysControl : PropertiesUserControl
	{
        System.Windows.Forms.Button buttonCoordSys;
		private System.ComponentModel.IContainer components;
		private TeltaTro.Mapping.Map _map;

        System.Windows.Forms.Label labelCSys;
        System.Windows.Forms.Label textCSys;
        /// <summary>
        /// Last display coordinate system shown in the label, kept so a repeated Setup with no
        /// change skips the name lookup.
        /// </summary>
        private TeltaTro.Geometry.CoordSys _csys;

		public MapCoordSysControl()
		{
			InitializeComponent();
            base.Category = PropertiesCategory.MapGeneral;
     
		}

        public override void Setup(object obj)
        {
            // A null object detaches the control and disables the button. An object that is
            // neither null nor a Map leaves the control as it was.
            if (obj == null)
            {
                _map = null;
                buttonCoordSys.Enabled = false;
                return;
            }
            if (obj is TeltaTro.Mapping.Map)
            {
                _map = (TeltaTro.Mapping.Map)obj;
                buttonCoordSys.Enabled = true;

                if (!_map.GetDisplayCoordSys().Equals(_csys))
                {
                    _csys = _map.GetDisplayCoordSys();
                    SetLabelText();
                }
               }
          }

        private void SetLabelText()
        {
            TeltaTro.Geometry.CoordSysFactory cFactory = TeltaTro.Engine.Session.Current.CoordSysFactory;
            CoordSysInfoEnumerator factoryEnum;
            factoryEnum = cFactory.GetCoordSysInfoEnumerator();
            //if no projection file has been loaded, load the default.
            if ((factoryEnum.MoveNext()) == false)
                TeltaTro.Engine.Session.Current.CoordSysFactory.LoadDefaultProjectionFile();

            string strCsysName = cFactory.CoordSysName(_map.GetDisplayCoordSys());
            // A null or empty name falls back to the localized Custom text.
            if ((strCsysName == null) || (strCsysName.Length == 0))
                strCsysName = GetResources().GetString("LayerControl.CSys.Custom");
            textCSys.Text = strCsysName;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



        /// <summary>
        /// Only hides or shows the button; Setup still decides whether it is enabled.
        /// </summary>
        public bool ShowCoordSysButton
        {
            get { return this.buttonCoordSys.Visible; }
            set { this.buttonCoordSys.Visible = value; }
        }

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MapCoordSysControl));
            this.buttonCoordSys = new System.Windows.Forms.Button();
            this.labelCSys = new System.Windows.Forms.Label();
            this.textCSys = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCoordSys
            // 
            this.buttonCoordSys.AccessibleDescription = resources.GetString("buttonCoordSys.AccessibleDescription");
            this.buttonCoordSys.AccessibleName = resources.GetString("buttonCoordSys.AccessibleName");
            this.buttonCoordSys.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCoordSys.Anchor")));
            this.buttonCoordSys.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCoordSys.BackgroundImage")));
            this.buttonCoordSys.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCoordSys.Dock")));
            this.buttonCoordSys.Enabled = ((bool)(resources.GetObject("buttonCoordSys.Enabled")));
            this.buttonCoordSys.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCoordSys.FlatStyle")));
            this.buttonCoordSys.Font = ((System.Drawing.Font)(resources.GetObject("buttonCoordSys.Font")));
            this.buttonCoordSys.Image = ((System.Drawing.Image)(resources.GetObject("buttonCoordSys.Image")));
            this.buttonCoordSys.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCoordSys.ImageAlign")));
            this.buttonCoordSys.ImageIndex = ((int)(resources.GetObject("buttonCoordSys.ImageIndex")));
            this.buttonCoordSys.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCoordSys.ImeMode")));
            this.buttonCoordSys.Location = ((System.Drawing.Point)(resources.GetObject("buttonCoordSys.Location")));
            this.buttonCoordSys.Name = "buttonCoordSys";
            this.buttonCoordSys.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCoordSys.RightToLeft")));
            this.buttonCoordSys.Size = ((System.Drawing.Size)(resources.GetObject("buttonCoordSys.Size")));
            this.buttonCoordSys.TabIndex = ((int)(resources.GetObject("buttonCoordSys.TabIndex")));
            this.buttonCoordSys.Text = resources.GetString("buttonCoordSys.Text");
            this.buttonCoordSys.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCoordSys.TextAlign")));
            this.buttonCoordSys.Visible = ((bool)(resources.GetObject("buttonCoordSys.Visible")));
            this.buttonCoordSys.Click += new System.EventHandler(this.buttonCoordSys_Click);
            // 
            // labelCSys
            // 
            this.labelCSys.AccessibleDescription = resources.GetString("labelCSys.AccessibleDescription");
            this.labelCSys.AccessibleName = resources.GetString("labelCSys.AccessibleName");
            this.labelCSys.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCSys.Anchor")));
            this.labelCSys.AutoSize = ((bool)(resources.GetObject("labelCSys.AutoSize")));
            this.labelCSys.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCSys.Dock")));
            this.labelCSys.Enabled = ((bool)(resources.GetObject("labelCSys.Enabled")));
            this.labelCSys.Font = ((System.Drawing.Font)(resources.GetObject("labelCSys.Font")));
            this.labelCSys.Image = ((System.Drawing.Image)(resources.GetObject("labelCSys.Image")));
            this.labelCSys.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCSys.ImageAlign")));
            this.labelCSys.ImageIndex = ((int)(resources.GetObject("labelCSys.ImageIndex")));
            this.labelCSys.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCSys.ImeMode")));
            this.labelCSys.Location = ((System.Drawing.Point)(resources.GetObject("labelCSys.Location")));
            this.labelCSys.Name = "labelCSys";
            this.labelCSys.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCSys.RightToLeft")));
            this.labelCSys.Size = ((System.Drawing.Size)(resources.GetObject("labelCSys.Size")));
            this.labelCSys.TabIndex = ((int)(resources.GetObject("labelCSys.TabIndex")));
            this.labelCSys.Text = resources.GetString("labelCSys.Text");
            this.labelCSys.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCSys.TextAlign")));
            this.labelCSys.Visible = ((bool)(resources.GetObject("labelCSys.Visible")));
            // 
            // textCSys
            // 
            this.textCSys.AccessibleDescription = resources.GetString("textCSys.AccessibleDescription");
            this.textCSys.AccessibleName = resources.GetString("textCSys.AccessibleName");
            this.textCSys.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textCSys.Anchor")));
            this.textCSys.AutoSize = ((bool)(resources.GetObject("textCSys.AutoSize")));
            this.textCSys.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textCSys.Dock")));
            this.textCSys.Enabled = ((bool)(resources.GetObject("textCSys.Enabled")));
            this.textCSys.Font = ((System.Drawing.Font)(resources.GetObject("textCSys.Font")));
            this.textCSys.Image = ((System.Drawing.Image)(resources.GetObject("textCSys.Image")));
            this.textCSys.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textCSys.ImageAlign")));
            this.textCSys.ImageIndex = ((int)(resources.GetObject("textCSys.ImageIndex")));
            this.textCSys.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textCSys.ImeMode")));
            this.textCSys.Location = ((System.Drawing.Point)(resources.GetObject("textCSys.Location")));
            this.textCSys.Name = "textCSys";
            this.textCSys.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textCSys.RightToLeft")));
            this.textCSys.Size = ((System.Drawing.Size)(resources.GetObject("textCSys.Size")));
            this.textCSys.TabIndex = ((int)(resources.GetObject("textCSys.TabIndex")));
            this.textCSys.Text = resources.GetString("textCSys.Text");
            this.textCSys.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textCSys.TextAlign")));
            this.textCSys.Visible = ((bool)(resources.GetObject("textCSys.Visible")));
            // 
            // MapCoordSysControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.textCSys);
            this.Controls.Add(this.labelCSys);
            this.Controls.Add(this.buttonCoordSys);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MapCoordSysControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Visible layer aliases are collected as dictionary keys, and the bool values are never
        /// read. The table enumerator then stops at the first tile server table whose alias is
        /// among those keys. For example, with layer A visible and B a hidden tile server, the
        /// result is false. Add throws if two visible layers share an alias.
        /// </summary>
        private bool IsTileServerLayerVisible()
        {
            bool visible = false;
            Dictionary<string, bool> layerVisibility = new Dictionary<string, bool>();
            for (int i = 0; i < _map.Layers.Count; i++)
            {
                if (_map.Layers[i].IsVisible)
                    layerVisibility.Add(_map.Layers[i].Alias, false);
            }

            ITableEnumerator layerEnumerator = _map.Layers.GetTableEnumerator();
            while (!visible && layerEnumerator.MoveNext())
            {
                if (layerEnumerator.Current.TableInfo.IsTileServer)
                {
                    if (layerVisibility.ContainsKey(layerEnumerator.Current.TableInfo.Alias))
                        visible = true;
                }
            }

            return visible;
        }
          
		private void buttonCoordSys_Click(object sender, System.EventArgs e)
		{
			if (_map != null)
			{
				TeltaTro.Geometry.CoordSys csys = _map.GetDisplayCoordSys();

                if (_map.IsDisplayCoordSysReadOnly)
                {
                    String msgDisplayCSysReadOnly = "";
                    String msgSpecifiedCoordSys = "";

                    // The tile server message pair is used when such a layer is visible; each pair
                    // is two resource strings joined by a space.
                    if (IsTileServerLayerVisible())
                        msgDisplayCSysReadOnly  = GetResources().GetString("DisplayTileServerCSysReadOnly.Msg1") + " " + GetResources().GetString("DisplayTileServerCSysReadOnly.Msg2");
                    else
                        msgDisplayCSysReadOnly = GetResources().GetString("DisplayCSysReadOnly.Msg1") + " " + GetResources().GetString("DisplayCSysReadOnly.Msg2");

                    try
                    {
                        // A failed lookup leaves the name empty, so the message is still shown,
                        // with an empty value in any format placeholder.
                        msgSpecifiedCoordSys = TeltaTro.Engine.Session.Current.CoordSysFactory.CoordSysName(csys);
                    }
                    catch (System.ArgumentOutOfRangeException)
                    {
                        //do nothing..
                    }
                    catch (TeltaTro.Engine.ResourceNotFoundException)
                    {
                        //do nothing...
                    }

                    msgDisplayCSysReadOnly = string.Format(msgDisplayCSysReadOnly, msgSpecifiedCoordSys);
                    MessageBox.Show(msgDisplayCSysReadOnly);
                }
                else
                {
                    CoordSysPickerDlg csysDlg = new CoordSysPickerDlg();

                    try
                    {
                        // If the current system cannot be preselected, the exception is ignored
                        // and the dialog still opens.
                        csysDlg.SelectedCoordSys = csys;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // ignore...
                    }
                    if (csysDlg.ShowDialog(this) == DialogResult.OK)
                    {

                        TeltaTro.Geometry.CoordSys newCSys = csysDlg.SelectedCoordSys;
                        // Only a result that differs from the previous system is applied and the
                        // label refreshed; cancelling changes nothing.
                        if (newCSys != csys)
                        {
                            _map.SetDisplayCoordSys(newCSys);
                            SetLabelText();
                        }

                    }
                }

			}
        }

   	}
}
