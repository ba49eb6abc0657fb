/*
 * Spreads the selected features horizontally across the layout by calling
 * AlignSelectedFeaturesToLayout with HorizontalAlignment.Distribute on the active layout document.
 */
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Distribute align Features Horizontally on Layout.
	/// </summary>
	public class LayoutAlignFeaturesDistributeHorizontalLayoutCommand : LayoutSelectionSensitiveCommandBase
	{
		public static readonly LayoutAlignFeaturesDistributeHorizontalLayoutCommand Instance = new LayoutAlignFeaturesDistributeHorizontalLayoutCommand();

		/// <summary>
		/// Same base argument as the other to-layout alignments; the to-self distribute command
		/// passes 2.
		/// </summary>
		private LayoutAlignFeaturesDistributeHorizontalLayoutCommand() : base(1)
		{
		}


		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			// The command does nothing when no layout view is active.
			if (layoutView != null)
			{
				layoutView.LayoutControl.LayoutDoc.AlignSelectedFeaturesToLayout(HorizontalAlignment.Distribute);
			}
		}
	}
}
