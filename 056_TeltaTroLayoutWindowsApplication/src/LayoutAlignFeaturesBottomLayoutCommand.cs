using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Align Features Bottom on Layout.
	/// </summary>
	public class LayoutAlignFeaturesBottomLayoutCommand : LayoutSelectionSensitiveCommandBase
	{
		public static readonly LayoutAlignFeaturesBottomLayoutCommand Instance = new LayoutAlignFeaturesBottomLayoutCommand();

		/// <summary>
		/// private constructor
		/// </summary>
		private LayoutAlignFeaturesBottomLayoutCommand() : base(1)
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
				// Uses the VerticalAlignment overload to align the selection to the layout bottom.
				layoutView.LayoutControl.LayoutDoc.AlignSelectedFeaturesToLayout(VerticalAlignment.Bottom);
			}
		}
	}
}
