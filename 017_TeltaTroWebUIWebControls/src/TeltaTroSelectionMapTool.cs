using System;
using System.Collections;
using TeltaTro.Engine;
using TeltaTro.Mapping;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Base class for stock Web selection tools.
	/// </summary>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public abstract class TeltaTroSelectionMapTool : TeltaTroMapTool
	{
		/// <summary>
		/// SelectionChanged event.
		/// </summary>
		/// <remarks>An eventhandler that allows the eventual action to be handled on the client - WebToolbar eventhandler.</remarks>
		/// <seealso cref="TeltaTro.Web.UI.WebControls.TeltaTroMapTool.MapToolAction"/>
		public event SelectionChangedEventHandler SelectionChanged
		{
			// Handlers attach to the session's default selection, not to this tool. They therefore
			// fire on any change to that selection, whichever tool or code makes it.
			add {Session.Current.Selections.DefaultSelection.SelectionChangedEvent += value;}
			remove {Session.Current.Selections.DefaultSelection.SelectionChangedEvent-= value;}
		}

		/// <summary>
		/// Executes the tool.
		/// </summary>
		public override void Execute(string dataString, ArrayList selLayers, Map map)
		{}

	} //class
}
