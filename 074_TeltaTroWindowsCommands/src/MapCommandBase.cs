using System;
using System.Diagnostics.CodeAnalysis;

using TeltaTro.Windows.Application;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Base class for commands that act on a map.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Used as base class.")]
	public abstract class MapCommandBase : CommandBase
	{
		/// <summary>
		/// Enabled state is set before the event hook, so the starting value holds until the active
		/// view first changes.
		/// </summary>
		protected MapCommandBase(bool enabled)
		{
			SetEnabled(enabled);
			WindowManager.ActiveDocumentViewChanged += WindowManager_ActiveDocumentViewChanged;
		}

		/// <summary>
		/// Get the Active Map View
		/// </summary>
		protected IMapDocumentView ActiveMapView
		{
			get { return WindowManager.ActiveDocumentView as IMapDocumentView; }
		}
	
		protected virtual void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e)
		{
			// If there's no current document view, or it isn't a MapDocumentView, disable relevant commands.
			IMapDocumentView view = WindowManager.ActiveDocumentView as IMapDocumentView;
			// Enabled for any map view, whether or not its map holds layers.
			SetEnabled(view != null);
		}
	}
}
