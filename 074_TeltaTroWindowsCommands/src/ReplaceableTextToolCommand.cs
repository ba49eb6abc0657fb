using System;
using System.Diagnostics.CodeAnalysis;

using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
    /// <summary>
    /// ReplaceableText. Sets the Tools=ReplaceableText to trigger ReplaceableTextTool.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Singleton.")]
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Base classes suppressed")]
    public sealed class ReplaceableTextToolCommand : MiscToolCommandBase
    {
        /// <summary>
		/// Shared Instance
		/// </summary>
        public static readonly ReplaceableTextToolCommand Instance = new ReplaceableTextToolCommand();

        /// <summary>
		/// private constructor for singleton pattern
		/// </summary>
		private ReplaceableTextToolCommand()
        {
            // Like the layout frame command, this handler runs after the base one and limits the
            // tool to layout views.
            toolName = "ReplaceableText";
            WindowManager.ActiveDocumentViewChanged +=
                new System.EventHandler(WindowManager_ActiveDocumentViewChanged);
        }

        /// <summary>
        /// Overrides the base handler's result, so map views with layers still leave this command
        /// disabled.
        /// </summary>
        private void WindowManager_ActiveDocumentViewChanged(
            object o, System.EventArgs e)
        {
            IFeatureViewerDocumentView fdView =
                WindowManager.ActiveDocumentView as IFeatureViewerDocumentView;

            SetEnabled(fdView is ILayoutDocumentView);
        }
        

        /// <summary>
		///  Empty function
		/// </summary>
        public void Attach()
        {
        }

        /// <summary>
		///  Empty function
		/// </summary>
        public void Detach()
        {
        }

        /// <summary>
		/// Execute the command
		/// </summary>
		public override void Execute()
		{
			// Get the application
			TeltaTro.Tools.MapTools tool = GetTools();

			// Set the tool to this tool command
			if (tool != null)
			{
				tool.LeftButtonTool = toolName;
			}
		}
	}
}
