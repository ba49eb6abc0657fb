/*
 * Base for layout commands that only need a layout view to be active. The constructor sets the
 * initial enabled and undo state and subscribes to changes of the active view.
 */
using System;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Layout;
using TeltaTro.Windows;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;

namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Summary description for LayoutCommandBase.
	/// </summary>
	public abstract class LayoutCommandBase : CommandBase
	{
		protected LayoutCommandBase( bool enabled, UndoStatus undoStatus ) : base()
		{
			SetEnabled( enabled );
			SetUndoStatus( undoStatus );
			WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
		}

		protected virtual void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e)
		{
			// The command is enabled exactly when the newly active view implements
			// ILayoutDocumentView; the selection is not considered.
			SetEnabled( WindowManager.ActiveDocumentView is ILayoutDocumentView );
		}
	}
}
