/*
 * Tool control for zoom-in. The constructor sets a localized tooltip and a .cur cursor under the
 * resource path. OnLoad runs after the base finds the map control, then takes the map's
 * ZoomInMapTool and relays its MapToolAction through this control's event.
 */
using System;
using System.ComponentModel;
using System.Web.UI;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// UI surface for <see cref="TeltaTro.Web.UI.WebControls.ZoomInMapTool"/>.
	/// </summary>
    [
    ToolboxItem(false),
    ToolboxData("<{0}:ZoomInToolControl runat=server></{0}:ZoomInToolControl>"),
    Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.")
    ]
    public class ZoomInToolControl : ToolControl
    {
		public ZoomInToolControl()
		{
			TooltipText = L10NUtils.Resources.GetString("ZoomInMapToolHelpText");
			crsorImageUrl = TeltaTroMapTool.GetResourcePath() + "/" + ZoomInMapTool.Toolname + ".cur";
		}

		// use the map's ZoomInMapTool
        protected override void OnLoad (EventArgs e)
		{
			base.OnLoad (e);
			if (mapControl != null)
			{
				// If the map holds several ZoomInMapTool instances, the last one in the list is
				// used.
				foreach (MapTool tool in mapControl.MapTools)
					if (tool is ZoomInMapTool)
						MapTool = tool as ZoomInMapTool;
				if (MapTool != null)
					((TeltaTroMapTool)MapTool).MapToolAction += OnMapToolAction;
			}
		}
	}
}
