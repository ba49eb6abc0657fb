using System;
using System.Windows.Forms;
using TeltaTro.Engine;
using TeltaTro.Windows;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using System.Windows.Forms.Design;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Creates a ToolStripStatusLabel that displays the current scale
    /// of the map.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.StatusStrip)]
    public class ScaleStatusStripLabel : ToolStripStatusLabel
    {
        /// <summary>
        /// Creates the scale label.
        /// </summary>
        public ScaleStatusStripLabel()
        {
            // The map can only be searched for once the label has an owner strip that sits on a
            // form, so lookup waits for OwnerChanged.
            this.OwnerChanged += new EventHandler(MapToolStripButtonBase_OwnerChanged);
        }

        /// <summary>
        /// Find the MapControl in the passed in parent control and all of the
        /// controls children.
        /// </summary>
        /// <param name="c">Control to start the search at. Call this passing the form. this</param>
        /// <returns>The first MapControl found, or null if there is none</returns>
        internal MapControl FindMapControl(Control c)
        {
            // Depth-first search: the control itself is checked before its children, so the first
            // match in child order is returned.
            if (c is MapControl) return c as MapControl;

            // loop through the children of the control 
            foreach (Control child in c.Controls)
            {
                MapControl mc = FindMapControl(child);
                if (mc != null) return mc;
            }

            return null;
        }

        /// <summary>
        /// Attempt to find a MapControl on this StatusStrip's Form.FindForm
        /// </summary>
        internal void FindMapControl()
        {
            // Owner or FindForm can be null before the strip is placed on a form; any exception
            // leaves mapControlInternal unchanged instead of failing.
            try
            {
                // First try controls collection
                foreach (Control c in this.Owner.FindForm().Controls)
                    if (c is MapControl)
                    {
                        this.MapControl = c as MapControl;
                        return;
                    }

                // Second, look for it recursively to find things hiding on other containers
                foreach (Control c in this.Owner.FindForm().Controls)
                {
                    // Runs only when no top-level child is a MapControl, so a direct child of the
                    // form always wins over one nested in a container.
                    MapControl mc = FindMapControl(c);
                    if (mc != null)
                    {
                        this.MapControl = mc;
                        return;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reference to the Mapcontrol.
        /// </summary>
        protected MapControl mapControlInternal;

        private void MapToolStripButtonBase_OwnerChanged(object sender, EventArgs e)
        {
            // An assigned or already found map control is kept; the search runs only while none is
            // known.
            if (mapControlInternal == null)
                FindMapControl();

            // Refreshes the text at once, because no view change may occur after the label is
            // attached; the handler ignores its event arguments.
            map_ViewChangedEvent(this, null);
        }
        /// <summary>
        /// Map control
        /// </summary>
        public MapControl MapControl
        {
            get
            {
                return mapControlInternal;
            }
            set
            {
                // In the designer, no events are hooked or unhooked, so a design-time map never
                // holds a reference to this label.
                if ((mapControlInternal != null) && (this.DesignMode == false))
                    UnhookMapEvents(mapControlInternal.Map);

                mapControlInternal = value;

                if ((mapControlInternal != null) && (this.DesignMode == false))
                    HookMapEvents(mapControlInternal.Map);
            }
        }

        protected virtual void HookMapEvents(TeltaTro.Mapping.Map map)
        {
            map.ViewChangedEvent += new ViewChangedEventHandler(map_ViewChangedEvent);
        }

        /// <summary>
        /// Trigger the Scale display.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_ViewChangedEvent(object sender, ViewChangedEventArgs e)
        {
            // With no map yet the text is left unchanged, which also covers OwnerChanged firing
            // before any map is found.
            if (mapControlInternal == null) return;

            string scaleText = "Scale 1:";
            try
            {
                // The hard-coded prefix is only a fallback; any failure loading the localized
                // string leaves it in place.
                scaleText = ((TeltaTro.L10N.Resources)Resources.GetResources()).GetString("ScaleStatusStripLabel");
            }
            catch { }

            // The scale is rounded to two decimals and shown with group separators, for example
            // 12500.456 becomes "12,500.46" in an English culture.
            this.Text = scaleText + System.Math.Round(mapControlInternal.Map.Scale, 2).ToString("N02");
        }

        protected virtual void UnhookMapEvents(TeltaTro.Mapping.Map map)
        {
            map.ViewChangedEvent -= new ViewChangedEventHandler(map_ViewChangedEvent);
        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Creates a ToolStripStatusLabel that displays the current zoom and unit
    /// for the map.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.StatusStrip)]
    public class ZoomLevelStatusStripLabel : ToolStripStatusLabel
    {
        /// <summary>
        /// Creates the zoom label.
        /// </summary>
        public ZoomLevelStatusStripLabel()
        {
            // Lookup waits for OwnerChanged, because until the label has an owner strip on a form
            // there is nothing to search.
            this.OwnerChanged += new EventHandler(MapToolStripButtonBase_OwnerChanged);
        }

        /// <summary>
        /// Find the MapControl in the passed in parent control and all of the
        /// controls children.
        /// </summary>
        /// <param name="c">Control to start the search at. Call this passing the form. this</param>
        /// <returns>The first MapControl found, or null if there is none</returns>
        internal MapControl FindMapControl(Control c)
        {
            if (c is MapControl) return c as MapControl;

            // loop through the children of the control 
            foreach (Control child in c.Controls)
            {
                MapControl mc = FindMapControl(child);
                if (mc != null) return mc;
            }

            return null;
        }

        /// <summary>
        /// Attempt to find a MapControl on this StatusStrip's Form.FindForm
        /// </summary>
        internal void FindMapControl()
        {
            // A null Owner or form throws here and is swallowed, leaving the map control unset
            // until a later attempt.
            try
            {
                // First try controls collection
                foreach (Control c in this.Owner.FindForm().Controls)
                    if (c is MapControl)
                    {
                        this.MapControl = c as MapControl;
                        return;
                    }

                // Second, look for it recursively to find things hiding on other containers
                foreach (Control c in this.Owner.FindForm().Controls)
                {
                    // The recursive pass runs only after no direct child of the form matched, so
                    // nested map controls rank below top-level ones.
                    MapControl mc = FindMapControl(c);
                    if (mc != null)
                    {
                        this.MapControl = mc;
                        return;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reference to the Mapcontrol.
        /// </summary>
        protected MapControl mapControlInternal;

        private void MapToolStripButtonBase_OwnerChanged(object sender, EventArgs e)
        {
            if (mapControlInternal == null)
                FindMapControl();

            // Shows the current zoom at once instead of waiting for the next view change.
            map_ViewChangedEvent(this, null);
        }

        /// <summary>
        /// Map control
        /// </summary>
        public MapControl MapControl
        {
            get
            {
                return mapControlInternal;
            }
            set
            {
                // Event hooks are skipped in design mode, so they are added and removed only at
                // run time.
                if ((mapControlInternal != null) && (this.DesignMode == false))
                    UnhookMapEvents(mapControlInternal.Map);

                mapControlInternal = value;

                if ((mapControlInternal != null) && (this.DesignMode == false))
                    HookMapEvents(mapControlInternal.Map);
            }
        }

        protected virtual void HookMapEvents(TeltaTro.Mapping.Map map)
        {
            map.ViewChangedEvent += new ViewChangedEventHandler(map_ViewChangedEvent);
        }

        /// <summary>
        /// Trigger the Zoom display.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_ViewChangedEvent(object sender, ViewChangedEventArgs e)
        {
            // No map means no zoom to show, so the text stays as it is.
            if (mapControlInternal == null) return;

            string zoomText = "Zoom :";
            try
            {
                zoomText = ((TeltaTro.L10N.Resources)Resources.GetResources()).GetString("ZoomStatusStripLabel");
            }
            catch { }

            // Rounds to three significant figures by formatting in scientific notation and parsing
            // back, for example 12345.678 becomes "1.23E+004" and then 12300; both steps use the
            // current culture.
            double zoomVal = System.Convert.ToDouble(string.Format("{0:E2}", mapControlInternal.Map.Zoom.Value));
            // The unit abbreviation comes from the zoom's own unit, so it always matches the value
            // shown.
            this.Text = zoomText + zoomVal.ToString() + " " + CoordSys.DistanceUnitAbbreviation(mapControlInternal.Map.Zoom.Unit);
        }

        protected virtual void UnhookMapEvents(TeltaTro.Mapping.Map map)
        {
            map.ViewChangedEvent -= new ViewChangedEventHandler(map_ViewChangedEvent);
        }
    }
}
