/*
 * Activates the ReplaceableText cached by LayoutReplaceableTextCommandBase. The base class enables
 * this command only when exactly one selected layout feature resolves to a ReplaceableText port.
 * Execute does nothing unless the active view is a layout view.
 */
using	TeltaTro.Layout;
using	TeltaTro.Windows.Application;
using	TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Activate the ReplaceableText on the selected Layout.
	/// </summary>
	public sealed class LayoutActivateReplaceableText : LayoutReplaceableTextCommandBase
	{
		public static readonly LayoutActivateReplaceableText Instance = new LayoutActivateReplaceableText();
		
		private LayoutActivateReplaceableText()
		{
			SetEnabled(false);
			Attach();

		}
	
		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (layoutView != null)
			{
				ReplaceableText.Activate();
			}
		}

	}
}
