using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Align Features Top on Layout.
	/// </summary>
	public class LayoutAlignFeaturesTopLayoutCommand : LayoutSelectionSensitiveCommandBase
	{
		public static readonly LayoutAlignFeaturesTopLayoutCommand Instance = new LayoutAlignFeaturesTopLayoutCommand();

		/// <summary>
		/// private constructor
		/// </summary>
		private LayoutAlignFeaturesTopLayoutCommand() : base(1)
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
				// Uses the VerticalAlignment overload; the horizontal commands use
				// HorizontalAlignment.
				layoutView.LayoutControl.LayoutDoc.AlignSelectedFeaturesToLayout(VerticalAlignment.Top);
			}
		}
	}
}
