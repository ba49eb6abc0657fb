/*
 * Aligns the selected features to the left of the layout through AlignSelectedFeaturesToLayout
 * with HorizontalAlignment.Left.
 */
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Align Features Left on Layout.
	/// </summary>
	public class LayoutAlignFeaturesLeftLayoutCommand : LayoutSelectionSensitiveCommandBase
	{
		public static readonly LayoutAlignFeaturesLeftLayoutCommand Instance = new LayoutAlignFeaturesLeftLayoutCommand();

		/// <summary>
		/// Passes 1 to LayoutSelectionSensitiveCommandBase, matching the other to-layout alignments
		/// rather than the to-self ones.
		/// </summary>
		private LayoutAlignFeaturesLeftLayoutCommand() : base(1) {}
		

		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			// No action unless the active view is a layout view.
			if (layoutView != null)
			{
				layoutView.LayoutControl.LayoutDoc.AlignSelectedFeaturesToLayout(HorizontalAlignment.Left);
			}
		}
	}
}
