using System;
using TeltaTro.Mapping;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// the SelectionToolControl is an abstract base class for all the convenience classes
	/// associated with the various selection tools.  The base SelectionToolControl
	/// contains a SelectionChanged event, which listens for any controller that derives from
	/// SelectionToolControl that the selection has been changed and notifies the associated
	/// server code.
	/// </summary>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public abstract class SelectionToolControl : ToolControl
	{
		/// <summary>
		/// the OnLoad method is virtual for every controller that is a subclass from SelectionToolControl,
		/// and does not contain any orverrides of this method.
		/// </summary>
		/// <param name="e">the override parameters</param>
		protected override void OnLoad(System.EventArgs e)
		{
		  base.OnLoad(e);
		}

		#region Events
		/// <summary>
		/// The event handler for any SelectionToolControl that listens for the selection to 
		/// be changed via a control
		/// </summary>
		public event TeltaTro.Engine.SelectionChangedEventHandler SelectionChanged 
		{
			// Handlers live in the control's shared Events list rather than a delegate field;
			// subclasses read them back with the same key.
			add { Events.AddHandler( selectionChangedEventHandler, value ); }
			remove { Events.RemoveHandler( selectionChangedEventHandler, value ); }
		}
		#endregion
		#region Events Data Members

		/// <summary>
		/// the handler for the selectionChangedEventHandler event
		/// </summary>
		protected readonly object selectionChangedEventHandler = new object();
		#endregion

	}
}
