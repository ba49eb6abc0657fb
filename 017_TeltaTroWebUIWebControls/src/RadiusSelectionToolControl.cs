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
	/// the RadiusSelectionToolControl is one of a series of controllers that go along
	/// with each map tool within the TeltaTro for Web .Net.  This particular control represents
	/// the RadiusSelectionMapTool.
	/// </summary>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	[ToolboxItem(false), ToolboxData("<{0}:RadiusSelectionToolControl runat=server></{0}:RadiusSelectionToolControl>")]
	public class RadiusSelectionToolControl : SelectionToolControl
	{
		/// <summary>
		/// the RadiusSelectionToolControl constructor, which sets the default 
		/// text, and image associated with the control.
		/// </summary>
		public RadiusSelectionToolControl() : base()
		{
			// The cursor is looked up under RadiusSelectionMapTool.Toolname plus .cur in the
			// resource directory.
			this.TooltipText = L10NUtils.Resources.GetString("RadiusSelectionMapToolHelpText");
			this.crsorImageUrl = TeltaTroMapTool.GetResourcePath() + "/" + RadiusSelectionMapTool.Toolname + ".cur";
		}

		#region overrides
		#region OnLoad
		/// <summary>
		/// This method overrides the base classes OnLoad method and assigns the appropriate
		/// maptool to the RadiusSelectionToolControl, and assigns the event handlers.
		/// </summary>
		/// <param name="e">the override parameters</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			if (this.mapControl != null)
			{
				foreach(MapTool m in mapControl.MapTools)
				{
					// If several radius selection tools are registered, the last one found is
					// used; if none, MapTool keeps its previous value.
					if(m is RadiusSelectionMapTool)
					{
						this.MapTool = m as RadiusSelectionMapTool;
					}
				}
				if (this.MapTool != null)
				{
					((TeltaTroSelectionMapTool)this.MapTool).SelectionChanged += new TeltaTro.Engine.SelectionChangedEventHandler(this.OnSelectionChanged);
					((TeltaTroMapTool)this.MapTool).MapToolAction  += new MapToolActionEventHandler(this.OnMapToolAction);
				}
			}


		}
		#endregion

		#region Dispose
		/// <summary>
		/// This method overrides the base classes Dispose method and removes the 
		/// event handlers.
		/// </summary>
		public override void Dispose()
		{
			// Handlers are detached after base disposal, only when MapTool is set.
			base.Dispose ();
			if (this.MapTool != null)
			{
				((TeltaTroSelectionMapTool)this.MapTool).SelectionChanged -= new TeltaTro.Engine.SelectionChangedEventHandler(this.OnSelectionChanged);
				((TeltaTroMapTool)this.MapTool).MapToolAction -= new MapToolActionEventHandler(this.OnMapToolAction);
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Listens to event messages that specifically apply to this control, and is raised
		/// whenever the selection is changed by the control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnSelectionChanged(object sender, TeltaTro.Engine.SelectionChangedEventArgs e )
		{
			// The event is raised only while the radius tool is the current tool.
			if(this.MapTool.Name.Equals(mapControl.MapTools.CurrentTool))
			{
				TeltaTro.Engine.SelectionChangedEventHandler temp = Events[selectionChangedEventHandler] as TeltaTro.Engine.SelectionChangedEventHandler;
				if(temp != null)
				{
					temp(this, e);
				}
			}
		}
		#endregion
		#endregion

	}
}
