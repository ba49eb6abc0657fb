using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Center align Features Horizontally with Self on a Layout.
	/// </summary>
	public class LayoutAlignFeaturesCenterHorizontalSelfCommand : LayoutSelectionSensitiveCommandBase
	{
		/// <summary>
		/// The single shared instance; the constructor is private, so no other copy can be made.
		/// </summary>
		public static readonly LayoutAlignFeaturesCenterHorizontalSelfCommand Instance = new LayoutAlignFeaturesCenterHorizontalSelfCommand();

		/// <summary>
		/// private constructor
		/// </summary>
		private LayoutAlignFeaturesCenterHorizontalSelfCommand() : base(2)
		{
		}


		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			// Does nothing when the active view is not a layout view, so the command can be
			// invoked from any document without error.
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (layoutView != null)
			{
				// Aligns the selected features relative to each other rather than to the page.
				layoutView.LayoutControl.LayoutDoc.AlignSelectedFeaturesToSelf(HorizontalAlignment.Center);
			}
		}
	}
}
