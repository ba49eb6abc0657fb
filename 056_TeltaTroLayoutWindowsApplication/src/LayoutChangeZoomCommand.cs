/*
 * Defines a single shared zoom command that is created disabled with no undo status;
 * LayoutCommandBase enables it whenever the active document view is a layout.
 */
using TeltaTro.Windows;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Summary description for LayoutChangeZoomCommand.
	/// </summary>
	/// 
	public sealed class LayoutChangeZoomCommand : LayoutCommandBase
	{
		public override void Execute()
		{
		}

		public static readonly LayoutChangeZoomCommand Instance = new LayoutChangeZoomCommand();

		private LayoutChangeZoomCommand() : 
			base( false , UndoStatus.None)
		{

		}
	}
}
