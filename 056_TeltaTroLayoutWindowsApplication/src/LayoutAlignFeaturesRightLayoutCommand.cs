/*
 * Aligns the selected features to the right of the layout by passing HorizontalAlignment.Right to
 * AlignSelectedFeaturesToLayout.
 */
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Align Features Right on Layout.
	/// </summary>
	public class LayoutAlignFeaturesRightLayoutCommand : LayoutSelectionSensitiveCommandBase
	{
		public static readonly LayoutAlignFeaturesRightLayoutCommand Instance = new LayoutAlignFeaturesRightLayoutCommand();

		/// <summary>
		/// The base argument 1 is the one the to-layout alignments use; the to-self commands use 2.
		/// </summary>
		private LayoutAlignFeaturesRightLayoutCommand() : base(1)  {}
		

		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			// Nothing happens when the active view is not an ILayoutDocumentView.
			if (layoutView != null)
			{
				layoutView.LayoutControl.LayoutDoc.AlignSelectedFeaturesToLayout(HorizontalAlignment.Right);
			}
		}
	}
}
