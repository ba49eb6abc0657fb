/*
 * Renders an ASP.NET layer-control panel for a map control and writes the client's edits back to
 * the map on postback. During rendering, RenderContents emits a hidden field and a script block
 * that describe the map's layers, label sources, modifiers and groups as JavaScript objects. It
 * then draws a table holding a tree view, a tab strip and an Apply button. Each rendered element
 * gets a string id built from aliases, a kind word and the ClientID, and the ids and group aliases
 * are saved in static tables keyed by ClientID. On postback LoadPostData reads the posted values
 * for those saved ids, and RaisePostDataChangedEvent parses each caret-separated value and sets
 * visibility and zoom-range settings on the objects found by rebuilding the same ids from the map.
 */
using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using System.Security;
using System.Security.Permissions;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Summary description for LayerControl.
	/// </summary>
	[ToolboxData("<{0}:LayerControl runat=server></{0}:LayerControl>"),
    Designer("TeltaTro.Design.Web.LayerControlDesigner, TeltaTro.Design, Version=9.3.0.93, Culture=neutral,\tPublicKeyToken=93e298a0f6b95eb1"),
    ToolboxBitmap(typeof(LayerControl)),
    ToolboxItem(false),
    Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.")]
	public class LayerControl : WebControl, INamingContainer, IPostBackDataHandler, IPostBackEventHandler
	{
	    #region Private Members
	    /// <summary>
	    /// Posted value for each rendered id that came back in the form. LoadPostData fills it and
	    /// RaisePostDataChangedEvent consumes it; it is cleared on each load.
	    /// </summary>
	    private Hashtable layerinfo = new Hashtable();
        /// <summary>
        /// Posted value for each group alias, read by updateGroupLayersFromClient through
        /// glayer.Alias.
        /// </summary>
        private Hashtable groupinfo = new Hashtable();
		private string _mapid;
		private MIDHTMLTreeView _miTreeView;
		private MIASPTabStrip _miTabStrip;
		/// <summary>
		/// Minimum pixel width of the tree and tab panels, and also the fixed width of the Apply
		/// button.
		/// </summary>
		private int MIN_WIDTH = 120;
		/// <summary>
		/// Static, so every instance and request in the application domain shares it. It maps a
		/// ClientID to the list of element ids written by the last RenderLayerInfo for that
		/// ClientID, and both writes and reads lock on its SyncRoot.
		/// </summary>
		private static Hashtable _hshLayers = new Hashtable();
		/// <summary>
		/// Maps a ClientID to the group aliases collected during rendering. It is guarded by the
		/// _hshLayers.SyncRoot lock, not by a lock of its own.
		/// </summary>
		private static Hashtable _hshGroups = new Hashtable();
		/// <summary>
		/// Static expand/collapse state for each folder id, replaced whole when a postback carries
		/// tree-state data. While it is null, every folder renders collapsed.
		/// </summary>
		private static Hashtable _hshTreeState = null;
		/// <summary>
		/// Raw caret-separated tree-state string posted in the field named ClientID +
		/// "_TreeStateData". RaisePostDataChangedEvent parses it into _hshTreeState.
		/// </summary>
		private string _treeStateDataString;
	    #endregion

		#region Public Properties

        /// <summary>
        /// ID of the map control this panel edits; the Map property resolves it on each access.
        /// </summary>
        [
        Browsable (true), 
        TypeConverterAttribute(typeof(MapTypeConverter)),
        Category("Mapping"),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible),
        PersistenceMode(PersistenceMode.Attribute)
        ]
		public string MapID
		{
			get { return _mapid; }
			set { _mapid = value; }
		}

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public MapControl Map
        {
            // Looks the map up anew on every call and may return null, which OnLoad turns into an
            // ArgumentException.
            get { return MapControl.FindMapControl(this, MapID);  }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Hashtable TreeState
        {
            // The setter writes the static field, so it changes the state seen by all instances.
            set { _hshTreeState = value; }
			get { return _hshTreeState; }
		}

        /// <summary>
        /// Width and Height only pass through to the base; RenderLayerControl reads them to size
        /// the inner panels.
        /// </summary>
        public override Unit Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        public override Unit Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

		#endregion

		#region Private Methods (Render)
		/// <summary>
		/// Builds the tree view and tab strip that RenderLayerControl draws, and must run before it
		/// because both fields stay null until here. The tab strip is told whether the browser type
		/// string contains "IE".
		/// </summary>
		public void InitializeControls()
		{
			_miTreeView = new MIDHTMLTreeView(this);
			_miTabStrip = new MIASPTabStrip(this.ClientID, Map.ClientID, (this.Page.Request.Browser.Type.IndexOf("IE") >= 0) );

			_miTreeView.Map= Map;

			// The tree is built from the physical path that the resource folder's virtual path
			// maps to.
			_miTreeView.BuildTree(this.Page.MapPath(TeltaTroMapTool.GetResourcePath()));
		}

        /// <summary>
        /// Writes one JavaScript object per map element and appends it to the _layers_ or _groups_
        /// array that RenderContents declared beforehand. It collects each element's id in the
        /// order it descends the map, then stores the ids and group aliases under this ClientID so
        /// LoadPostData can find them on the next request.
        /// </summary>
        private void RenderLayerInfo(HtmlTextWriter output)
		{
			output.WriteLine ("\nvar _map_" + this.ClientID +" = new TeltaTroWebMap();");
			// The current map zoom is sent to the client and comes back as the first field of each
			// posted layer value.
			output.WriteLine ("_map_" + this.ClientID +".zoom = \""+((FeatureViewer)Map.MapExport.Map).Zoom.Value +"\";");

			ArrayList layerIds = new ArrayList();
			ArrayList groupAliases = new ArrayList();

			// The order of the type checks matters: ObjectThemeLayer is tested before
			// FeatureLayer, so an object that is both takes the object-theme path.
			foreach (IMapLayer layer in Map.MapExport.Map.Layers)
			{
				// A label layer yields its own entry plus one entry for each source and each
				// source modifier, all of type nonselectable.
				if (layer is LabelLayer) 
				{
					output.WriteLine ("\nvar _layer = new TeltaTroWebMapLayer();");
					output.WriteLine ("_layer.name = \"" + layer.Name + "\";");
					output.WriteLine ("_layer.visible = \"" + ((IVisibilityConstraint)layer).Enabled + "\";");
					output.WriteLine ("_layer.visiblerangeenabled =\"" +((IVisibilityConstraint)layer).VisibleRangeEnabled+"\";");
					output.WriteLine ("_layer.rangestart = \"" + ((IVisibilityConstraint)layer).VisibleRange.RangeStart +"\";");
					output.WriteLine ("_layer.rangeend = \"" + ((IVisibilityConstraint)layer).VisibleRange.RangeEnd + "\";");
					output.WriteLine ("_layer.selectable = \""+"&&&"+"\";");
					output.WriteLine ("_layer.type = \""+"nonselectable"+"\";");
					string id = null;
					id = layer.Alias + "_nonselectable_" + this.ClientID;
					output.WriteLine ("_layer.id = \"" + id + "\";");

					output.WriteLine ("_layers_"+this.ClientID +".Layers[_layers_"+this.ClientID +".Layers.length] = _layer;");
					layerIds.Add (id);
					foreach (string modifierid in renderLabelLayer((LabelLayer)layer, output) )
						layerIds.Add (modifierid);
				}
				else if(layer is ObjectThemeLayer)
					layerIds.Add (renderObjectThemeLayer((ObjectThemeLayer)layer, output));
				else if (layer is FeatureLayer) 
				{
					foreach (string flayerid in renderFeatureLayer((FeatureLayer)layer, output) )
						layerIds.Add (flayerid);
				}
				else if (layer is GroupLayer ) 
				{
					// The alias is recorded before recursing, so an outer group comes before its
					// nested groups, which renderGroupLayer appends to the same list.
					groupAliases.Add (layer.Alias);
					foreach (string glayerid in renderGroupLayer((GroupLayer)layer, output, groupAliases) )
						layerIds.Add (glayerid);
				}
			}
			// Both static tables are written under one lock on _hshLayers.SyncRoot, the same lock
			// LoadPostData takes when reading them.
			lock (_hshLayers.SyncRoot)
			{
				_hshLayers[this.ClientID] =  layerIds;
				_hshGroups[this.ClientID] = groupAliases;
			}
		}

		#region Render Services
		/// <summary>
		/// Emits one entry for each source of the label layer, with id layer alias + "_" + source
		/// alias + "_nonselectable_" + ClientID, e.g. "Cities_Names_nonselectable_LC1". Each
		/// source's entry is followed by entries for its modifiers, and the ids are returned in the
		/// order they were emitted.
		/// </summary>
		private ArrayList renderLabelLayer(LabelLayer llayer, HtmlTextWriter output)
		{
			ArrayList alist = new ArrayList();
			foreach (LabelSource source in llayer.Sources)
			{
				output.WriteLine ("\nvar _layer = new TeltaTroWebMapLayer();");
				output.WriteLine ("_layer.name = \"" + source.Name + "\";");
				output.WriteLine ("_layer.visible = \"" + source.Enabled + "\";");
				output.WriteLine ("_layer.visiblerangeenabled =\"" + source.VisibleRangeEnabled +"\";");
				output.WriteLine ("_layer.rangestart = \"" + source.VisibleRange.RangeStart +"\";");
				output.WriteLine ("_layer.rangeend = \"" + source.VisibleRange.RangeEnd + "\";");
				output.WriteLine ("_layer.selectable = \""+"&&&"+"\";");
				output.WriteLine ("_layer.type = \""+"nonselectable"+"\";");
				string id = llayer.Alias + "_"+ source.Alias +  "_nonselectable_" + this.ClientID;
				alist.Add (id);
				output.WriteLine ("_layer.id = \"" + id + "\";");
				output.WriteLine ("_layers_"+this.ClientID +".Layers[_layers_"+this.ClientID +".Layers.length] = _layer;");
		
 				// Modifier ids are appended right after the id of their source.
 				if (source.Modifiers.Count > 0)
				{
					foreach (string modifierid in renderLabelModifiers(source, output))
						alist.Add (modifierid );
				}
			}
			return alist;
		}

		/// <summary>
		/// An object theme layer produces a single nonselectable entry with id alias +
		/// "_nonselectable_" + ClientID, and that id is returned.
		/// </summary>
		private string renderObjectThemeLayer(ObjectThemeLayer otlayer, HtmlTextWriter output)
		{
			output.WriteLine ("\nvar _layer = new TeltaTroWebMapLayer();");
			output.WriteLine ("_layer.name = \"" + otlayer.Name + "\";");
			output.WriteLine ("_layer.visible = \"" + otlayer.Enabled + "\";");
			output.WriteLine ("_layer.visiblerangeenabled =\""+otlayer.VisibleRangeEnabled+"\";");
			output.WriteLine ("_layer.rangestart = \"" + otlayer.VisibleRange.RangeStart +"\";");
			output.WriteLine ("_layer.rangeend = \"" + otlayer.VisibleRange.RangeEnd + "\";");
			output.WriteLine ("_layer.selectable = \""+"&&&"+"\";");
			output.WriteLine ("_layer.type = \""+"nonselectable"+"\";");
			string id = otlayer.Alias + "_nonselectable_" + this.ClientID;
			output.WriteLine ("_layer.id = \"" + id + "\";");
			output.WriteLine ("_layers_"+this.ClientID +".Layers[_layers_"+this.ClientID +".Layers.length] = _layer;");
			return id;
		}

		/// <summary>
		/// Feature layers of type Image, Raster, ObjectTheme or Noneditable get kind
		/// "nonselectable", and all others get "featurelayer". The selectable flag is separate and
		/// comes from the map's select list. Modifier ids are returned first and the layer's own id
		/// last.
		/// </summary>
		private  ArrayList renderFeatureLayer(FeatureLayer flayer, HtmlTextWriter output)
		{	
			ArrayList alist = new ArrayList();
			bool isNonSelectable = false;
			if (flayer.Type == LayerType.Image || flayer.Type == LayerType.Raster || flayer.Type == LayerType.ObjectTheme || flayer.Type == LayerType.Noneditable)
				isNonSelectable = true;

			output.WriteLine ("\nvar _layer = new TeltaTroWebMapLayer();");
			output.WriteLine ("_layer.name = \"" + flayer.Name + "\";");
			output.WriteLine ("_layer.visible = \"" + flayer.Enabled + "\";");
			output.WriteLine ("_layer.visiblerangeenabled =\"" + flayer.VisibleRangeEnabled +"\";");
			output.WriteLine ("_layer.rangestart = \"" + flayer.VisibleRange.RangeStart +"\";");
			output.WriteLine ("_layer.rangeend = \"" + flayer.VisibleRange.RangeEnd + "\";");
			output.WriteLine ("_layer.alias = \"" + flayer.Alias + "\";");
			// Example: a layer "Roads" on control "LC1" with a non-listed type and not in the
			// select list gets type featurelayer, id "Roads_featurelayer_LC1" and selectable
			// "False".
			bool isSelectable = Map.isLayerInSelectList(flayer);
			output.WriteLine ("_layer.selectable = \"" + isSelectable + "\";");
			
			string id = null;
			if(isNonSelectable)
			{
				output.WriteLine ("_layer.type = \""+"nonselectable"+"\";");
				id = flayer.Alias + "_nonselectable_" + this.ClientID;
			}
			else
			{
				output.WriteLine ("_layer.type = \""+"featurelayer"+"\";");
				id = flayer.Alias + "_featurelayer_" + this.ClientID;
			}
			output.WriteLine ("_layer.id = \"" + id + "\";");
			output.WriteLine ("_layers_"+this.ClientID +".Layers[_layers_"+this.ClientID +".Layers.length] = _layer;");
			
			if (flayer.Modifiers.Count > 0)
			{
				foreach (string modifierid in renderLayerModifiers(flayer, output) )
					alist.Add (modifierid);
			}
			alist.Add (id);
			return alist;
		}

		/// <summary>
		/// Writes one nonselectable entry per label modifier. The id is source alias + "_" +
		/// modifier alias, without the label layer alias, and addLabelLayerToHashtable builds it
		/// the same way.
		/// </summary>
		private ArrayList renderLabelModifiers(LabelSource source, HtmlTextWriter output)
		{
			ArrayList alist = new ArrayList();
			foreach (LabelModifier modifier in source.Modifiers)
			{
				output.WriteLine ("\nvar _layer = new TeltaTroWebMapLayer();");
				output.WriteLine ("_layer.name = \"" + modifier.Name + "\";");
				output.WriteLine ("_layer.visible = \"" + modifier.Enabled + "\";");
				output.WriteLine ("_layer.visiblerangeenabled =\"" + modifier.VisibleRangeEnabled +"\";");
				output.WriteLine ("_layer.rangestart = \"" + modifier.VisibleRange.RangeStart +"\";");
				output.WriteLine ("_layer.rangeend = \"" + modifier.VisibleRange.RangeEnd + "\";");
				output.WriteLine ("_layer.selectable = \""+"&&&"+"\";");
				output.WriteLine ("_layer.type = \""+"nonselectable"+"\";");
				string id = source.Alias + "_" + modifier.Alias + "_nonselectable_" + this.ClientID;
				alist.Add (id);
				output.WriteLine ("_layer.id = \"" + id + "\";");
				output.WriteLine ("_layers_"+this.ClientID +".Layers[_layers_"+this.ClientID +".Layers.length] = _layer;");
			}
			return alist;
		}

		/// <summary>
		/// Writes one nonselectable entry per style modifier, with id feature layer alias + "_" +
		/// modifier alias + "_nonselectable_" + ClientID.
		/// </summary>
		private ArrayList renderLayerModifiers(FeatureLayer flayer, HtmlTextWriter output)
		{
			ArrayList alist = new ArrayList();
			foreach (FeatureStyleModifier modifier in flayer.Modifiers)
			{
				output.WriteLine ("\nvar _layer = new TeltaTroWebMapLayer();");
				output.WriteLine ("_layer.name = \"" + modifier.Name + "\";");
				output.WriteLine ("_layer.visible = \"" + modifier.Enabled + "\";");
				output.WriteLine ("_layer.visiblerangeenabled =\"" +modifier.VisibleRangeEnabled + "\";");
				output.WriteLine ("_layer.rangestart = \"" + modifier.VisibleRange.RangeStart +"\";");
				output.WriteLine ("_layer.rangeend = \"" + modifier.VisibleRange.RangeEnd + "\";");
				output.WriteLine ("_layer.selectable = \""+"&&&"+"\";");
				output.WriteLine ("_layer.type = \""+"nonselectable"+"\";");
				string id = flayer.Alias + "_" + modifier.Alias + "_nonselectable_" + this.ClientID;
				alist.Add (id);
				output.WriteLine ("_layer.id = \"" + id + "\";");

				output.WriteLine ("_layers_"+this.ClientID +".Layers[_layers_"+this.ClientID +".Layers.length] = _layer;");
			}
			return alist;
		}

		/// <summary>
		/// Writes a group entry to the _groups_ array, then walks the children. It recurses into
		/// nested groups with the same groups list, so aliases at any depth are collected. It
		/// returns the ids of all non-group descendants.
		/// </summary>
		private ArrayList renderGroupLayer(GroupLayer glayer, HtmlTextWriter output, ArrayList groups)
		{
			output.WriteLine ("\nvar _grplayer = new TeltaTroWebGroupLayer();");
			output.WriteLine ("_grplayer.alias = \"" + glayer.Alias + "\";");
			// allvisible is true when the Enabled bit is set in the group's overridden properties;
			// allzoomrange tests the VisibleRange bit the same way.
			bool allvisible = ((glayer.OverriddenLayerProperties & OverriddenLayerProperties.Enabled) != 0);
			output.WriteLine ("_grplayer.allvisible = \"" + allvisible+ "\";");
			output.WriteLine ("_grplayer.visible = \"" + glayer.Enabled + "\";");
			bool allzoomrange = ((glayer.OverriddenLayerProperties & OverriddenLayerProperties.VisibleRange) != 0);
			output.WriteLine ("_grplayer.allzoomrange = \"" + allzoomrange+ "\";");
			output.WriteLine ("_grplayer.visiblerangeenabled =\"" +glayer.VisibleRangeEnabled + "\";");
			output.WriteLine ("_grplayer.rangestart = \"" + glayer.VisibleRange.RangeStart +"\";");
			output.WriteLine ("_grplayer.rangeend = \"" + glayer.VisibleRange.RangeEnd + "\";");
			output.WriteLine ("_groups_" + this.ClientID  + ".Layers[_groups_" + this.ClientID + ".Layers.length] = _grplayer;");
			ArrayList alist = new ArrayList();

			// Children are handled as label, feature or group layers; a child of any other kind
			// writes nothing and gets no id.
			foreach (IMapLayer childLayer in glayer)
			{
				if (childLayer is LabelLayer)
				{
					output.WriteLine ("\nvar _layer = new TeltaTroWebMapLayer();");
					output.WriteLine ("_layer.name = \"" + childLayer.Name + "\";");
					output.WriteLine ("_layer.visible = \"" + ((IVisibilityConstraint)childLayer).Enabled + "\";");
					output.WriteLine ("_layer.visiblerangeenabled =\"" +((IVisibilityConstraint)childLayer).VisibleRangeEnabled+"\";");
					output.WriteLine ("_layer.rangestart = \"" + ((IVisibilityConstraint)childLayer).VisibleRange.RangeStart +"\";");
					output.WriteLine ("_layer.rangeend = \"" + ((IVisibilityConstraint)childLayer).VisibleRange.RangeEnd + "\";");
					output.WriteLine ("_layer.selectable = \""+"&&&"+"\";");
					output.WriteLine ("_layer.type = \""+"nonselectable"+"\";");
					string id = null;
					id = childLayer.Alias + "_nonselectable_" + this.ClientID;
					output.WriteLine ("_layer.id = \"" + id + "\";");

					output.WriteLine ("_layers_"+this.ClientID +".Layers[_layers_"+this.ClientID +".Layers.length] = _layer;");
					alist.Add (id);
					foreach (string modifierid in renderLabelLayer((LabelLayer)childLayer, output) )
						alist.Add (modifierid);
				}
				else if (childLayer is FeatureLayer)
				{
					foreach (string flayerid in renderFeatureLayer((FeatureLayer)childLayer, output) )
						alist.Add (flayerid);
				}
				else if (childLayer is GroupLayer)
				{
					groups.Add (childLayer.Alias);
					foreach (string glayerid in renderGroupLayer((GroupLayer)childLayer, output, groups) )
						alist.Add (glayerid);
				}
			}
			return alist;
		}
		#endregion
		#endregion

        /// <summary>
        /// Registers the client script include once per page, keyed by file name, so several layer
        /// controls share one script tag.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            string sName = "LayerControl.js";
            if (!this.Page.IsClientScriptBlockRegistered(sName))
            {
                string strScriptline = "\n<script language=\"javascript\" type=\"text/javascript\" src=\"{0}\"></script>";
                this.Page.RegisterClientScriptBlock(sName, String.Format(strScriptline, TeltaTroMapTool.GetResourcePath() + "/" + sName));
            }

            // base.OnLoad runs before the map check, so Load handlers have already run by the time
            // a missing map throws.
            base.OnLoad(e);
            // Map is null when no map control matches MapID; if MapID itself is unset, the message
            // shows "null".
            if (Map == null)
                throw new ArgumentException(string.Format(L10NUtils.Resources.GetString("InvalidMapID"), MapID == null ? "null" : MapID), "MapID");
        }

		#region Render Implementation

		/// <summary>
		/// Draws a four-row table: a title row, the tree view panel, the tab strip panel and the
		/// Apply button. Each panel is 83 percent of the control height halved; Height 400 gives
		/// (int)(400 * .83) = 332, then 166 px, and an unset Height gives 0. A Width below
		/// MIN_WIDTH, such as 100, is raised to 120. InitializeControls must have run first.
		/// </summary>
		public void RenderLayerControl(HtmlTextWriter output )
		{
			int height = (int)( (int)Height.Value * .83 );
			height /= 2;
			int width = (int)Width.Value;
			width = (width < MIN_WIDTH) ? MIN_WIDTH : width;
			
			output.AddAttribute( "border", "1");
			output.AddAttribute("CELLPADDING", "0");
			output.AddAttribute("CELLSPACING", "0");
			// Attributes added just before a RenderBeginTag apply to that tag only, and each begin
			// tag below is closed by a matching RenderEndTag.
			output.RenderBeginTag(HtmlTextWriterTag.Table);
			output.RenderBeginTag(HtmlTextWriterTag.Tr);
			output.AddAttribute("style", "font-size: 12pt; color:white; background-color:blue;");
			output.RenderBeginTag(HtmlTextWriterTag.Td);
			output.WriteLine (L10NUtils.Resources.GetString("layercontrol_label"));
			output.RenderEndTag();
			output.RenderEndTag();
			output.RenderBeginTag(HtmlTextWriterTag.Tr);	
			output.AddAttribute("style", "background-color:white;");
			output.AddAttribute("valign", "top");
			output.RenderBeginTag(HtmlTextWriterTag.Td);
			output.AddAttribute ("style", string.Format("width:{0}px; height:{1}px; overflow:auto;", width, height)); 
			output.RenderBeginTag(HtmlTextWriterTag.Div);
			_miTreeView.RenderTree(output);
			output.RenderEndTag();
			output.RenderEndTag();
			output.RenderEndTag();
			output.RenderBeginTag(HtmlTextWriterTag.Tr);
			output.AddAttribute("style", "background-color:tan;");
			output.AddAttribute("valign", "top");
			output.RenderBeginTag(HtmlTextWriterTag.Td);

			output.AddAttribute ("style", string.Format("width:{0}px; height:{1}px; overflow:auto;", width, height) );
			output.RenderBeginTag(HtmlTextWriterTag.Div);

			// The tab strip receives the current zoom value of the map.
			_miTabStrip.RenderStrip(output, ((FeatureViewer)Map.MapExport.Map).Zoom.Value);
			output.RenderEndTag();
			output.RenderEndTag();
			output.RenderEndTag();
			output.RenderBeginTag(HtmlTextWriterTag.Tr);
			output.AddAttribute("align", "center");
			output.RenderBeginTag(HtmlTextWriterTag.Td);
			output.AddAttribute("style", "border:none" );
			output.RenderBeginTag(HtmlTextWriterTag.Div);
			output.AddAttribute(HtmlTextWriterAttribute.Type, "Button");
			output.AddAttribute(HtmlTextWriterAttribute.Id, "apply");
			// Clicking Apply calls the client function TeltaTroWebApplyChanges with this control's
			// ClientID and the map's ClientID.
			output.AddAttribute(HtmlTextWriterAttribute.Onclick, "TeltaTroWebApplyChanges('" + this.ClientID + "', '" + Map.ClientID + "')");
			output.AddAttribute(HtmlTextWriterAttribute.Value, L10NUtils.Resources.GetString("button_apply"));
			output.AddAttribute(HtmlTextWriterAttribute.Style, string.Format ("width: {0}px;", MIN_WIDTH));
			output.RenderBeginTag(HtmlTextWriterTag.Input);
			output.RenderEndTag();
			output.RenderEndTag();
			output.RenderEndTag();
			output.RenderEndTag();
			output.RenderEndTag();
		}

        /// <summary>
        /// The element rendered around RenderContents is a div.
        /// </summary>
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                return HtmlTextWriterTag.Div;
            }
        }

        /// <summary>
        /// Order matters here: InitializeControls must run before RenderLayerControl, and the
        /// script's array declarations must come before RenderLayerInfo appends to them.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter output)
        {
            if (this.Page != null)
            {
                // Throws unless the control sits inside a server-side form, which the posted data
                // depends on.
                this.Page.VerifyRenderingInServerForm(this);
            }

            InitializeControls();

            // Render the layer object used to carry state
            output.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            // The hidden field is named with the ClientID, so the form posts a value under this
            // control's name.
            output.AddAttribute(HtmlTextWriterAttribute.Name, this.ClientID);
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();

            output.AddAttribute("language", "javascript");
            output.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
            output.RenderBeginTag(HtmlTextWriterTag.Script);

            output.WriteLine("var _lyrcntrl_" + this.ClientID + " = document.getElementById('" + this.ClientID + "');");
            output.WriteLine("var _layers_" + this.ClientID + " = new TeltaTroWebMapLayers();");
            output.WriteLine("_layers_" + this.ClientID + ".Layers = new Array();");
            output.WriteLine("");
            output.WriteLine("var _curLayer = null;");
            output.WriteLine("var _curNode = null;");
            output.WriteLine("var _curGroupLayer = null;");
            output.WriteLine("var _curElemType = \"root\";");

            System.Globalization.NumberFormatInfo nfi = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat;
            output.WriteLine("var _decimalSeparator = \"" + nfi.NumberDecimalSeparator + "\";");

            output.WriteLine("");
            output.WriteLine("var _treeFolders_" + this.ClientID + " = new TeltaTroWebTreeFolders();");
            output.WriteLine("_treeFolders_" + this.ClientID + ".Folders = new Array();");

            // If a state exists, setup the tree state to a known collapsed or expanded style
            foreach (TeltaTro.Mapping.IMapLayer layer in Map.MapExport.Map.Layers)
            {
                // Folder entries are written for each label layer, each label source that has
                // modifiers, each group and each feature layer that has modifiers; other layers
                // get none.
                if (layer is LabelLayer)
                {
                    AddFolderState(output, layer.Alias + "_nonselectable_" + this.ClientID);
                    foreach (LabelSource source in ((LabelLayer)layer).Sources)
                    {
                        if (source.Modifiers.Count > 0)
                            AddFolderState(output, layer.Alias + "_" + source.Alias + "_nonselectable_" + this.ClientID);
                    }
                }
                else if (layer is GroupLayer)
                    AddGroupLayerFolderState(output, layer);
                else if (layer is FeatureLayer)
                {
                    if (((FeatureLayer)layer).Modifiers.Count > 0)
                        AddFolderState(output, layer.Alias + "_featurelayer_" + this.ClientID);
                }
            }

            output.WriteLine("");
            output.WriteLine("\nvar _groups_" + this.ClientID + " = new TeltaTroWebGroupLayers();");
            output.WriteLine("_groups_" + this.ClientID + ".Layers = new Array();");
            // RenderLayerInfo fills _layers_ and _groups_ and also stores the ids for the next
            // postback, so edits are read back only for what was rendered here.
            RenderLayerInfo(output);

            string postbackfunctionname = this.ClientID + "_DoPostBack";
            // Defines a per-control function that triggers a postback targeting this control, and
            // attaches it as DoPostBack to the element object that getElementById(ClientID)
            // returns.
            output.WriteLine("function " + postbackfunctionname + "() { " + this.Page.GetPostBackEventReference(this) + "; }");
            output.WriteLine("_lyrcntrl_" + this.ClientID + ".DoPostBack = " + postbackfunctionname + ";");
            output.WriteLine("var currentPanel_" + this.ClientID + " = new TeltaTroWebLayerControlPanel();");
            output.WriteLine("currentPanel_" + this.ClientID + ".panel = 'root_" + this.ClientID + "';");
            // Localized validation messages for the client-side checks, read under the same
            // resource keys.
            output.WriteLine("var validate_numericfield='"+L10NUtils.Resources.GetString("validate_numericfield")+"';");
            output.WriteLine("var validate_mingtrmax='"+L10NUtils.Resources.GetString("validate_mingtrmax")+"';");
            output.WriteLine("var validate_maxltmin='"+L10NUtils.Resources.GetString("validate_maxltmin")+"';");

            output.RenderEndTag();

            RenderLayerControl(output);
        }

        /// <summary>
        /// Writes one folder object with the given id. Its expanded value is the stored tree-state
        /// value, JavaScript-string encoded, when _hshTreeState holds the id, and "false"
        /// otherwise.
        /// </summary>
        private void AddFolderState(HtmlTextWriter output, string id)
        {
            output.WriteLine("");
            output.WriteLine("var _folder = new TeltaTroWebTreeFolder();");
            output.WriteLine("_folder.alias = \"" + id + "\"");
            if (_hshTreeState != null && _hshTreeState.Contains(id))
            {
                output.WriteLine("_folder.expanded = \"" + HttpUtility.JavaScriptStringEncode((string)_hshTreeState[id]) + "\"");
            }
            else
            {
                output.WriteLine("_folder.expanded = \"false\"");
            }

            output.WriteLine("_treeFolders_" + this.ClientID + ".Folders[_treeFolders_" + this.ClientID + ".Folders.length] = _folder;");
        }

        /// <summary>
        /// Writes a folder for the group under its bare alias, without the ClientID suffix. Its
        /// children follow the same rules as top-level layers, recursing into nested groups.
        /// </summary>
        private void AddGroupLayerFolderState(HtmlTextWriter output, TeltaTro.Mapping.IMapLayer layer)
        {
            AddFolderState(output, layer.Alias);
            foreach (TeltaTro.Mapping.IMapLayer childLayer in (GroupLayer)layer)
            {
                if (childLayer is LabelLayer)
                {
                    AddFolderState(output, childLayer.Alias + "_nonselectable_" + this.ClientID);
                    foreach (TeltaTro.Mapping.LabelSource source in ((LabelLayer)childLayer).Sources)
                    {
                        if (source.Modifiers.Count > 0)
                            AddFolderState(output, childLayer.Alias + "_" + source.Alias + "_nonselectable_" + this.ClientID);
                    }
                }
                else if (childLayer is GroupLayer)
                    AddGroupLayerFolderState(output, childLayer);
                else if (childLayer is FeatureLayer)
                {
                    if (((FeatureLayer)childLayer).Modifiers.Count > 0)
                        AddFolderState(output, childLayer.Alias + "_featurelayer_" + this.ClientID);

                }
            }
        }
        #endregion

        #region IPostBackDataHandler implementation


        /// <summary>
        /// Looks up the ids and group aliases that rendering stored under this ClientID, and
        /// returns false without reading anything if no ids are stored. Otherwise it copies each
        /// posted value whose key is a stored id into layerinfo, copies posted group values into
        /// groupinfo, and records the tree-state string. It returns true only if at least one layer
        /// id was posted, and that is what makes ASP.NET call RaisePostDataChangedEvent.
        /// </summary>
        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
        {
            ArrayList list = null;
            IDictionaryEnumerator iter;
            lock (_hshLayers.SyncRoot)
            {
                iter = _hshLayers.GetEnumerator();
                // Scans the keys one by one instead of using an indexer lookup, and stops at the
                // first match.
                while (iter.MoveNext()) 
				{
                    if ((string)iter.Key == this.ClientID)
					{
                        list = (ArrayList) iter.Value;
                        break;
                    }
                }
            }
            if (list == null)
                return false;

            IEnumerator enumerator = list.GetEnumerator();
            layerinfo.Clear();
            bool value = false;
            while (enumerator.MoveNext())
            {
                string key = (string) enumerator.Current;
                string val = values[key];
                if (val != null)
                {
                    // Hashtable.Add throws on a duplicate key, so a repeated id in the stored list
                    // would throw here.
                    layerinfo.Add(key,val );
                    value = true;
                }
            }

            ArrayList groupAliases = null;
            lock (_hshLayers.SyncRoot)
            {
                iter = _hshGroups.GetEnumerator();
                while (iter.MoveNext())
				{
                    // This scan has no break and runs to the end; since keys are unique, the
                    // result is the same.
                    if ((string)iter.Key == this.ClientID)
					{
                        groupAliases = (ArrayList) iter.Value;
                    }
                }
            }
			enumerator = groupAliases.GetEnumerator();
			groupinfo.Clear();
			while (enumerator.MoveNext())
			{
				string key = (string)enumerator.Current;
				string val = values[key];
				if(val != null)
					groupinfo.Add (key, val);
			}

            // Null when the form carries no tree-state field.
            _treeStateDataString = values[this.ClientID + "_TreeStateData"];
            if (value == true)
                return true;
            else
                return false;
		}

        /// <summary>
        /// Splits each posted layer value on '^': field 0 is the map zoom, 3 enabled, 4 range
        /// enabled, 5 and 6 the range start and end, and 7 the element id; fields 1 and 2 are not
        /// read. The id is looked up in a table rebuilt from the current map, and the settings go
        /// to the source, modifier or layer it names. Groups and the tree state are updated
        /// afterwards. Example: "5000^a^b^True^False^0^10000^Roads_featurelayer_LC1" sets zoom to
        /// 5000 and enables Roads with range checking off.
        /// </summary>
        public void RaisePostDataChangedEvent()
        {
            string layerValue = null;
            char[] token = "^".ToCharArray();
            string [] split = null;
            Hashtable layers = buildLayerHashtable();

            IDictionaryEnumerator enumerator = layerinfo.GetEnumerator();
            while (enumerator.MoveNext())
            {
                layerValue = (string) enumerator.Value;
                // Empty values are skipped; a value with fewer than eight fields throws
                // IndexOutOfRangeException.
                if (layerValue.Length > 0) 
				{
                    split = layerValue.Split(token);
					string zoom = split[0];
					Distance distance = ((FeatureViewer)Map.MapExport.Map).Zoom;
					// The zoom is rewritten from every non-empty layer value, so with several
					// values the last one enumerated decides, and Hashtable enumeration order is
					// not defined.
					distance.Value = Convert.ToDouble(zoom);
					((FeatureViewer)Map.MapExport.Map).Zoom = distance;
                    string enabled = split[3];
                    string vrangeEnabled = split[4];
                    string rangeStart = split[5];
                    string rangeEnd = split[6];
                    string objectid = split[7];
					object obj = layers[objectid];

                    // The specific subtypes are checked first; anything else is treated as a map
                    // layer that implements IVisibilityConstraint.
                    if (obj is LabelSource)
                    {   
                        ((LabelSource)obj).Enabled = (enabled == "True");
                        ((LabelSource)obj).VisibleRangeEnabled = (vrangeEnabled =="True");
                        // VisibleRange is copied out, edited and assigned back, so the new range
                        // is applied through the property setter.
                        VisibleRange vr = ((LabelSource)obj).VisibleRange;
                        vr.RangeStart = Convert.ToDouble(rangeStart);
                        vr.RangeEnd = Convert.ToDouble(rangeEnd);
                        ((LabelSource)obj).VisibleRange = vr;
                    }
                    else if (obj is LabelModifier)
                    {   
                        ((LabelModifier)obj).Enabled = (enabled =="True");
                        ((LabelModifier)obj).VisibleRangeEnabled = (vrangeEnabled =="True");
                        VisibleRange vr = ((LabelModifier)obj).VisibleRange;
                        vr.RangeStart = Convert.ToDouble(rangeStart);
                        vr.RangeEnd = Convert.ToDouble(rangeEnd);
                        ((LabelModifier)obj).VisibleRange = vr;
                    }
                    else if (obj is FeatureStyleModifier)
                    {
                        ((FeatureStyleModifier)obj).Enabled = (enabled =="True");
                        ((FeatureStyleModifier)obj).VisibleRangeEnabled = (vrangeEnabled =="True");
                        VisibleRange vr = ((FeatureStyleModifier)obj).VisibleRange;
                        vr.RangeStart = Convert.ToDouble(rangeStart);
                        vr.RangeEnd = Convert.ToDouble(rangeEnd);
                        ((FeatureStyleModifier)obj).VisibleRange = vr;
                    }
                    else
                    {
                        IMapLayer layer = (IMapLayer)obj;
                        ((IVisibilityConstraint)layer).Enabled = (enabled == "True");
                        ((IVisibilityConstraint)layer).VisibleRangeEnabled = (vrangeEnabled == "True");
                        VisibleRange vr = ((IVisibilityConstraint)layer).VisibleRange;
                        vr.RangeStart = Convert.ToDouble(rangeStart);
                        vr.RangeEnd = Convert.ToDouble(rangeEnd);
                        ((IVisibilityConstraint)layer).VisibleRange = vr;
                    }
                }
            }
            // Only top-level groups are passed in here; nested groups are reached by recursion.
            foreach (IMapLayer layer in Map.MapExport.Map.Layers)
            {
                if (layer is GroupLayer)
                    updateGroupLayersFromClient(layer);
            }

            // The tree-state string holds alternating ids and values, e.g. "G1^true^G2^false"
            // gives G1→true and G2→false. It replaces the static table that all instances share.
            if ( _treeStateDataString.Length > 0)
			{
				split = _treeStateDataString.Split(token);
                _hshTreeState = new Hashtable();
				for(int i=0; i<split.Length; i+=2)
				{
					_hshTreeState.Add(split[i], split[i+1]);
				}
			}
        }

        /// <summary>
        /// Reads the group's posted value: field 1 overrides visibility, 2 is enabled, 3 overrides
        /// the zoom range, 4 is range enabled, and 5 and 6 are the range start and end; field 0 is
        /// not read. It rebuilds the override flags from the two booleans and then sets the group's
        /// own settings. Nested groups are processed afterwards whether or not this group had a
        /// value.
        /// </summary>
        private void updateGroupLayersFromClient(IMapLayer layer)
        {
            char[] token = "^".ToCharArray();

            GroupLayer glayer = (GroupLayer)layer;
            string groupValue = (string) groupinfo[glayer.Alias];
            if ( groupValue.Length > 0)
            {
                string[] split = groupValue.Split(token);
                string overrideVisibility = split[1];
                string enabled = split[2];
                string overrideZoomRange = split[3];
                string vrangeEnabled = split[4];
                string rangeStart = split[5];
                string rangeEnd = split[6];
                OverriddenLayerProperties lprop = 0;
                if(overrideVisibility =="True")
                    lprop |= OverriddenLayerProperties.Enabled;
                if(overrideZoomRange =="True")
                    lprop |= OverriddenLayerProperties.VisibleRange;

                // The flags are assigned only when they differ, so the setter runs only on a
                // change.
                if (glayer.OverriddenLayerProperties != lprop) 
                    glayer.OverriddenLayerProperties = lprop;

                glayer.Enabled = (enabled == "True");

                glayer.VisibleRangeEnabled = (vrangeEnabled =="True");
                VisibleRange vr = glayer.VisibleRange;
                vr.RangeStart = Convert.ToDouble(rangeStart);
                vr.RangeEnd = Convert.ToDouble(rangeEnd);
                glayer.VisibleRange = vr;

            }
            foreach (IMapLayer childLayer in glayer)
            {
                if (childLayer is GroupLayer)
                    updateGroupLayersFromClient(childLayer);
            }
        }
        #endregion

        #region IPostBackEventHandler implementation (empty implementation)
        /// <summary>
        /// Postbacks raised through the generated DoPostBack function land here and do nothing;
        /// edits are applied through LoadPostData and RaisePostDataChangedEvent instead.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
        }
        #endregion

		#region Private Methods

		/// <summary>
		/// Maps each id that rendering produces to the map object it stands for. It is rebuilt from
		/// the current map on every postback so posted ids resolve to live objects, and its type
		/// checks follow the same order as RenderLayerInfo.
		/// </summary>
		private Hashtable buildLayerHashtable()
		{
			Hashtable layers = new Hashtable();

			foreach (IMapLayer mapLayer in Map.MapExport.Map.Layers)
			{
				if (mapLayer is LabelLayer) 
					addLabelLayerToHashtable((LabelLayer)mapLayer, layers);
				else if (mapLayer is ObjectThemeLayer)
					addObjectThemeLayerToHashtable(mapLayer, layers);
				else if (mapLayer is FeatureLayer) 
					addFeatureLayerToHashtable((FeatureLayer)mapLayer, layers);
				else if (mapLayer is GroupLayer) 
					addGroupLayerToHashtable((GroupLayer)mapLayer, layers);
			}
			return layers;
		}

		private void addLabelLayerToHashtable(LabelLayer llayer, Hashtable htable)
		{
			string id = llayer.Alias + "_nonselectable_" + this.ClientID;
			// An existing key is kept, so when ids repeat, the first object added wins.
			if (htable.ContainsKey(id) == false)
				htable.Add (id, llayer );

			foreach (LabelSource source in llayer.Sources)
			{
				if (source.Modifiers.Count > 0)
				{
					foreach (LabelModifier modifier in source.Modifiers)
					{
						// The modifier id uses the source alias without the label layer alias, the
						// same way renderLabelModifiers builds it.
						id = source.Alias + "_" + modifier.Alias  + "_nonselectable_" + this.ClientID;
						if (htable.ContainsKey(id) == false)
							htable.Add (id, modifier );
					}
				}
				id = llayer.Alias + "_" + source.Alias + "_nonselectable_" + this.ClientID;
				if (htable.ContainsKey(id) == false)
					htable.Add(id, source);
			}
		}

		private void addFeatureLayerToHashtable(FeatureLayer flayer, Hashtable htable)
		{
			string id = null;
			if (flayer.Modifiers.Count > 0)
			{
				foreach (FeatureStyleModifier modifier in flayer.Modifiers)
				{
					id = flayer.Alias + "_" + modifier.Alias + "_nonselectable_" + this.ClientID;
					if (htable.ContainsKey(id) == false)
						htable.Add (id, modifier );
				}
			}
			// Uses the same kind rule as renderFeatureLayer, so the id matches the one written to
			// the client.
			if (flayer.Type == LayerType.Image || flayer.Type == LayerType.Raster || flayer.Type == LayerType.ObjectTheme || flayer.Type == LayerType.Noneditable)
				id =  flayer.Alias + "_nonselectable_" + this.ClientID;
			else
				id = flayer.Alias + "_featurelayer_" + this.ClientID;

			if (htable.ContainsKey(id) == false)
				htable.Add (id, flayer);
		}
		
		private void addObjectThemeLayerToHashtable(IMapLayer layer, Hashtable htable)
		{
			string id = layer.Alias + "_nonselectable_" + this.ClientID;
			if (htable.ContainsKey(id) == false)
				htable.Add (id, layer );
		}


		/// <summary>
		/// Group layers themselves get no entry here; only their label, feature and nested-group
		/// descendants do. Group settings arrive through groupinfo instead.
		/// </summary>
		private void addGroupLayerToHashtable(GroupLayer glayer, Hashtable htable)
		{
			foreach (IMapLayer gmapLayer in glayer)
			{
				if (gmapLayer is LabelLayer) 
					addLabelLayerToHashtable((LabelLayer)gmapLayer, htable);
				else if (gmapLayer is FeatureLayer) 
					addFeatureLayerToHashtable((FeatureLayer)gmapLayer, htable);
				else if (gmapLayer is GroupLayer) 
					addGroupLayerToHashtable((GroupLayer)gmapLayer, htable);
			}
		}

        #endregion

		/// <summary>
		/// Sets both dimensions in pixels from integers, taking the height first and then the
		/// width.
		/// </summary>
		public void UpdateSize(int height, int width)
		{
			this.Height = new Unit(height);
			this.Width = new Unit(width);
		}
	}
}
