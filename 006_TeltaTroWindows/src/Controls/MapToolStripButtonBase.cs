namespace TeltaTro.Windows.Controls
{
	using TeltaTro.Engine;
	using TeltaTro.Mapping;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

    /// <summary>
    /// Base class for all buttons
    /// </summary>
    /// <remarks>The default tool is being set within the map backcontrol, you would
    /// like to set the default tool when this button is loaded</remarks>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public abstract class MapToolStripButtonBase : ToolStripButton
    {
        /// <summary>
        /// The map control on this toolstrip we will be editing
        /// </summary>
        protected MapControl mapControlInternal;
        protected Image defaultImage = null;
        protected Color defaultImageTransparentColor = Color.White; 
        protected string imageName = null;
        private string _defaultText;
        private bool useDefaultImage = true;
        /// <summary>
        /// Button's default constructor
        /// </summary>
        /// <param name="text">Button's text</param>
        /// <param name="name">Button's name</param>
        public MapToolStripButtonBase(string text, string name) : this(text, name, (string)null, Color.White)
        { }

        /// <summary>
        /// Button's default constructor
        /// </summary>
        /// <param name="text">Button's text</param>
        /// <param name="name">Button's name</param>
        /// <param name="image">Button's image</param>
        public MapToolStripButtonBase(string text, string name, string image) : this(text, name, image, Color.White)
        { }

        /// <summary>
        /// Button's default constructor
        /// </summary>
        /// <param name="text">Button's text</param>
        /// <param name="name">Button's name</param>
        /// <param name="image">Button's image</param>
        /// <param name="imageTransparentColor">Image's transparent background color</param>
        public MapToolStripButtonBase(string text, string name, string image, System.Drawing.Color imageTransparentColor)
        {
            _defaultText = text;
            this.Text = text;
            this.Name = name;
            // Clicks are routed through the virtual OnClick so subclasses can replace the
            // tool-switching behavior.
            this.Click += new EventHandler(OnClick);
            this.OwnerChanged += new EventHandler(MapToolStripButtonBase_OwnerChanged);
            this.imageName = image;
            this.defaultImageTransparentColor = imageTransparentColor;

            // set default images
            if (this.imageName != null)
            {
                TeltaTro.Windows.Resources resources = TeltaTro.Windows.Resources.GetResources();
                this.defaultImage = resources.GetBitmap(this.imageName);
                // The default image is loaded at once here and loaded again when the owner
                // changes.
                this.ImageTransparentColor = this.defaultImageTransparentColor;
            }

        }
        #region Helper Methods
        /// <summary>
        /// A depth-first search that returns the first MapControl found, including c itself.
        /// </summary>
        internal MapControl FindMapControl(Control c)
        {
            if (c is MapControl)
                return c as MapControl;
            foreach (Control child in c.Controls)
            {
                MapControl mc = FindMapControl(child);
                if (mc != null)
                    return mc;
            }
            return null;
        }
        internal void FindMapControl()
        {
            // Direct children of the form come first, so a top-level MapControl is preferred over
            // a nested one. Errors, such as having no owner or form yet, are swallowed and leave
            // the control unset.
            try
            {
                // first at one level
                foreach (Control c in this.Owner.FindForm().Controls)
                {
                    if (c is MapControl)
                    {
                        this.MapControl = c as MapControl;
                        return;
                    }
                }
                // then at more levels
                foreach (Control c in this.Owner.FindForm().Controls)
                {
                    MapControl mc = FindMapControl(c);
                    if (mc != null)
                    {
                        this.MapControl = mc;
                        return;
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
        public override Image Image
        {
            get
            {
                // The resource image takes priority over any assigned Image while UseDefaultImage
                // is true.
                if (this.useDefaultImage && this.defaultImage != null)
                {
                    return this.defaultImage;
                }
                return base.Image;
            }
            set
            {
                base.Image = value;
            }
        }

        private void MapToolStripButtonBase_OwnerChanged(object sender, EventArgs e)
        {
            // set default images
            if (this.imageName != null)
            {
                TeltaTro.Windows.Resources resources = TeltaTro.Windows.Resources.GetResources();
                this.defaultImage = resources.GetBitmap(this.imageName);
                this.ImageTransparentColor = this.defaultImageTransparentColor;
            }
            // A MapControl set explicitly is never replaced by the automatic search.
            if (this.mapControlInternal == null)
                this.FindMapControl();
        }
        /// <summary>
        /// Click handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event args</param>
        protected virtual void OnClick(object sender, EventArgs e)
        {
            // The button's Name is used as the tool id, so it has to match a tool name the map
            // control knows.
            if (this.mapControlInternal != null)
                this.mapControlInternal.Tools.LeftButtonTool = this.Name;
        }

        [TeltaTro.Design.Category("strMappingCategory", "TeltaTro.Windows.Resources.Strings", typeof(TeltaTro.Windows.Resources))]
        public bool UseDefaultImage
        {
            get
            {
                return this.useDefaultImage;
            }
            set
            {
                this.useDefaultImage = value;
            }
        }

        /// <summary>
        /// The mapcontrol containing the tools we are manipulating
        /// </summary>
        [TeltaTro.Design.Category("strMappingCategory", "TeltaTro.Windows.Resources.Strings", typeof(TeltaTro.Windows.Resources))]
        public MapControl MapControl
        {
            set
            {
                // Handle MapControl Change
                if (this.mapControlInternal != null && !DesignMode)
                    UnhookMapEvents(this.mapControlInternal.Map);

                // Set the new MapControl
                this.mapControlInternal = value;

                if (this.mapControlInternal != null && !DesignMode)
                {
                    // Handle New MapControl
                    HookMapEvents(this.mapControlInternal.Map);
                    this.Checked = this.mapControlInternal.Tools.LeftButtonTool == this.Name;
                }

                // Enable/Disable button
                Layers_CountChanged(this, null);
            }
            get
            {
                return mapControlInternal;
            }
        }

        /// <summary>
        /// Adds the map event handlers
        /// </summary>
        /// <param name="map">map</param>
        protected virtual void HookMapEvents(Map map)
        {
            // Tool activation keeps Checked in step when the tool is changed from somewhere other
            // than this button.
            this.mapControlInternal.Tools.Activated += new TeltaTro.Tools.ToolActivatedEventHandler(Tools_Activated);
            map.Layers.Added += new CollectionEventHandler(Layers_CountChanged);
            map.Layers.Removed += new CollectionEventHandler(Layers_CountChanged);
        }

        private void Tools_Activated(object sender, TeltaTro.Tools.ToolActivatedEventArgs e)
        {
            this.Checked = this.MapControl.Tools.LeftButtonTool == this.Name;
        }

        /// <summary>
        /// Removes the map event handlers
        /// </summary>
        /// <param name="map">map</param>
        protected virtual void UnhookMapEvents(Map map)
        {
            this.mapControlInternal.Tools.Activated -= new TeltaTro.Tools.ToolActivatedEventHandler(Tools_Activated);
            map.Layers.Added -= new CollectionEventHandler(Layers_CountChanged);
            map.Layers.Removed -= new CollectionEventHandler(Layers_CountChanged);
        }

        /// <summary>
        /// Enable/disable based on if any layers are present
        /// </summary>
        /// <param name="o">sender</param>
        /// <param name="e">CollectionEvent args</param>
        protected virtual void Layers_CountChanged(object o, CollectionEventArgs e)
        {
            // Disabled in design mode, with no map control or map, and whenever the map has no
            // layers.
            this.Enabled = !DesignMode && this.mapControlInternal != null && this.mapControlInternal.Map != null
                && this.mapControlInternal.Map.Layers.Count > 0;
        }
    }
}
