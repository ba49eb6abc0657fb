/*
 * Applies drop shadows to the selected layout features through one dialog that is kept and reused.
 * The dialog starts with the largest shadow offsets already on the selection; when
 * LargestDropShadowOnSelection returns false, both offsets are 0.25 instead. On OK, the edited
 * offsets are written to the selection.
 */
using System.Windows.Forms;
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Add Drop Shadows to a Layout.
	/// </summary>
	public class LayoutAddDropShadowsCommand : LayoutSelectionSensitiveCommandBase
	{
		public static readonly LayoutAddDropShadowsCommand Instance = new LayoutAddDropShadowsCommand();

		/// <summary>
		/// Created on the first Execute and kept between runs. Both offsets and the units
		/// abbreviation are reassigned before each ShowDialog.
		/// </summary>
		private DropShadowsDlg _dlg = null;

		private LayoutAddDropShadowsCommand() {}
		

		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (layoutView != null)
			{
				TeltaTro.Layout.Layout layout = layoutView.LayoutControl.LayoutDoc;
				double horizontalShadowOffset;
				double verticalShadowOffset;
				
				if (!layout.LargestDropShadowOnSelection(out horizontalShadowOffset, out verticalShadowOffset))
				{
					horizontalShadowOffset = 0.25d;
					verticalShadowOffset = 0.25d;
				}
				if (_dlg == null)
				{
					_dlg = new DropShadowsDlg();
				}
				_dlg.HorizontalOffset = horizontalShadowOffset;
				_dlg.VerticalOffset = verticalShadowOffset;
				_dlg.PaperUnitsAbbreviation = layout.PaperUnitsAbbreviation;
			
				DialogResult dialogResult = _dlg.ShowDialog();
				if (dialogResult == DialogResult.OK)
				{
					horizontalShadowOffset = _dlg.HorizontalOffset;
					verticalShadowOffset = _dlg.VerticalOffset;
					layout.PutDropShadowsOnSelection(horizontalShadowOffset, verticalShadowOffset);
					// The remove command enables itself from SelectedFeaturesHaveDropShadows,
					// which may have just become true, so it has to re-evaluate here.
					LayoutRemoveDropShadowsCommand.Instance.OnChanged();
				}
			}
		}
	}
}
