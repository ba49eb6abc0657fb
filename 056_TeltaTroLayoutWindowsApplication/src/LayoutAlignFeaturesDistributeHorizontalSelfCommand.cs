using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Distribute Align Features Horizontally with Self on a Layout.
	/// </summary>
	public class LayoutAlignFeaturesDistributeHorizontalSelfCommand : LayoutSelectionSensitiveCommandBase
	{
		/// <summary>
		/// The single shared instance; other code refers to the command only through this field.
		/// </summary>
		public static readonly LayoutAlignFeaturesDistributeHorizontalSelfCommand Instance = new LayoutAlignFeaturesDistributeHorizontalSelfCommand();

		/// <summary>
		/// private constructor
		/// </summary>
		private LayoutAlignFeaturesDistributeHorizontalSelfCommand() : base(2)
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
				// Distribute spaces the selected features among themselves, not across the layout
				// page.
				layoutView.LayoutControl.LayoutDoc.AlignSelectedFeaturesToSelf(HorizontalAlignment.Distribute);
			}
		}
	}
}
