/*
 * Two ASP.NET server controls that render map-engine images into a page, plus a type converter
 * that reports MapControl as its control type. LegendControl rebuilds a LegendExport from its Map
 * and Legend on every render. It exports that image into the ImageHelper cache and writes an img
 * tag that points at the cached URL. MapControl gets a Map from the session MapFactory in OnInit
 * and wraps it in a MapExport, then registers client scripts in OnLoad. It reads the posted tool
 * name, point data and selectable layers in LoadPostData, and runs the current tool in
 * RaisePostBackEvent. RenderContents then writes the image, a hidden field and script describing
 * the tools and layers.
 */
namespace TeltaTro.Web.UI.WebControls
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Security.Authentication.ExtendedProtection;
    using L10N = L10NUtils;

	using TeltaTro;
	using TeltaTro.Data;
	using TeltaTro.Engine;
	using TeltaTro.Tools;
	using TeltaTro.Geometry;
	using TeltaTro.Mapping;
	using TeltaTro.Mapping.Legends;
	using Microsoft.Win32;

	using TeltaTro.Persistence;
	using System.ComponentModel;
	using System.Web.UI;

    /// <exclude/>
    [System.ComponentModel.Designer("TeltaTro.Design.Web.LegendControlDesigner, TeltaTro.Design, Version=9.3.0.93, Culture=neutral,\tPublicKeyToken=93e298a0f6b95eb1")]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.UI.ToolboxData("<{0}:LegendControl runat=server></{0}:LegendControl>")]
    [Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.", false)]
    public class LegendControl : System.Web.UI.WebControls.WebControl
    {
		/// <summary>
		/// Created by LoadLegend on each render and released by DetachLegend. It is null before the
		/// first render and after DetachLegend.
		/// </summary>
		private LegendExport _legendExport;
		private Map _map;
		private Legend _legend;

		#region Constructor
		/// <summary>
		/// Public Constructor
		/// </summary>
		public LegendControl()
		{
		}

		/// <summary>
		/// Map
		/// </summary>
		public Map Map
		{
			get {return _map;}
			set {_map = value;}
		}

		/// <summary>
		/// Legend
		/// </summary>
		public Legend Legend
		{
			get {return _legend;}
			set {_legend = value;}
		}

		[
		Browsable(false),Category("Mapping"), DefaultValue("GIF"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)
		]
		private ExportFormat Format
		{
			get
			{
				System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
				// With nothing in ViewState the format falls back to Gif, which matches the
				// DefaultValue attribute.
				if(this.ViewState["Format"] == null)
					return ExportFormat.Gif;

				return (ExportFormat)this.ViewState["Format"];
			}
			set
			{
				this.ViewState["Format"] = value;

				// Pushes the change into an export that already exists, so it takes effect without
				// rebuilding it. LoadLegend also copies Format into each new export.
				if(_legendExport != null)
					_legendExport.Format = value;
			}
		}

		private void ResizeLegendExport(int width, int height)
		{
			if(_legendExport != null)
				_legendExport.ExportSize = new ExportSize(width, height);
		}

		/// <summary>
		/// Width (pixel)
		/// </summary>
		public override Unit Width
		{
			get{return base.Width;}
			set{base.Width = value;}
		}

		/// <summary>
		/// Height (pixel)
		/// </summary>
		public override Unit Height
		{
			get{return base.Height;}
			set{base.Height = value;}
		}

		/// <summary>
		/// The current image of the map control
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Stream CurrentImage
		{
			get
			{
				// Each read exports a fresh image into a new MemoryStream, and the caller owns
				// that stream. The result is null until RenderContents has run LoadLegend with
				// both Map and Legend set.
				if(_legendExport != null)
				{
					MemoryStream ms = new MemoryStream();
					_legendExport.Export(ms);
					// Rewinds the stream so a reader starts at the first image byte and not at the
					// end left by Export.
					ms.Position = 0;
					return ms;
				}
				else
					return null;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ImageID
		{
			// Derived from ClientID; for example, ClientID "Legend1" gives "Legend1_Image".
			get{ return string.Format("{0}_Image", this.ClientID); }
		}

		#endregion

		#region ASP Lifecycle Event Handler

		/// <exclude/>
		/// <summary>
		/// onload event handler
		/// </summary>
		/// <param name="e">eventargs</param>
		protected override void OnLoad( System.EventArgs e )
		{
			// Only for browsers whose type contains "Netscape": a startup script sets the
			// element's pixel size, scrolling and a 1px solid border on the client, instead of
			// relying on the rendered style.
			if(this.Page.Request.Browser.Type.IndexOf("Netscape")>=0)
			{
				StringWriter textwriter = new StringWriter();
				HtmlTextWriter jswriter = new HtmlTextWriter(textwriter);
				jswriter.AddAttribute("language", "javascript");
				jswriter.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
				jswriter.RenderBeginTag(HtmlTextWriterTag.Script);
				jswriter.WriteLine(string.Format("var v = document.getElementById('{0}');", this.ClientID));
				jswriter.WriteLine("if (v != null) {");
				jswriter.WriteLine(string.Format("v.style.width = '{0}px';", this.Width.Value));
				jswriter.WriteLine(string.Format("v.style.height = '{0}px';", this.Height.Value));
				jswriter.WriteLine("v.style.overflow = 'auto';");
				jswriter.WriteLine("v.style.borderStyle='Solid';");
				jswriter.WriteLine("v.style.borderWidth=1;");
				jswriter.WriteLine("}");
				jswriter.RenderEndTag();

				string scriptkey = "NetscapeStyle";
				if(!Page.IsClientScriptBlockRegistered(scriptkey))
					Page.RegisterStartupScript(scriptkey, textwriter.ToString());
			}

			base.OnLoad(e);
		}
		#endregion

		/// <summary>
		/// Disposes any previous export first, so each render works on one new export. A new export
		/// is built only when both map and legend are set; otherwise _legendExport stays null.
		/// </summary>
		private void LoadLegend(Map map, Legend legend)
		{
			DetachLegend(); 

			if(map != null && legend != null)
			{
				_legendExport = new LegendExport(map, legend);
				_legendExport.Format = Format;

				// Widens the export to fill the control, minus the border and one pixel. Example:
				// Width 300, BorderWidth 1 and export width 200 give a new width of 300-(1+1)=298,
				// with the height kept. A control narrower than the export keeps the export's
				// width, and the overflow style scrolls it.
				if((int)Width.Value > _legendExport.ExportSize.PixelSize.Width)
				_legendExport.ExportSize = new ExportSize((int)(Width.Value-(this.BorderWidth.Value+1)), _legendExport.ExportSize.PixelSize.Height);

				// Same rule for height, using the export width that the previous step may already
				// have changed.
				if((int)Height.Value > _legendExport.ExportSize.PixelSize.Height)
				_legendExport.ExportSize = new ExportSize(_legendExport.ExportSize.PixelSize.Width, (int)(Height.Value-(this.BorderWidth.Value+1)));
			}
		}

		/// <exclude/>
		/// <summary>
		/// Add attributes to HTML tag before rendering
		/// </summary>
		/// <param name="writer">writer</param>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// Scrolling is turned on whenever either dimension is set, so a legend image bigger
			// than the box stays reachable.
			if(!Height.IsEmpty || !Width.IsEmpty)
				writer.AddStyleAttribute ("overflow","auto");

			base.AddAttributesToRender (writer);
		}

		/// <exclude/>
		/// <summary>
		/// Render contents
		/// </summary>
		/// <param name="output">HTML Writer</param>
		protected override void RenderContents(HtmlTextWriter output)
		{
			// Runs on every render, so Map or Legend changes made any time before rendering are
			// picked up.
			LoadLegend(Map, Legend);

			if(Map != null && Legend != null)
			{
				// A new cache ID is used per render, so each page output points at its own cached
				// image. CurrentImage builds the stream at this point, after LoadLegend.
				string imageID = ImageHelper.GetUniqueID();
				ImageHelper.SetImageToCache(imageID, CurrentImage, 2);
				string url = ImageHelper.GetImageURL(imageID);

				output.AddAttribute(HtmlTextWriterAttribute.Src, url);
				output.AddAttribute(HtmlTextWriterAttribute.Id, ImageID);
				output.AddAttribute(HtmlTextWriterAttribute.Alt, "");
				output.RenderBeginTag(HtmlTextWriterTag.Img);
                output.RenderEndTag();
			}
			else if(Map == null)
			{
				output.AddAttribute(HtmlTextWriterAttribute.Style, "FONT-WEIGHT: bold");
				output.RenderBeginTag(HtmlTextWriterTag.A);
				output.WriteLine(L10N.Resources.GetString("MapNotSet"));
				output.RenderEndTag();
			}
			else if(Legend == null)
			{
				output.AddAttribute(HtmlTextWriterAttribute.Style, "FONT-WEIGHT: bold");
				output.RenderBeginTag(HtmlTextWriterTag.A);
				output.WriteLine(L10N.Resources.GetString("LegendNotSet"));
				output.RenderEndTag();
			}
		}

		/// <summary>
		/// Release resource for export objects
		/// </summary>
		public void DetachLegend() 
		{
			// Does nothing when no export exists, so it can be called repeatedly. Afterwards
			// CurrentImage returns null until the next LoadLegend.
			if(_legendExport!=null)
			{ 
				_legendExport.Dispose();
				_legendExport = null; 
			}
		}
	}

    /// <exclude/>
	[System.ComponentModel.Designer("TeltaTro.Design.Web.MapControlDesigner, TeltaTro.Design, Version=9.3.0.93, Culture=neutral,\tPublicKeyToken=93e298a0f6b95eb1")]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.UI.ToolboxData("<{0}:MapControl runat=server></{0}:MapControl>")]
	[System.Drawing.ToolboxBitmap(typeof(MapControl))]
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.", false)]
    public class MapControl : System.Web.UI.WebControls.WebControl, IPostBackEventHandler, IPostBackDataHandler
    {
		/// <summary>
		/// Created in OnInit; Map, Format and sizing all go through it. Dispose releases it.
		/// </summary>
		private MapExport _mapExport;
		/// <summary>
		/// Built in the constructor with this control as owner, so the tool set exists before any
		/// lifecycle event.
		/// </summary>
		private MapTools _maptools;
		private TeltaTro.Mapping.IMapLayerFilter _selFilter;
		/// <summary>
		/// Names (strings) of selectable layers. It is refilled from post data in LoadPostData, or
		/// from the map's select settings at render when it is empty.
		/// </summary>
		private ArrayList _selLayers = new ArrayList();
		/// <summary>
		/// Raw posted point data, passed unparsed to ExecuteCurrentTool.
		/// </summary>
		private string _pointsDataString;
		/// <summary>
		/// Tool name posted by the client; null when the field was not sent.
		/// </summary>
		private string _currentTool;
		private string _mapAlias;
		private readonly string _sampleDataRegkey = @"SOFTWARE\TeltaTro\Data";
		private readonly string _sampleDataPathSubkey = @"SampleDataSearchPath";

		#region Constructor
		/// <summary>
		/// Public Constructor
		/// </summary>
		public MapControl() : base()
		{
			if (_maptools == null)
				_maptools = new MapTools(this);
		}

		/// <summary>
		/// Map
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Map Map
		{
			// Returns null while no MapExport exists, for example before OnInit.
			get {if(_mapExport!=null) return _mapExport.Map; else return null;}
			set {_mapExport.Map = value;}
		}

		/// <summary>
		/// Map Alias
		/// </summary>
		[
		Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public string MapAlias
		{
			// Key used to look up the session map in OnInit, and assigned to Map.Alias when no
			// workspace file is loaded. It is a plain field, not ViewState, so it must be set
			// again on every request.
			get {return _mapAlias;}
			set {_mapAlias = value;}
		}

		/// <summary>
		/// Map Export
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MapExport MapExport
		{
			get {return _mapExport;}
			set {_mapExport = value;}
		}

		/// <summary>
		/// Selectable layers
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList SelectableLayers
		{
			get {return _selLayers;}
		}

		/// <summary>
		/// Map tools
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MapTools MapTools
		{
			get {return _maptools;}
		}

		/// <summary>
		/// Use Designtime workspace
		/// </summary>
		[
		Browsable(true),Category("Designtime Workspace"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)
		]
		public bool UseDesigntimeWorkspace
		{
			get 
			{
				// Defaults to true when ViewState holds no value.
				if(this.ViewState["UseDesigntimeWorkspace"] == null)
					return true;

				return (bool)this.ViewState["UseDesigntimeWorkspace"];
			}
			set
			{
				this.ViewState["UseDesigntimeWorkspace"] = value;
			}
		}

		/// <summary>
		/// Export format
		/// </summary>
		[
		Browsable(true),Category("Mapping"), DefaultValue("GIF"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)
		]		
		public WebExportFormat Format
		{
			get
			{
				 System. Reflection. MethodBase method  =  System. Reflection. MethodBase. GetCurrentMethod ();
				if(this.ViewState["Format"] == null)
					return WebExportFormat.Gif;

				// The setter and OnInit cast this value to ExportFormat, so the two enums are
				// matched by underlying numeric value.
				return (WebExportFormat)this.ViewState["Format"];
			}
			set
			{
				this.ViewState["Format"] = value;

				if(_mapExport != null)
					_mapExport.Format = (ExportFormat)value;
			}
		}

		/// <summary>
		/// Workspace file name
		/// </summary>
		[
		Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)
		]
		public string WorkspaceFileName
		{
			// Null when never set, and DeserializeWorkspace then skips loading.
			get {return (string)this.ViewState["WorkspaceFileName"];}
			set {this.ViewState["WorkspaceFileName"] = value;}
		}
		
		/// <summary>
		/// The method recursively find a map control in parent page
		/// </summary>
		/// <param name="c">control which need to find map control</param>
		/// <param name="mapid">expect map id</param>
		/// <returns>MapControl</returns>
		public static MapControl FindMapControl(Control c, string mapid) 
		{
			// Walks up from c's parent, not from c itself, calling FindControl at each level and
			// stopping at the first MapControl found. It returns null when no ancestor finds one,
			// or when the match is not a MapControl.
			MapControl map = null;

			for (Control parent = c.Parent; parent != null; parent = parent.Parent) 
			{
				map = parent.FindControl(mapid) as MapControl;
				if (map != null)  
				{
					break;
				}
			}
			return map;
		}

		private string GetSampleDataSearchPath()
		{
			string samplesearchpath = null;

			// Reads the value from HKEY_LOCAL_MACHINE. The result is null when the key or value is
			// absent, and the string cast throws if the value has another type.
			RegistryKey regkey = Registry.LocalMachine.OpenSubKey(_sampleDataRegkey);				
			if(regkey != null)
				samplesearchpath = (string)regkey.GetValue(_sampleDataPathSubkey);
			
			return samplesearchpath;
		}

		private void ResizeMapExport()
		{
			// Resizes only when an export exists and both dimensions are positive; fractions are
			// truncated, so a width of 400.7 becomes 400.
			if(_mapExport != null)
				if(this.Width.Value>0)
					if(this.Height.Value>0)
						_mapExport.ExportSize = new ExportSize((int)(this.Width.Value), (int)(this.Height.Value));
		}

		/// <summary>
		/// Width (pixel)
		/// </summary>
		public override Unit Width
		{
			get{return base.Width;}
			// The export follows every size change at once; OnLoad also resizes it again through
			// LoadMap.
			set{base.Width = value; ResizeMapExport();}
		}

		/// <summary>
		/// Height (pixel)
		/// </summary>
		public override Unit Height
		{
			get{return base.Height;}
			set{base.Height = value; ResizeMapExport();}
		}

		/// <summary>
		/// The current image of the map control
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Stream CurrentImage
		{
			get
			{
				if(_mapExport != null)
				{
					MemoryStream ms = new MemoryStream();
					_mapExport.Export(ms);
					ms.Position = 0;
					return ms;
				}
				else
					return null;
			}
		}

		/// <summary>
		/// Map image ID
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ImageID
		{
			get{ return string.Format("{0}_Image", this.ClientID); }
		}

		/// <summary>
		/// Map ID
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MapID
		{
			// Built from UniqueID, for example "Map1.Map".
			get{ return string.Format("{0}.Map", this.UniqueID); }
		}

		#endregion

		#region Workspace

		/// <summary>
		/// Load a workspace
		/// </summary>
		public void DeserializeWorkspace()
		{
			// Maps the path relative to the page. If the file exists, the map is cleared and
			// filled from it, and the method returns without applying MapAlias. Otherwise only the
			// alias is set. Both paths need Map to be non-null, so an export must already exist.
			if(this.WorkspaceFileName!=null)
			{
				string filename = this.Page.MapPath(WorkspaceFileName);
				if(File.Exists(filename))
				{
					Map.Clear();
					FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
					WorkSpaceLoader loader = new WorkSpaceLoader(file);
					loader.Load(Map);
					file.Close();
					return;		
				}
			}
			
			Map.Alias = MapAlias;
		}

		private void LoadMap()
		{
			ResizeMapExport();
		}

		/// <summary>
		/// Writes one tool into the client's _tools list. Start and Stop are written without
		/// quotes, so ClientStartMethod and ClientStopMethod must be valid JavaScript expressions,
		/// such as function names.
		/// </summary>
		private void RenderToolInfo(MapTool tool, HtmlTextWriter output) 
		{
			output.WriteLine("var _tool = new TeltaTroWebMapTool();");
			output.WriteLine(string.Format("_tool.Name = \"{0}\";", tool.Name));
			output.WriteLine(string.Format("_tool.Start = {0};", tool.ClientStartMethod));
			output.WriteLine(string.Format("_tool.Stop = {0};", tool.ClientStopMethod));
			output.WriteLine(string.Format("_tool.cursorUrl = \"{0}\";", tool.CursorUrl));
			output.WriteLine("_tools.Tools[_tools.Tools.length] = _tool;");
		}

		#endregion

		#region ASP Lifecycle Event Handler

		/// <exclude/>
		/// <summary>
		/// on init event handler
		/// </summary>
		/// <param name="e">eventargs</param>
		protected override void OnInit( System.EventArgs e )
		{
			// Skipped when no HttpContext is available, leaving _mapExport null.
			if(this.Context != null)
			{
				// Looks up the session map registered under MapAlias; null when none matches.
				Map map = Session.Current.MapFactory[this.MapAlias];
				// On a first request with no matching map and the design-time workspace enabled,
				// an empty map sized to the control is created and the workspace file is loaded
				// into it.
				if(map == null && !this.Page.IsPostBack && UseDesigntimeWorkspace)
				{
					map = Session.Current.MapFactory.CreateEmptyMap(new System.Drawing.Size((int)this.Width.Value, (int)this.Height.Value));
					_mapExport = new MapExport(map);
					DeserializeWorkspace();
				}
		
				// Otherwise it falls back in order: use the matched map; if there is none, use the
				// factory's first map; if the factory is empty, create an empty map of the
				// control's size.
				if(_mapExport == null)
				{
					if(map == null && Session.Current.MapFactory.Count > 0)
						map = Session.Current.MapFactory[0];
					else if (Session.Current.MapFactory.Count == 0)
						map = Session.Current.MapFactory.CreateEmptyMap(new System.Drawing.Size((int)this.Width.Value, (int)this.Height.Value));

					_mapExport = new MapExport(map);
				}

				_mapExport.Format = (ExportFormat)Format;
			}

			base.OnInit(e);
		}



		/// <summary>
		/// onload event handler
		/// </summary>
		/// <param name="e">eventargs</param>
		protected override void OnLoad( System.EventArgs e )
		{
			// Register globals
			StringWriter textwriter = new StringWriter();
			HtmlTextWriter jswriter = new HtmlTextWriter(textwriter);
			jswriter.AddAttribute("language", "javascript");
			jswriter.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
			jswriter.RenderBeginTag(HtmlTextWriterTag.Script);
			jswriter.WriteLine("// Globals for default tool names");
			foreach (MapTool tool in this.MapTools)
				jswriter.WriteLine(string.Format("var {0}Tool = \"{1}\";", tool.Name, tool.Name));
			jswriter.RenderEndTag();
			string key = "Variables";
			if(!Page.IsClientScriptBlockRegistered(key))
				Page.RegisterClientScriptBlock(key, textwriter.ToString());

			jswriter.Flush();
			jswriter.Close();

			// The shared Map.js include is registered once per page, from the resource path.
			key = "Map.js";
			if(!Page.IsClientScriptBlockRegistered(key))
			{
				string js = "\n<script language=\"javascript\" type=\"text/javascript\" src=\"{0}\"></script>";
				Page.RegisterClientScriptBlock(key, string.Format(js, TeltaTroMapTool.GetResourcePath()+"/"+key));
			}

			// Picks the tool script by browser type: IE gets its own script, and every other
			// browser the Netscape one.
			key = "";
			if(this.Page.Request.Browser.Type.IndexOf("IE")>=0)
				key = "ToolIE.js";
			else
				key = "ToolNetscape.js";
			
			if(!Page.IsClientScriptBlockRegistered(key))
			{
				string js = "\n<script language=\"javascript\"  type=\"text/javascript\" src=\"{0}\"></script>";
				Page.RegisterClientScriptBlock(key, string.Format(js, TeltaTroMapTool.GetResourcePath()+"/"+key));
			}

			// Each tool that has ClientCodeSource gets an external script tag under the key
			// "<Name>_CustomCode". Tools with the same name share one include.
			foreach (MapTool tool in this.MapTools)
			{
				if (tool.ClientCodeSource != null)
				{
				    textwriter = new StringWriter();
				    jswriter = new HtmlTextWriter(textwriter);

					key = tool.Name + "_CustomCode";
					jswriter.AddAttribute("language", "javascript");
					jswriter.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
					jswriter.AddAttribute(HtmlTextWriterAttribute.Src, tool.ClientCodeSource, false);
					jswriter.RenderBeginTag(HtmlTextWriterTag.Script);
					jswriter.RenderEndTag();

					if(!Page.IsClientScriptBlockRegistered(key))
						Page.RegisterClientScriptBlock(key, textwriter.ToString());

					jswriter.Flush();
					jswriter.Close();
				} 
			}

			// Brings the export size in line with the control's current Width and Height.
			LoadMap();

			base.OnLoad(e);
		}

		#endregion

		#region IPostBackDataHandler Members

		/// <exclude/>
		/// <summary>LoadPostData</summary>
		/// <param name="postDataKey">postback data key</param>
		/// <param name="values">data</param>
		/// <returns>should fire post back data chanaged event</returns>
		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
		{
			// Field names come from the IDs. For ClientID "Map1" it reads
			// "Map1_Image_CurrentToolName", "Map1_Image_PointsData" and "Map1_SelLayers".
			this._currentTool = values[this.ImageID+"_CurrentToolName"];
			if(this._currentTool != null)
				MapTools.InternalCurrentTool = _currentTool;

			_pointsDataString = values[this.ImageID+"_PointsData"];

			string _tempselLayers = values[this.ClientID+"_SelLayers"];
			char[] delim = ",".ToCharArray();
			// A posted list replaces the stored one, split on commas: "Roads,Rivers" gives two
			// names, while an empty string gives one empty name. With no field at all, the
			// previous list is kept.
			if(_tempselLayers != null)
			{
				_selLayers.Clear();
				string[] seperatedSelLayers = _tempselLayers.Split(delim);
				foreach (string selLayer in seperatedSelLayers)
					_selLayers.Add(selLayer);
			}

			// Returning false tells the page not to call RaisePostDataChangedEvent.
			return false;
		}

		/// <exclude/>
		/// <summary>RaisePostDataChangedEvent</summary>
		public void RaisePostDataChangedEvent()
		{ // do nothing: post back will be handled by raisepostbackevent
		}

		#endregion

		#region IPostBackEventHandler Members

		/// <exclude/>
		/// <summary>RaisePostBackEvent</summary>
		/// <param name="eventArgument">post back event argument</param>
		public void RaisePostBackEvent(string eventArgument)
		{
			// Reacts only to the argument that the client DoPostBack function written in
			// RenderContents sends. It reapplies the posted tool and runs it with the points and
			// layers that LoadPostData stored.
			if(eventArgument == ImageID+"_ExecuteTool")
			{
				if(_currentTool != null)
					MapTools.InternalCurrentTool = _currentTool;

				MapTools.ExecuteCurrentTool(_pointsDataString, _selLayers);
			}
		}

		#endregion

		/// <exclude/>
		/// <summary>Render contents of map control</summary>
		/// <param name="output">html writer</param>
		protected override void RenderContents(HtmlTextWriter output)
		{
			// Throws when the control is outside a server form, which postbacks need.
			if(this.Page!=null)
				Page.VerifyRenderingInServerForm(this);

			string imageID = ImageHelper.GetUniqueID();
			ImageHelper.SetImageToCache(imageID, CurrentImage, 2);
			
			// A hidden input named UniqueID makes the page hand this control its post data, so
			// LoadPostData runs on postback.
			output.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			output.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
			output.RenderBeginTag(HtmlTextWriterTag.Input);
			output.RenderEndTag();

			// The format name goes into the image URL together with the cache ID.
			string url = ImageHelper.GetImageURL(imageID, Format.ToString());

			output.AddAttribute(HtmlTextWriterAttribute.Src, url);
			output.AddAttribute(HtmlTextWriterAttribute.Width, this.Width.Value.ToString());
			output.AddAttribute(HtmlTextWriterAttribute.Height, this.Height.Value.ToString());
			output.AddAttribute(HtmlTextWriterAttribute.Id, ImageID);
			output.AddAttribute(HtmlTextWriterAttribute.Alt, "");
			output.RenderBeginTag(HtmlTextWriterTag.Img);
			output.RenderEndTag();
			
			output.AddAttribute("language", "javascript");
			output.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
			output.RenderBeginTag(HtmlTextWriterTag.Script);
			output.WriteLine(string.Format("var _map = document.getElementById('{0}');", ImageID));
			output.WriteLine("var _tools = new TeltaTroWebMapTools();");
			output.WriteLine("_tools.Tools = new Array();");
			output.WriteLine("_map.MapTools = _tools;");
			// Writes twice the border width; a 2px border gives 4.
			output.WriteLine("_map.BorderWidth = {0};", this.BorderWidth.Value*2);

			foreach (MapTool tool in this.MapTools)
				RenderToolInfo(tool, output);

			// The current tool is emitted again as _map.MapTools.CurrentTool, reusing the name
			// _tool from the loop above.
			MapTool current = this.MapTools.GetToolByName(this.MapTools.CurrentTool);
			if (current != null )
			{
				output.WriteLine("var _tool = new TeltaTroWebMapTool();");
				output.WriteLine(string.Format("_tool.Name = \"{0}\"", current.Name));
				output.WriteLine(string.Format("_tool.Start = {0}", current.ClientStartMethod));
				output.WriteLine(string.Format("_tool.Stop = {0}", current.ClientStopMethod));
				output.WriteLine("_map.MapTools.CurrentTool = _tool;");
			}

			// With no posted list, on the first request, the defaults come from the map's select
			// tool properties. Each top-level FeatureLayer that the filter includes is added;
			// layers nested inside groups are not examined here.
			if (_selLayers.Count == 0)
			{
				TeltaTro.Tools.SelectMapToolProperties curr = new TeltaTro.Tools.SelectMapToolProperties(TeltaTro.Tools.MapTools.GetSelectMapToolProperties(Map));
				_selFilter = curr.SelectableLayerFilter;
				foreach(TeltaTro.Mapping.IMapLayer lyr in Map.Layers)
					if(lyr is FeatureLayer && _selFilter.IncludeLayer(lyr))
						_selLayers.Add(lyr.Name);
			}

			output.WriteLine(string.Format("\nvar _selectlayers_{0} = new TeltaTroWebSelectLayers();", this.ClientID));
			output.WriteLine(string.Format("_selectlayers_{0}.Layers = new Array();", this.ClientID));

			// Walks every layer depth-first, descending into groups, and writes one client entry
			// per feature layer with its selectable flag.
			foreach(TeltaTro.Mapping.IMapLayer lyr in Map.Layers)
			{
				if(lyr is GroupLayer)
					ParseGroupLayer(lyr, output);
				else if(lyr is FeatureLayer)
					AddSelectLayer(lyr,output);
			}

			string dopostback;
			dopostback = string.Format("{0}_DoPostBack", this.ClientID);
			// Defines "<ClientID>_DoPostBack", which posts back with the argument
			// ImageID+"_ExecuteTool" that RaisePostBackEvent matches.
			output.WriteLine(string.Format("function {0}() {{ {1}; }}", dopostback, Page.GetPostBackEventReference(this, this.ImageID + "_ExecuteTool")));
			output.WriteLine(string.Format("_map.DoPostBack = {0};", dopostback));

			output.RenderEndTag();

			// A startup script keyed on ImageID selects the current tool on the client, one per
			// control. Both arguments are JavaScript-string encoded.
			if (MapTools.InternalCurrentTool != null)
			{
				string startupscript = string.Format("\n<script language=\"javascript\" type=\"text/javascript\">TeltaTroWebSetCurrentTool(\"{0}\",\"{1}\");</script>", HttpUtility.JavaScriptStringEncode(this.ClientID), HttpUtility.JavaScriptStringEncode(MapTools.InternalCurrentTool));
				Page.RegisterStartupScript(this.ImageID, startupscript);
			}
		}
		
		/// <summary>
		/// Recurses through nested groups in their enumeration order; layers of any other type are
		/// skipped.
		/// </summary>
		private void ParseGroupLayer(TeltaTro.Mapping.IMapLayer layer, HtmlTextWriter output)
		{
			foreach(TeltaTro.Mapping.IMapLayer lyr in (TeltaTro.Mapping.GroupLayer)(layer))
			{
				if(lyr is GroupLayer)
					ParseGroupLayer(lyr, output);
				else if(lyr is FeatureLayer)
					AddSelectLayer(lyr,output);
			}
		}

		private void AddSelectLayer(TeltaTro.Mapping.IMapLayer layer, HtmlTextWriter output)
		{
			output.WriteLine("var _selectlayer = new TeltaTroWebSelectLayer();");
			output.WriteLine(string.Format("_selectlayer.name = \"{0}\";", layer.Name));
			bool inSelLayers = isLayerInSelectList(layer);
			// A bool formats as "True" or "False", so the client receives the flag as a quoted
			// string.
			output.WriteLine(string.Format("_selectlayer.selectable = \"{0}\";", inSelLayers));
			output.WriteLine(string.Format("_selectlayers_{0}.Layers[_selectlayers_{0}.Layers.length] = _selectlayer;", this.ClientID));
		}

		/// <exclude/>
		/// <summary>Dispose of MapConrol objects</summary>
		public override void Dispose()
		{
			// The base is disposed first, then the export, which is cleared so that Map returns
			// null afterwards.
			base.Dispose();
			if(_mapExport != null)
			{
				_mapExport.Dispose();
				_mapExport = null;
			}
		}

        /// <summary>
        /// Used to determine whether a particular layer is selectable 
        /// </summary>
        /// <param name="lyr">layer to check</param>
        /// <returns>true if the layer is in the selectable list</returns>
		public Boolean isLayerInSelectList(TeltaTro.Mapping.IMapLayer lyr)
		{
			// Matches by name with case-sensitive string equality, so two layers with the same
			// name share one selectable status.
			return _selLayers.Contains(lyr.Name);
		}
    }

	/// <exclude/>
	[ToolboxItem(false), Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.", false)]
	public class MapTypeConverter : ControlTypeConverter
	{
      /// <summary>
      /// Tells the base converter which control type to handle, here MapControl.
      /// </summary>
      public override System.Type ControlType
		{
			get
			{
				return typeof(TeltaTro.Web.UI.WebControls.MapControl);
			}
		}
	}
}
