/*
 * Strips drop shadows from the selected layout features. The command stays enabled only while the
 * selection has shadows. OnChanged recomputes that state and is called after removal here and by
 * the add-shadows command after adding.
 */
using TeltaTro.Data;
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Remove Drop Shadows to a Layout.
	/// </summary>
	public class LayoutRemoveDropShadowsCommand : LayoutSelectionSensitiveCommandBase
	{
		public static readonly LayoutRemoveDropShadowsCommand Instance = new LayoutRemoveDropShadowsCommand();

		private LayoutRemoveDropShadowsCommand() {}


		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (layoutView != null)
			{
				layoutView.LayoutControl.LayoutDoc.RemoveDropShadowsFromSelection();
				// Re-evaluates at once, since the selection's shadow state has just changed.
				OnChanged();
			}
		}

		public override void OnChanged()
		{
			bool enabled = false;
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			// A missing layout view or control leaves the command disabled.
			if ((layoutView != null) && (layoutView.LayoutControl != null))
				{
					enabled = layoutView.LayoutControl.LayoutDoc.SelectedFeaturesHaveDropShadows;
				}
            
			SetEnabled(enabled);
		}
	}
}
