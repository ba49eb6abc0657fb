/*
 * Enables the print commands only while an active document view exists and reports itself
 * printable, and routes each command to that view. PrintCommandBase starts disabled and updates
 * its state on each change of active view. Its three sealed singletons forward Execute to the
 * current view's Print, PrintPreview or PageSetup.
 */
using System;
using System.Windows.Forms;

using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;
using TeltaTro.L10N;


namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Provides common functionality to all print commands.
	/// </summary>
    public abstract class PrintCommandBase : CommandBase
    {
        /// <summary>
        /// Starts disabled; the state changes only when the first active-view change event arrives
        /// after Attach.
        /// </summary>
        protected PrintCommandBase() : base()
        {
            SetEnabled(false);
            Attach();
        }
        public void Attach()
        {
            WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
        }

        public void Detach()
        {
            // Unsubscribing with a new delegate removes the earlier one, because delegate equality
            // compares target and method.
            WindowManager.ActiveDocumentViewChanged -= new EventHandler(WindowManager_ActiveDocumentViewChanged);
        }
        private void WindowManager_ActiveDocumentViewChanged(object o, EventArgs e)
        {
            if (WindowManager.ActiveDocumentView == null)
            {
                SetEnabled(false);
            }
            else
            {
                // A view that exists but reports it cannot print leaves the commands disabled.
                bool isPrintable = this.WindowManager.ActiveDocumentView.IsPrintable();
                SetEnabled(isPrintable);
            }
        }
    }

	/// <summary>
	/// Prints the active document view.
	/// </summary>
    public sealed class PrintCommand : PrintCommandBase 
    {
        public static readonly PrintCommand Instance = new PrintCommand();

        private PrintCommand()
        {}
        
        public override void Execute()
        {
			// The view is checked again when the command runs, so with no active view Execute does
			// nothing.
			if (WindowManager.ActiveDocumentView != null)
			{
				WindowManager.ActiveDocumentView.Print();
			}
        }
    }
	
	/// <summary>
	/// Shows the print preview of the active document view.
	/// </summary>
	public sealed class PrintPreviewCommand : PrintCommandBase 
    {
        public static readonly PrintPreviewCommand Instance = new PrintPreviewCommand();

        private PrintPreviewCommand() : base()
        {
        }

        public override void Execute()
        {
			if (WindowManager.ActiveDocumentView != null)
			{
				WindowManager.ActiveDocumentView.PrintPreview();
			}
        }
    }

    public sealed class PageSetupCommand : PrintCommandBase 
    {
        public static readonly PageSetupCommand Instance = new PageSetupCommand();

        private PageSetupCommand() : base()
        {
        }
        
        public override void Execute()
        {
            if (WindowManager.ActiveDocumentView != null)
            {
                WindowManager.ActiveDocumentView.PageSetup();
            }
        }
    }
}
