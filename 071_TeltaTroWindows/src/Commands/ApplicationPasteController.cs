using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Paste from clipboard command controller.
	/// </summary>
    public class ApplicationPasteController : ActiveDocumentViewCommandController
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ApplicationPasteController(IWindowManager windowManager, object initiatingEventSource) : 
			base(windowManager, initiatingEventSource)
		{
		}

		/// <summary>
		/// Return a command.
		/// </summary>
		protected override ICommand GetCommand(IDocumentView view) 
		{
			// A null view or one without clipboard support yields null, which disables paste.
			TeltaTro.Windows.Application.ISupportClipboard sc = view as TeltaTro.Windows.Application.ISupportClipboard;
			if (sc != null) 
			{
				return sc.PasteCommand;
			}
			return null;
		}
	}
}
