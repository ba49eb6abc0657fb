/*
 * Writes the HTML for a layer-control panel through an ASP.NET HtmlTextWriter. The markup is one
 * outer div holding a table whose single cell contains five stacked divs: a visible root panel
 * with a zoom-width text box, three panels rendered with display:none (feature layer, label
 * source, group), and an empty blank panel. RenderStrip is the only public entry point. It opens
 * the outer elements, calls the three private panel renderers in a fixed order, and closes
 * everything. Every element id and every client-side handler argument is built from the layer
 * control id passed to the constructor, so several instances on one page get distinct ids.
 * HtmlTextWriter queues each AddAttribute call for the next RenderBeginTag, and each
 * RenderBeginTag must be paired with exactly one RenderEndTag, so the order of calls carries the
 * whole structure.
 */
using System;
using System.Web.UI;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Builds the markup for one layer control from three values fixed at construction. It holds no
	/// other state, so RenderStrip can be called repeatedly and produces the same markup except for
	/// the zoom value.
	/// </summary>
	[ParseChildren(true,"Items")]
	[System.ComponentModel.DefaultEvent("SelectedIndexChange")]
	[System.ComponentModel.ToolboxItem(false)]
    internal class MIASPTabStrip
    {
        #region Data Members

        /// <summary>
        /// Suffix appended to every element id. It is also the first argument of every client-side
        /// handler call, which ties the generated inputs back to one layer control instance.
        /// </summary>
        string _lyrControlID;
        /// <summary>
        /// Used only as the second argument of the TeltaTroWebUpdateSelectable handler in the
        /// feature panel.
        /// </summary>
        string _mapID;
        /// <summary>
        /// Decides whether the outer table gets absolute positioning. The initializer is always
        /// overwritten by the constructor.
        /// </summary>
        bool _isIE = true;

        #endregion Data Members

        #region Constructor

        /// <summary>
        /// Stores the values unchecked. A null id concatenates as an empty string, which would give
        /// ids such as "root_" shared with any other instance built the same way.
        /// </summary>
        public MIASPTabStrip(string lcid, string mapid, bool is_ie)
        {
            _lyrControlID = lcid;
            _mapID = mapid;
            _isIE = is_ie;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Renders TABs and Buttons for TeltaTroWebLayerControl
        /// </summary>
        public void RenderStrip(HtmlTextWriter output, double zoom)
        {

            // Opens four elements that stay open until the very end of the method: the outer div
            // here, then a table, a row and the activePanel cell. Every panel is written inside
            // that one cell.
            output.AddAttribute("style", "border:none");
            output.RenderBeginTag(HtmlTextWriterTag.Div);

            // These three attributes and the optional style below are all queued for the table
            // tag. They must stay between the div's RenderBeginTag and the table's RenderBeginTag,
            // or they would land on the wrong element.
            output.AddAttribute("CELLPADDING", "0");
            output.AddAttribute("CELLSPACING", "0");
            output.AddAttribute("BORDER", "0");
            // Absolute positioning is added only when the instance was built with is_ie true.
            // Otherwise the table has no style attribute.
            if (_isIE)
                output.AddAttribute("style", "position:absolute;");
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);


            // This cell's id takes the activePanel_ prefix and is the parent of all five panel
            // divs that follow.
            output.AddAttribute("id", "activePanel_" + _lyrControlID);
            output.AddAttribute("class", "panel");
            output.AddAttribute("valign", "top");
            output.RenderBeginTag(HtmlTextWriterTag.Td);

            // The root panel is the only panel rendered with display:block, so at first load the
            // zoom box is the only visible input.
            output.AddAttribute("id", "root_" + _lyrControlID);
            output.AddAttribute("style", "display:block;");
            output.RenderBeginTag(HtmlTextWriterTag.Div);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);

            // The label's for attribute must match the input id set below ("mapzoom_" plus the
            // control id). Access key Z is the only access key that appears just once. M and a are
            // repeated in each of the three hidden panels.
            output.AddAttribute(HtmlTextWriterAttribute.For, "mapzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Accesskey, "Z");
            output.RenderBeginTag(HtmlTextWriterTag.Label);
            // The label text comes from the localized resources by key. The same pattern supplies
            // every visible caption in this class.
            output.Write(L10NUtils.Resources.GetString("zoomwidth_label"));
            output.RenderEndTag();

            output.AddAttribute(HtmlTextWriterAttribute.Type, "TEXT");
            output.AddAttribute(HtmlTextWriterAttribute.Id, "mapzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Name, "mapzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Size, "10");
            // The initial zoom is shown to 4 significant digits. For example, 1234.5678 falls in
            // the under-10000 bucket, giving 4 - 4 = 0 decimals, so "N0" writes 1,235 (the group
            // separator depends on the current culture).
            output.AddAttribute(HtmlTextWriterAttribute.Value, this.FormatWithSignificantDigits(zoom, 4));
            // The change handler receives the input element and the control id. The same call is
            // attached to every zoom text box in each panel.
            output.AddAttribute(HtmlTextWriterAttribute.Onchange, String.Format("validate(this, '{0}')", _lyrControlID));
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();

            // These four end tags close, in reverse order, the cell, row, table and root div
            // opened above. They must come before the panels so the panels become siblings of the
            // root div inside the activePanel cell.
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();

            // The order of these calls fixes the document order of the hidden panels: feature,
            // label source, group. Each call opens and closes its own div, so it leaves the writer
            // at the same nesting depth it found.
            renderFeaturePanel(output);
            renderNonSelectablePanel(output);
            renderGroupPanel(output);

            // An empty panel with a single blank cell, rendered with display:none like the three
            // panels before it.
            output.AddAttribute("id", "blankpanel_" + _lyrControlID);
            output.AddAttribute("style", "display:none;");
            output.RenderBeginTag(HtmlTextWriterTag.Div);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();


            // These close the activePanel cell, its row, the outer table and the outer div opened
            // at the top of the method. Removing one would leave the writer's tag stack unbalanced
            // and emit wrong closing tags.
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();

        }

        private void renderFeaturePanel(HtmlTextWriter output)
        {
            // Feature-layer panel: a div with one table, three rows and a nested table in each
            // row. Its ids use the chkLyr and lyr prefixes, which keeps them distinct from the
            // label-source and group panels.
            output.AddAttribute("id", "ftrlayerpanel_" + _lyrControlID);
            output.AddAttribute("style", "display:none;");
            output.RenderBeginTag(HtmlTextWriterTag.Div);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);

            // The first row holds a nested two-cell table splitting the width 50/50 between the
            // visible and selectable checkboxes.
            output.AddAttribute("width", "50%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Id, "chkLyrVisible_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            output.AddAttribute(HtmlTextWriterAttribute.Name, "chkLyrVisible_" + _lyrControlID);
            // The visible checkbox calls the same update function as the label-source panel's
            // visible checkbox. Only the checkbox id differs between the two.
            output.AddAttribute(HtmlTextWriterAttribute.Onclick, "TeltaTroWebUpdateVisible('" + _lyrControlID + "')");
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.Write(L10NUtils.Resources.GetString("visible_label"));
            output.RenderEndTag();

            output.AddAttribute("width", "50%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Id, "chkLyrSelectable_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            output.AddAttribute(HtmlTextWriterAttribute.Name, "chkLyrSelectable_" + _lyrControlID);
            // Of all the generated handlers, only this one also receives the map id.
            output.AddAttribute(HtmlTextWriterAttribute.Onclick,
                String.Format("TeltaTroWebUpdateSelectable('{0}', '{1}')", _lyrControlID, _mapID));
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.Write(L10NUtils.Resources.GetString("selectable_label"));
            output.RenderEndTag();


            // Closes the nested row. The three end tags after it close the nested table, the cell
            // and the first outer row, which returns the writer to the panel table for the next
            // row.
            output.RenderEndTag();

            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();

            // The second row holds a single checkbox that toggles the zoom display range through
            // the control id.
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Id, "chkLyrZmRange_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            output.AddAttribute(HtmlTextWriterAttribute.Name, "chkLyrZmRange_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Onclick, "TeltaTroWebUpdateZoomDisplay('" + _lyrControlID + "')");
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.Write(L10NUtils.Resources.GetString("displayrange_label"));
            output.RenderEndTag();
            output.RenderEndTag();


            // The min-zoom row: a nested table with an empty 10% cell as an indent, then 45% for
            // the label and 45% for the input.
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);

            output.AddAttribute("width", "10%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            // The label targets lyrMinzoom_ plus the control id, which must equal the input id set
            // a few lines below.
            output.AddAttribute(HtmlTextWriterAttribute.For, "lyrMinzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Accesskey, "M");
            output.RenderBeginTag(HtmlTextWriterTag.Label);
            output.Write(L10NUtils.Resources.GetString("minzoom_label"));
            output.RenderEndTag();
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "TEXT");
            output.AddAttribute(HtmlTextWriterAttribute.Id, "lyrMinzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Size, "10");
            // The min-zoom box starts empty, since no value attribute is written. Only the root
            // zoom box is filled from the zoom argument.
            output.AddAttribute(HtmlTextWriterAttribute.Onchange, String.Format("validate(this, '{0}')", _lyrControlID));
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.RenderEndTag();

            // Closes the nested row, nested table, cell and outer row of the min-zoom line.
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();


            // The max-zoom row repeats the min-zoom layout with the lyrMaxzoom_ prefix and access
            // key a.
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);

            output.AddAttribute("width", "10%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.For, "lyrMaxzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Accesskey, "a");
            output.RenderBeginTag(HtmlTextWriterTag.Label);
            output.Write(L10NUtils.Resources.GetString("maxzoom_label"));
            output.RenderEndTag();
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "TEXT");
            output.AddAttribute(HtmlTextWriterAttribute.Id, "lyrMaxzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Size, "10");
            output.AddAttribute(HtmlTextWriterAttribute.Onchange, String.Format("validate(this, '{0}')", _lyrControlID));
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.RenderEndTag();

            // Closes the nested row, nested table and cell. The next three close the outer row,
            // the panel table and the panel div.
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();

            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();
        }

        private void renderGroupPanel(HtmlTextWriter output)
        {
            // Group panel: two visible checkboxes and two range checkboxes, then min/max zoom
            // rows, in one table inside a div rendered with display:none.
            output.AddAttribute("id", "grplayerpanel_" + _lyrControlID);
            output.AddAttribute("style", "display:none;");

            output.RenderBeginTag(HtmlTextWriterTag.Div);
            output.RenderBeginTag(HtmlTextWriterTag.Table);

            //group
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            // The entire-group visible checkbox and the indented per-group checkbox below both
            // call TeltaTroWebUpdateGroupVisible with the same argument. The handler is left to
            // tell them apart by reading the elements itself.
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Id, "chkEntireGrpVisible_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            output.AddAttribute(HtmlTextWriterAttribute.Name, "chkEntireGrpVisible_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Onclick, "TeltaTroWebUpdateGroupVisible('" + _lyrControlID + "')");
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.Write(L10NUtils.Resources.GetString("entire_group_visible_label"));
            output.RenderEndTag();
            output.RenderEndTag();

            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);

            output.AddAttribute("width", "10%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderEndTag();
            // This second cell gets no width attribute, unlike the 45% cells in the zoom rows, so
            // it takes whatever width remains beside the 10% spacer.
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Id, "chkGrpVisible_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            output.AddAttribute(HtmlTextWriterAttribute.Name, "chkGrpVisible_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Onclick, "TeltaTroWebUpdateGroupVisible('" + _lyrControlID + "')");
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.Write(L10NUtils.Resources.GetString("visible_label"));
            output.RenderEndTag();

            // Closes the nested row, nested table, cell and outer row.
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();


            //group
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            // The entire-group range checkbox and the indented one below both call
            // TeltaTroWebUpdateEntireGroupZoomDisplay with only the control id.
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Id, "chkEntireGrpZoomRanged_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            output.AddAttribute(HtmlTextWriterAttribute.Name, "chkEntireGrpZoomRanged_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Onclick, "TeltaTroWebUpdateEntireGroupZoomDisplay('" + _lyrControlID + "')");
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.Write(L10NUtils.Resources.GetString("entire_group_displayrange_label"));
            output.RenderEndTag();
            output.RenderEndTag();


            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);

            output.AddAttribute("width", "10%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderEndTag();
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            // Reuses the displayrange_label caption, so this checkbox and the feature-panel range
            // checkbox show the same text.
            output.AddAttribute(HtmlTextWriterAttribute.Id, "chkGrpLyrZmRange_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            output.AddAttribute(HtmlTextWriterAttribute.Name, "chkGrpLyrZmRange_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Onclick, "TeltaTroWebUpdateEntireGroupZoomDisplay('" + _lyrControlID + "')");
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.Write(L10NUtils.Resources.GetString("displayrange_label"));
            output.RenderEndTag();

            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();



            //group layer
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            // Min/max zoom rows for the group use the grpLyrMinzoom_ and grpLyrMaxzoom_ prefixes
            // and the same M and a access keys as the other panels.
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);

            output.AddAttribute("width", "10%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.For, "grpLyrMinzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Accesskey, "M");
            output.RenderBeginTag(HtmlTextWriterTag.Label);
            output.Write(L10NUtils.Resources.GetString("minzoom_label"));
            output.RenderEndTag();
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "TEXT");
            output.AddAttribute(HtmlTextWriterAttribute.Id, "grpLyrMinzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Size, "10");
            // Attaches the same validate handler as every other zoom box, so one client-side
            // routine checks all of them.
            output.AddAttribute(HtmlTextWriterAttribute.Onchange, String.Format("validate(this, '{0}')", _lyrControlID));
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.RenderEndTag();

            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();


            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);

            output.AddAttribute("width", "10%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.For, "grpLyrMaxzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Accesskey, "a");
            output.RenderBeginTag(HtmlTextWriterTag.Label);
            output.Write(L10NUtils.Resources.GetString("maxzoom_label"));
            output.RenderEndTag();
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "TEXT");
            output.AddAttribute(HtmlTextWriterAttribute.Id, "grpLyrMaxzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Size, "10");
            output.AddAttribute(HtmlTextWriterAttribute.Onchange, String.Format("validate(this, '{0}')", _lyrControlID));
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.RenderEndTag();

            // Closes the max-zoom nested row, nested table and cell. The last three close the
            // outer row, the group table and the group div.
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();

            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();	//panel
        }



        private void renderNonSelectablePanel(HtmlTextWriter output)
        {
            // Label-source panel: the same layout as the feature panel without the selectable
            // checkbox. It reuses the feature panel's update functions but with chkLbl and lbl id
            // prefixes.
            output.AddAttribute("id", "lblsourcepanel_" + _lyrControlID);
            output.AddAttribute("style", "display:none;");
            output.RenderBeginTag(HtmlTextWriterTag.Div);
            output.RenderBeginTag(HtmlTextWriterTag.Table);

            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            // The visible checkbox calls TeltaTroWebUpdateVisible with only the control id, the
            // same call as the feature panel's visible checkbox.
            output.AddAttribute(HtmlTextWriterAttribute.Id, "chkLblVisible_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            output.AddAttribute(HtmlTextWriterAttribute.Name, "chkLblVisible_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Onclick, "TeltaTroWebUpdateVisible('" + _lyrControlID + "')");
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.Write(L10NUtils.Resources.GetString("visible_label"));
            output.RenderEndTag();
            output.RenderEndTag();


            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            // The zoom-range checkbox shares TeltaTroWebUpdateZoomDisplay with the feature panel's
            // chkLyrZmRange_ checkbox.
            output.AddAttribute(HtmlTextWriterAttribute.Id, "chkLblZmRange_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            output.AddAttribute(HtmlTextWriterAttribute.Name, "chkLblZmRange_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Onclick, "TeltaTroWebUpdateZoomDisplay('" + _lyrControlID + "')");
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.Write(L10NUtils.Resources.GetString("displayrange_label"));
            output.RenderEndTag();
            output.RenderEndTag();


            // The min-zoom row uses the same 10/45/45 nested layout as the other panels.
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);

            output.AddAttribute("width", "10%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.For, "lblMinzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Accesskey, "M");
            output.RenderBeginTag(HtmlTextWriterTag.Label);
            output.Write(L10NUtils.Resources.GetString("minzoom_label"));
            output.RenderEndTag();
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "TEXT");
            output.AddAttribute(HtmlTextWriterAttribute.Id, "lblMinzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Size, "10");
            output.AddAttribute(HtmlTextWriterAttribute.Onchange, String.Format("validate(this, '{0}')", _lyrControlID));
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.RenderEndTag();

            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();


            // The max-zoom row mirrors the min-zoom row with the lblMaxzoom_ prefix.
            output.RenderBeginTag(HtmlTextWriterTag.Tr);
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderBeginTag(HtmlTextWriterTag.Table);
            output.RenderBeginTag(HtmlTextWriterTag.Tr);

            output.AddAttribute("width", "10%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.For, "lblMaxzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Accesskey, "a");
            output.RenderBeginTag(HtmlTextWriterTag.Label);
            output.Write(L10NUtils.Resources.GetString("maxzoom_label"));
            output.RenderEndTag();
            output.RenderEndTag();

            output.AddAttribute("width", "45%");
            output.RenderBeginTag(HtmlTextWriterTag.Td);
            output.AddAttribute(HtmlTextWriterAttribute.Type, "TEXT");
            output.AddAttribute(HtmlTextWriterAttribute.Id, "lblMaxzoom_" + _lyrControlID);
            output.AddAttribute(HtmlTextWriterAttribute.Size, "10");
            output.AddAttribute(HtmlTextWriterAttribute.Onchange, String.Format("validate(this, '{0}')", _lyrControlID));
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
            output.RenderEndTag();

            // Closes the nested row, nested table and cell. The next three close the outer row,
            // the panel table and the panel div.
            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();

            output.RenderEndTag();
            output.RenderEndTag();
            output.RenderEndTag();	//panel
        }

        /// <summary>
        /// Formats val with "N" and a decimal count chosen from its magnitude, giving roughly the
        /// requested number of significant digits. For example, 12.3456 with 4 digits gets 2
        /// decimals and writes 12.35. Rounding and separators follow the current culture.
        /// </summary>
        string FormatWithSignificantDigits(double val, int digits)
        {
            int decimals = this.GetDecimalPlaces(val, digits);
            return val.ToString("N" + decimals);
        }

        /// <summary>
        /// Returns digits minus the count of integer digits of the absolute value, with extra
        /// places below 1, and never less than zero. Examples with 4 digits: 5.5 gives 3 decimals,
        /// 0.05 gives 5, and 2500000 gives -3, which is raised to 0.
        /// </summary>
        int GetDecimalPlaces(double val, int digits)
        {
            int decimals = 0;
            // The absolute value places negative numbers in the same bucket as positive ones, so
            // -0.05 also gets digits + 1 decimals.
            double aval = Math.Abs(val);

            // Each bucket is a power-of-ten range with an exclusive upper bound, so exactly 1 gets
            // digits - 1 decimals (1.000 for 4 digits). All values below .01 share digits + 2, so
            // 0.005 keeps 4 significant digits (0.005000) but 0.0005 keeps only 3 (0.000500). NaN
            // and infinity fail every comparison and fall through to the last branch.
            if (aval < .01) decimals = digits + 2;
            else if (aval < .1) decimals = digits + 1;
            else if (aval < 1) decimals = digits + 0;
            else if (aval < 10) decimals = digits - 1;
            else if (aval < 100) decimals = digits - 2;
            else if (aval < 1000) decimals = digits - 3;
            else if (aval < 10000) decimals = digits - 4;
            else if (aval < 100000) decimals = digits - 5;
            else if (aval < 1000000) decimals = digits - 6;
            else decimals = digits - 7;

            // Negative counts come from large values or small digit counts. Clamping to zero keeps
            // the "N" format string valid instead of producing something like "N-3".
            decimals = Math.Max(decimals, 0);

            return decimals;
        }


        #endregion Methods
    }
}
