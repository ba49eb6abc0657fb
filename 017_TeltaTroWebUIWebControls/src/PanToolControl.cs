using System;
using System.ComponentModel;
using TeltaTro.Mapping;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TeltaTro.Web.UI.WebControls
{
    /// <summary>
    /// the PanToolControl is one of a series of controllers that go along
    /// with each map tool within TeltaTro for Web .Net.  This particular control represents
    /// the PanMapTool.
    /// </summary>
    [Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.", false)]
    [ToolboxItem(false), ToolboxData("<{0}:PanToolControl runat=server></{0}:PanToolControl>")]
    public class PanToolControl : ToolControl
    {
        /// <summary>
        /// the PanToolControl constructor, which sets the default text, and
        /// image associated with the control
        /// </summary>
        public PanToolControl()
            : base()
        {
            // The cursor file name is built from the tool name, so a cursor named after
            // PanMapTool.Toolname with a .cur extension must exist in the resource directory.
            this.TooltipText = L10NUtils.Resources.GetString("PanMapToolHelpText");
            this.crsorImageUrl = TeltaTroMapTool.GetResourcePath() + "/" + PanMapTool.Toolname + ".cur";
        }

        #region overrides

        /// <summary>
        /// This method overrides the base classes OnLoad method and assigns the appropriate
        /// maptool to the PanToolControl, and assigns the event handler.
        /// </summary>
        /// <param name="e">the override parameters</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Without a map control no tool is assigned and no handler is attached.
            if (this.mapControl != null)
            {
                // If several pan tools are registered, the last one found wins.
                foreach (MapTool m in mapControl.MapTools)
                {
                    if (m is PanMapTool)
                    {
                        // If no PanMapTool is registered, MapTool keeps its prior value; when that
                        // is null no handler is attached.
                        this.MapTool = m as PanMapTool;
                    }
                }
                if (this.MapTool != null)
                    ((TeltaTroMapTool)this.MapTool).MapToolAction += new MapToolActionEventHandler(this.OnMapToolAction);
            }
        }
        #endregion


    }
}
