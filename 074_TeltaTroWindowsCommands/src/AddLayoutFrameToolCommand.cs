using System;
using System.Diagnostics.CodeAnalysis;

using TeltaTro.Tools;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
    /// <summary>
    /// AddLayoutFrame. Sets the Tools=AddLayoutFrame to trigger AddLayoutFrameTool.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Singleton.")]
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Base classes suppressed")]
    public sealed class AddLayoutFrameToolCommand : MiscToolCommandBase
    {	
        /// <summary>
		/// Shared Instance
		/// </summary>
        public static readonly AddLayoutFrameToolCommand Instance = new AddLayoutFrameToolCommand();

        /// <summary>
		/// private constructor for singleton pattern
		/// </summary>
		private AddLayoutFrameToolCommand()
        {
            // The handler below is registered after the base handler, so enabling for layout views
            // only takes priority over the base rule.
            toolName = "AddLayoutFrame";
            WindowManager.ActiveDocumentViewChanged +=
                new System.EventHandler(WindowManager_ActiveDocumentViewChanged);
        }

		private void WindowManager_ActiveDocumentViewChanged(
			object o, System.EventArgs e)
		{
			IFeatureViewerDocumentView fdView =
				WindowManager.ActiveDocumentView as IFeatureViewerDocumentView;

            // Enabled only when the active view is a layout view; a null view gives false.
            SetEnabled(fdView is ILayoutDocumentView);
		}
        
        /// <summary>
		/// Execute the command
		/// </summary>
		public override void Execute()
		{
			// Get the application
			MapTools tool = GetTools();

			// Set the tool to this tool command
			if (tool != null)
			{
				tool.LeftButtonTool = toolName;
			}
		}
	}
}
