using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Cut to clipboard command controller.
	/// </summary>
    public class ApplicationCutController : ActiveDocumentViewCommandController
	{
		/// <summary>
		/// Constructor.
		/// </summary>
        public ApplicationCutController(IWindowManager windowManager, object initiatingEventSource) : 
			base(windowManager, initiatingEventSource)
		{
		}

		/// <summary>
		/// Return a command.
		/// </summary>
		protected override ICommand GetCommand(IDocumentView view) 
		{
			// A null view or one without clipboard support yields null, which disables cut.
			TeltaTro.Windows.Application.ISupportClipboard sc = view as TeltaTro.Windows.Application.ISupportClipboard;
			if (sc != null) 
			{
				return sc.CutCommand;
			}
			return null;
		}
	}
}
