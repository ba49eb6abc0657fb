/*
 * Centers the selected features vertically against the layout through
 * AlignSelectedFeaturesToLayout with VerticalAlignment.Center. It acts on the active layout view
 * only.
 */
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Center align Features Vertically on Layout.
	/// </summary>
	public class LayoutAlignFeaturesCenterVerticalLayoutCommand : LayoutSelectionSensitiveCommandBase
	{
		public static readonly LayoutAlignFeaturesCenterVerticalLayoutCommand Instance = new LayoutAlignFeaturesCenterVerticalLayoutCommand();

		/// <summary>
		/// Passes 1 to LayoutSelectionSensitiveCommandBase, as the other align-to-layout commands
		/// do; the align-to-self commands pass 2.
		/// </summary>
		private LayoutAlignFeaturesCenterVerticalLayoutCommand() : base(1)
		{
		}


		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (layoutView != null)
			{
				layoutView.LayoutControl.LayoutDoc.AlignSelectedFeaturesToLayout(VerticalAlignment.Center);
			}
		}
	}
}
