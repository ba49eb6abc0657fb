/*
 * Tool control for zoom-out. The constructor sets a localized tooltip and a .cur cursor under the
 * resource path. OnLoad runs after the base finds the map control, then takes the map's
 * ZoomOutMapTool and relays its MapToolAction through this control's event.
 */
using System;
using System.ComponentModel;
using System.Web.UI;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// UI surface for <see cref="TeltaTro.Web.UI.WebControls.ZoomOutMapTool"/>.
	/// </summary>
    [
    ToolboxItem(false),
    ToolboxData("<{0}:ZoomOutToolControl runat=server></{0}:ZoomOutToolControl>"),
    Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.")
    ]
    public class ZoomOutToolControl : ToolControl
    {
		public ZoomOutToolControl()
		{
			TooltipText = L10NUtils.Resources.GetString("ZoomOutMapToolHelpText");
			crsorImageUrl = TeltaTroMapTool.GetResourcePath() + "/" + ZoomOutMapTool.Toolname + ".cur";
		}

		// use the map's ZoomOutMapTool
		protected override void OnLoad (EventArgs e)
		{
			base.OnLoad (e);
			if (mapControl != null)
			{
				// If the map holds several ZoomOutMapTool instances, the last one in the list is
				// used.
				foreach (MapTool tool in mapControl.MapTools)
					if (tool is ZoomOutMapTool)
						MapTool = tool as ZoomOutMapTool;
				if (MapTool != null)
					((TeltaTroMapTool)MapTool).MapToolAction += OnMapToolAction;
			}
		}
	}
}
