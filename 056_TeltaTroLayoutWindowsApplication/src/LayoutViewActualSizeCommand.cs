/*
 * Defines a single shared command that sets the active layout's paper scale to 1, showing the page
 * at actual size. It starts disabled, and LayoutCommandBase enables it for layout views.
 */
using TeltaTro.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Summary description for LayoutViewActualSizeCommand.
	/// </summary>
	public sealed class LayoutViewActualSizeCommand : LayoutCommandBase
	{
		private LayoutViewActualSizeCommand() : 
			base( false , UndoStatus.None)
		{
		}

		public override void Execute()
		{
			ILayoutDocumentView activeLayout = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (activeLayout != null)
			{
				activeLayout.LayoutControl.LayoutDoc.PaperScale = 1;
			}
		}

		public static readonly LayoutViewActualSizeCommand Instance = new LayoutViewActualSizeCommand();
	}
}
