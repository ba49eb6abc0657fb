/*
 * Renders a tool image for a map, plus a hidden input and an inline script that attaches activate
 * and deactivate functions and the active, inactive and cursor image URLs to the image element. On
 * load the control sizes itself from the inactive image file and finds its map control by MapID,
 * which a parent ToolbarControl supplies when present. Pre-render repeats that lookup.
 * LoadPostData reads which tool was current on the client, and rendering uses it to reactivate
 * this tool at startup. Subclasses pick the MapTool from the map in their OnLoad, after the base
 * runs, and relay its MapToolAction through this control's event.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using TeltaTro.Data;
using System.Web;

namespace TeltaTro.Web.UI.WebControls
{
    /// <summary>
    /// Base class for web based TeltaTro mapping tools.
    /// </summary>
    [
    Designer("TeltaTro.Design.Web.ToolControlDesigner, TeltaTro.Design, Version=9.3.0.93, Culture=neutral,	PublicKeyToken=93e298a0f6b95eb1"),
    ToolboxItem(false),
    Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.")
    ]
    public abstract class ToolControl : WebControl, IPostBackDataHandler, IPostBackEventHandler
    {
        /// <summary>
        /// Key for this control's entry in the inherited Events list. The add and remove accessors
        /// of MapToolAction and OnMapToolAction all use this one instance, so the handlers added
        /// are the ones the raise finds.
        /// </summary>
        private readonly object _mapToolActionEventHandler = new object();
        /// <summary>
        /// Fallback read by TooltipText only when view state holds no TooltipText entry.
        /// </summary>
        private string _tooltipText;
        /// <summary>
        /// Filled from posted form values in LoadPostData and compared in RenderContents to decide
        /// whether to reactivate this tool. These two fields are not kept in view state, so they
        /// hold values only on a postback that carried those fields.
        /// </summary>
        private string _currentToolName;
        private string _parentControlID;
        private MapTool _tool;
        /// <summary>
        /// Default cursor URL, set by subclass constructors; CursorImageUrl returns it until a
        /// value is stored in view state.
        /// </summary>
        protected string crsorImageUrl;
        /// <summary>
        /// Assigned in both OnLoad and OnPreRender; subclasses read it in their own OnLoad, after
        /// the base call, to find their tool.
        /// </summary>
        protected MapControl mapControl;

        [Browsable(false)] public virtual MapTool MapTool { get { return _tool; } set { _tool = value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected string ImageID
        {
            // Client id of the rendered img element; for example, a ClientID of Tools_ZoomIn gives
            // Tools_ZoomIn_Image. The onclick call, the inline script and the startup script all
            // look the image up by this id.
            get { return String.Format("{0}_Image", ClientID); }
        }

        /// <summary>
        /// Gets or sets ID of MapControl to which this map tool will be assigned.
        /// </summary>
        /// <value></value>
        [
        Category("Mapping"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceMode(PersistenceMode.Attribute),
        TypeConverter(typeof (MapTypeConverter))
        ]
        public string MapID
        {
            get
            {
                // When the direct parent is a ToolbarControl, the toolbar's MapID wins and any
                // value stored through the setter is ignored. Otherwise the value comes from view
                // state and is null if never set.
                ToolbarControl tc = (this.Parent as ToolbarControl);
                if (tc != null)
                    return tc.MapID;
                else
                    return (string) ViewState["MapID"];
            }
            set { ViewState["MapID"] = value; }   
        }

        /// <summary>
        /// Gets or sets a <see cref="System.Boolean"/> value indicating whether tooltips are suppressed for this control.
        /// </summary>
        /// <value><c>true</c> if tool tips are not displayed for this control; otherwise, <c>false</c>.</value>
        [
        Category("Mapping"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceMode(PersistenceMode.Attribute)
        ]
        public bool DisableTooltipText
        {
            get
            {
                // An unset entry reads as false, so tooltips are shown by default.
                if (ViewState["DisableTooltipText"] == null)
                    return false;
                else
                    return (bool) ViewState["DisableTooltipText"];
            }
            set { ViewState["DisableTooltipText"] = value; }
        }

        /// <summary>
        /// Gets or sets the localized help text for the specified MapTool.
        /// </summary>
        /// <value>The tooltip text.</value>
        [
        Category("Mapping"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceMode(PersistenceMode.Attribute)
        ]
        public string TooltipText
        {
            get
            {
                if (ViewState["TooltipText"] == null)
                    return _tooltipText;
                else
                    return (string) ViewState["TooltipText"];
            }
            set { ViewState["TooltipText"] = value; }
        }

        /// <summary>
        /// Gets or sets the image to render when the tool is not active.
        /// </summary>
        /// <value></value>
        [
        Category("Mapping"),
        Editor(typeof (System.Web.UI.Design.UrlEditor), typeof (System.Drawing.Design.UITypeEditor)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceMode(PersistenceMode.Attribute)
        ]
        public string InactiveImageUrl
        {
            get
            {
                // With no URL set, the default is built from the concrete type's name; for
                // example, ZoomInToolControl gives the resource path followed by
                // /ZoomInToolControlInactive.gif.
                if (ViewState["InactiveImageUrl"] == null)
                    return TeltaTroMapTool.GetResourcePath() + "/" + GetType().Name + "Inactive.gif";
                
                return (string) ViewState["InactiveImageUrl"];
            }
            set { ViewState["InactiveImageUrl"] = value; }            
        }

        /// <summary>
        /// Gets or sets the image to render when the tool is active.
        /// </summary>
        /// <value></value>
        [
        Category("Mapping"),
        Editor(typeof (System.Web.UI.Design.UrlEditor), typeof (System.Drawing.Design.UITypeEditor)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceMode(PersistenceMode.Attribute)
        ]
        public string ActiveImageUrl
        {
            get
            {
                // Same default scheme as InactiveImageUrl, ending in Active.gif, e.g.
                // ZoomOutToolControlActive.gif.
                if (ViewState["ActiveImageUrl"] == null)
                    return TeltaTroMapTool.GetResourcePath() + "/" + GetType().Name + "Active.gif";
                
                return (string) ViewState["ActiveImageUrl"];
            }
            set { ViewState["ActiveImageUrl"] = value; }
        }

        /// <summary>
        /// Client id of the map control, stored by OnLoad and OnPreRender. On a postback
        /// LoadPostData runs before OnLoad, so the value it uses to build field names is the one
        /// restored from the previous request's view state.
        /// </summary>
        private string MapClientID
        {
            get { return (string) ViewState["MapClientID"]; }
            set { ViewState["MapClientID"] = value; }
        }

        /// <summary>
        /// Gets or sets the mouse cursor image to use when the user is actively using this map tool.
        /// </summary>
        /// <value></value>
        [
        Category("Mapping"),
        Editor(typeof (System.Web.UI.Design.UrlEditor), typeof (System.Drawing.Design.UITypeEditor)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceMode(PersistenceMode.Attribute)
        ]
        public string CursorImageUrl
        {
            get
            {
                if (ViewState["CursorImageUrl"] == null)
                    return crsorImageUrl;
                
                return (string) ViewState["CursorImageUrl"];
            }
            set { ViewState["CursorImageUrl"] = value; }
        }

        /// <summary>
        /// Gets the path of an image url
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="convertToAbsolute">convert to absolute path</param>
        /// <returns>path</returns>
        private string GetRightPath(string url, bool convertToAbsolute)
        {
            string strPath = null;
            Uri uri = null;
            if (url.IndexOf(":") == -1) // not resolved
            {
                strPath = url;
                if(convertToAbsolute)
                    strPath = Context.Server.MapPath(url);
            }
            else
            {
                uri = new Uri(url); // resolved 
                strPath = uri.AbsolutePath;
            }
            if (uri != null && strPath.IndexOf("%20") != -1)
                strPath = uri.LocalPath;

            return strPath;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);
            // The inactive image is opened from disk so that the control's Width and Height match
            // it; RenderContents later writes that size onto the img tag. The file must be
            // readable by the server, or FromFile throws.
            string url = GetRightPath(InactiveImageUrl, true);
            using (System.Drawing.Image img = System.Drawing.Image.FromFile(url))
            {
                Width = img.Width;
                Height = img.Height;
            }
            // A missing MapID, or one that finds no map control, ends the load with an
            // ArgumentException whose message names the ID, or the text null.
            if (MapID != null)
            {
                mapControl = MapControl.FindMapControl(this, MapID);
                if (mapControl != null)
                    MapClientID = mapControl.ClientID;
            }
            // If we couldn't find the ID and we were expecting one, raise an exception.
            if (mapControl == null)
                throw new ArgumentException(String.Format(L10NUtils.Resources.GetString("InvalidMapID"), MapID == null? "null" : MapID), "MapID");            
        }
        
        protected override void OnPreRender(EventArgs e)
        {
            // The lookup and its exception are repeated here, so mapControl and MapClientID are
            // set again just before rendering.
            if (MapID != null)
            {
                mapControl = MapControl.FindMapControl(this, MapID);
                if (mapControl != null)
                    MapClientID = mapControl.ClientID;    
            }

            // If we couldn't find the ID and we were expecting one, raise an exception.
            if (mapControl == null)
                throw new ArgumentException(String.Format(L10NUtils.Resources.GetString("InvalidMapID"), MapID == null? "null" : MapID), "MapID");

            base.OnPreRender (e);
        }

        protected override void RenderContents(HtmlTextWriter output)
        {
            // VerifyRenderingInServerForm throws unless the control sits inside a server-side
            // form, which the hidden input needs in order to be posted.
            if (Page != null)
                Page.VerifyRenderingInServerForm(this);

            // Posting a field named by UniqueID makes the page call LoadPostData on postback. That
            // method then reads other fields keyed by the map's client id.
            output.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            output.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();

            // width and height
            output.AddAttribute(HtmlTextWriterAttribute.Width, Width.ToString());
            output.AddAttribute(HtmlTextWriterAttribute.Height, Height.ToString());

            // tool activation js call
            string jsCall = String.Format("TeltaTroWebActivateTool(document.getElementById('{0}'), '{1}', this);",
                                          MapClientID, MapTool.Name);
            // The call passes the map element, the tool name and the image itself to
            // TeltaTroWebActivateTool. Attribute encoding is turned off so the quotes inside the
            // call are written unchanged.
            output.AddAttribute(HtmlTextWriterAttribute.Onclick, jsCall, false);

            output.AddAttribute(HtmlTextWriterAttribute.Id, ImageID);

            // Title and alt are both skipped when tooltips are disabled, so the image then has no
            // alt text.
            if (DisableTooltipText == false)
            {
                // title
                output.AddAttribute(HtmlTextWriterAttribute.Title, TooltipText);
                //ALT tag for accessibility
                output.AddAttribute(HtmlTextWriterAttribute.Alt, TooltipText);
            }

            // initial image
            output.AddAttribute(HtmlTextWriterAttribute.Src, InactiveImageUrl);

            // image tag
            output.RenderBeginTag(HtmlTextWriterTag.Img);
            output.RenderEndTag();

            // the JS bits
            output.AddAttribute("language", "javascript");
            output.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
            output.RenderBeginTag(HtmlTextWriterTag.Script);
            // _local is a page-level variable that each tool's script block reassigns, so each
            // block sets up its own image before the next block runs.
            output.WriteLine(String.Format("var _local = document.getElementById('{0}');", ImageID));

            // don't just add method call, and setup the 'active' and 'inactive' image urls.
            output.WriteLine("_local.Activate = TeltaTroWebToolActivate;");
            output.WriteLine("_local.Deactivate = TeltaTroWebToolDeactivate;");
            
            // These URLs are not mapped to server paths, so the browser receives URL paths.
            // Backslashes are doubled so that they survive inside the JavaScript string literal.
            string absoluteUrl = GetRightPath(ActiveImageUrl, false);
            output.WriteLine(String.Format("_local.activeSrc = \"{0}\";", absoluteUrl.Replace(@"\", @"\\")));

            absoluteUrl = GetRightPath(InactiveImageUrl, false);
            output.WriteLine(String.Format("_local.inactiveSrc = \"{0}\";", absoluteUrl.Replace(@"\", @"\\")));

            absoluteUrl = GetRightPath(CursorImageUrl, false);
            output.WriteLine(String.Format("_local.cursorUrl = \"{0}\";", absoluteUrl.Replace(@"\", @"\\")));

            // Only a toolbar parent is recorded, by its server ID, which is the value later
            // compared with the posted parent id.
            if (Parent is ToolbarControl)
                output.WriteLine(string.Format("_local.parentControl = \"{0}\";", ((ToolbarControl)Parent).ID));

            output.RenderEndTag();

            // After a postback, the tool whose name matches the posted current tool name is
            // activated again on the client. When the tool is in a toolbar, the posted parent id
            // must also equal that toolbar's ID, so the same tool in two toolbars is reactivated
            // only in the one that was used.
            if (_currentToolName == MapTool.Name)
                if (!(Parent is ToolbarControl) ||
                    (Parent is ToolbarControl && ((ToolbarControl) Parent).ID == _parentControlID))
                {
                    string js = "\n<script language=\"javascript\" type=\"text/javascript\">TeltaTroWebActivateTool(document.getElementById('" +
                        MapClientID + "'), '" + MapTool.Name + "', document.getElementById('" + ImageID + "'));</script>";
                    // Because the startup script is keyed by ImageID, at most one such script is
                    // registered for each tool control.
                    Page.RegisterStartupScript(ImageID, js);
                }
        }

        /// <summary>
        /// Reads the current tool and its toolbar from fields named after the map's client id; for
        /// example, Map1 gives Map1_Image_CurrentToolName. Returning false means the page never
        /// calls RaisePostDataChangedEvent for this control.
        /// </summary>
        public bool LoadPostData(string postDataKey, NameValueCollection values)
        {
            _currentToolName = values[MapClientID + "_Image_CurrentToolName"];
            _parentControlID = values[MapClientID + "_Image_ToolControlParent"];
            return false;
        }

        public void RaisePostDataChangedEvent()
        {}

        public void RaisePostBackEvent(String eventArgument)
        {}                                 

        public event MapToolActionEventHandler MapToolAction
        {
            add { Events.AddHandler( _mapToolActionEventHandler, value ); }
            remove { Events.RemoveHandler( _mapToolActionEventHandler, value ); }
        }

        /// <summary>
        /// Raises MapToolAction with this control as sender. Subclasses hook this method to their
        /// MapTool's MapToolAction, so tool events surface on this control.
        /// </summary>
        protected void OnMapToolAction(object sender, MapToolActionEventArgs e)
        {
            MapToolActionEventHandler handler = (MapToolActionEventHandler)Events[_mapToolActionEventHandler];
            if (handler != null)
                handler(this, e);
        }
	}
}
