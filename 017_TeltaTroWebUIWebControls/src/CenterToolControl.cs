using System;
using System.ComponentModel;
using System.Web.UI;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Defines Center map tool control. 
	///Re-centers the map at a specific location.
	/// This tool emulates the old 'Pan' functionality of zooming to a specific scale while
	/// re-centering the map.
	/// NOTE: In prior versions of the TeltaTroWebControls the 'Pan' tool zoomed to a specific
	/// scale while panning (instead of just re-centering the map as it 'should' have)
	/// This new 'Pan' (just re-center the map) has been added (TeltaTroWebPan) and this
	/// 'center' tool (TeltaTroWebCenter) emulates the old 'Pan' functionality.
	/// </summary>
	[
		ToolboxItem(false),
		ToolboxData("<{0}:CenterToolControl runat=server></{0}:CenterToolControl>")
	]
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class CenterToolControl : ToolControl
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public CenterToolControl()
		{
			TooltipText = L10NUtils.Resources.GetString("CenterMapToolHelpText");
			// This matches the CursorUrl that CenterMapTool builds, so the control and the tool
			// show the same cursor.
			crsorImageUrl = TeltaTroMapTool.GetResourcePath() + "/" + CenterMapTool.Toolname + ".cur";
		}

		#region Normal Events
		/// <summary>
		/// Override OnLoad method.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(System.EventArgs e)
		{
			//Do base first
			base.OnLoad(e);

			// Without a map control, no tool is bound and no handler is attached.
			if(mapControl != null)
			{
				// This scans the map's tools for a CenterMapTool, and the last one found is bound.
				// The handler is then attached to that tool's MapToolAction.
				foreach(MapTool t in mapControl.MapTools)
				if(t is CenterMapTool)
					this.MapTool = t as CenterMapTool;
				if(this.MapTool is TeltaTroMapTool)
					(this.MapTool as TeltaTroMapTool).MapToolAction+= new MapToolActionEventHandler(OnMapToolAction);
			}
		}
		#endregion
	}
}
