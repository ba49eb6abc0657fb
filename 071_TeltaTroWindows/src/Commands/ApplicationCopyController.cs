using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Copy to clipboard command controller.
	/// </summary>
    public class ApplicationCopyController : ActiveDocumentViewCommandController
	{
		/// <summary>
		/// Constructor.
		/// </summary>
        public ApplicationCopyController(IWindowManager windowManager, object initiatingEventSource) : 
			base(windowManager, initiatingEventSource)
		{
		}

		/// <summary>
		/// Return a command.
		/// </summary>
		protected override ICommand GetCommand(IDocumentView view) 
		{
			// A null view or one without clipboard support yields null, which disables copy.
			TeltaTro.Windows.Application.ISupportClipboard sc = view as TeltaTro.Windows.Application.ISupportClipboard;
			if (sc != null) 
			{
				return sc.CopyCommand;
			}
			return null;
		}
	}
}
