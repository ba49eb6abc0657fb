/*
 * Spreads the selected features vertically across the layout with VerticalAlignment.Distribute,
 * through AlignSelectedFeaturesToLayout on the active view's document.
 */
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Distribute align Features Vertically on Layout.
	/// </summary>
	public class LayoutAlignFeaturesDistributeVerticalLayoutCommand : LayoutSelectionSensitiveCommandBase
	{
		public static readonly LayoutAlignFeaturesDistributeVerticalLayoutCommand Instance = new LayoutAlignFeaturesDistributeVerticalLayoutCommand();

		/// <summary>
		/// Uses the base argument 1 shared by the to-layout alignments; the to-self variants use 2.
		/// </summary>
		private LayoutAlignFeaturesDistributeVerticalLayoutCommand() : base(1)
		{
		}
		

		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			// Silently skips non-layout views.
			if (layoutView != null)
			{
				layoutView.LayoutControl.LayoutDoc.AlignSelectedFeaturesToLayout(VerticalAlignment.Distribute);
			}
		}
	}
}
