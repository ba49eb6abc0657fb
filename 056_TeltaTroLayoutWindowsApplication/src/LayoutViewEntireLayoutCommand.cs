/*
 * Defines a single shared command that calls ViewEntire on the active layout document. It starts
 * disabled, does nothing outside a layout view, and is enabled by LayoutCommandBase when a layout
 * view becomes active.
 */
using TeltaTro.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Summary description for LayoutViewEntireLayoutCommand.
	/// </summary>
	public sealed class LayoutViewEntireLayoutCommand : LayoutCommandBase
	{
		private LayoutViewEntireLayoutCommand() : 
			base( false , UndoStatus.None)
		{
		}

		public override void Execute()
		{
			ILayoutDocumentView activeLayout = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (activeLayout != null)
			{
				activeLayout.LayoutControl.LayoutDoc.ViewEntire();
			}
		}

		public static readonly LayoutViewEntireLayoutCommand Instance = new LayoutViewEntireLayoutCommand();

	}
}
