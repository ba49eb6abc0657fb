/*
 * Defines two singleton commands that reorder the selected features of the active layout: one
 * brings them in front of other features and the other sends them behind. Both use the default
 * base constructor, so they are enabled once the active layout has at least one selected feature.
 */
using TeltaTro.Windows;
using TeltaTro.Layout;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;


namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Summary description for LayoutOrderCommand.
	/// </summary>
	public sealed class LayoutBringToFrontCommand : LayoutSelectionSensitiveCommandBase
	{
		private LayoutBringToFrontCommand() : base()
		{
		}

		public override void Execute()
		{
			// An active view that is not a layout is ignored.
			ILayoutDocumentView activeLayout = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (activeLayout != null)
			{
				activeLayout.LayoutControl.LayoutDoc.SendSelectedFeaturesToFront();
			}
		}

		public static readonly LayoutBringToFrontCommand Instance = new LayoutBringToFrontCommand();
	}

	public sealed class LayoutSendToBackCommand : LayoutSelectionSensitiveCommandBase
	{
		private LayoutSendToBackCommand() : base()
		{
		}

		public override void Execute()
		{
			ILayoutDocumentView activeLayout = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (activeLayout != null)
			{
				activeLayout.LayoutControl.LayoutDoc.SendSelectedFeaturesToBack();
			}
		}

		public static readonly LayoutSendToBackCommand Instance = new LayoutSendToBackCommand();
	}
}
