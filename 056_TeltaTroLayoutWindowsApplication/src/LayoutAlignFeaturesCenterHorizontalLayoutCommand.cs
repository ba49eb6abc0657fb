/*
 * Centers the selected features horizontally against the layout by passing
 * HorizontalAlignment.Center to AlignSelectedFeaturesToLayout. It works only on the active view's
 * layout document.
 */
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Center align Features Horizontally on Layout.
	/// </summary>
	public class LayoutAlignFeaturesCenterHorizontalLayoutCommand : LayoutSelectionSensitiveCommandBase
	{
		public static readonly LayoutAlignFeaturesCenterHorizontalLayoutCommand Instance = new LayoutAlignFeaturesCenterHorizontalLayoutCommand();

		/// <summary>
		/// The argument goes to LayoutSelectionSensitiveCommandBase; the align-to-self commands
		/// pass 2 instead.
		/// </summary>
		private LayoutAlignFeaturesCenterHorizontalLayoutCommand() : base(1)
		{
		}


		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			// Nothing happens when the active view is not an ILayoutDocumentView.
			if (layoutView != null)
			{
				layoutView.LayoutControl.LayoutDoc.AlignSelectedFeaturesToLayout(HorizontalAlignment.Center);
			}
		}
	}
}
